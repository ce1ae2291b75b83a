using System.Globalization;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        /// <summary>Runs the game for the seconds given (3 by default), printing what it logs.</summary>
        public static void Main(string[] args)
        {
            float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 3;
            Scenes.Register();
            Host.Open("Boot");
            Host.Run(seconds);
            System.Console.WriteLine("Ran " + seconds + " s; scene \"" + Application.loadedLevelName + "\" is open.");
        }
    }
}
