// Stand-in for NotificationCenter: observers register for a name; a post calls the method of that
// name on each live observer with the Notification.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class NotificationCenter
{
    public class Notification
    {
        public Component sender;
        public string name;
        public Notification(Component aSender, string aName) { sender = aSender; name = aName; }
    }

    private static NotificationCenter defaultCenter;
    private readonly Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public static NotificationCenter DefaultCenter { get { return defaultCenter ??= new NotificationCenter(); } }

    public void AddObserver(Component observer, string name)
    {
        if (!observers.TryGetValue(name, out List<Component> list)) observers[name] = list = new List<Component>();
        if (!list.Contains(observer)) list.Add(observer);
    }

    public void PostNotification(Component aSender, string aName)
    {
        if (!observers.TryGetValue(aName, out List<Component> list)) return;
        list.RemoveAll(observer => !observer);
        Notification notification = new Notification(aSender, aName);
        // Calls only the observer's method; NotificationCenter's SendMessage reaches every script
        // on the object.
        foreach (Component observer in list.ToArray())
            observer.GetType().GetMethod(aName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(observer, BindingFlags.DoNotWrapExceptions, null, new object[] { notification }, null);
    }
}
