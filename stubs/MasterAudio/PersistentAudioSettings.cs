// Stand-in for Master Audio's PersistentAudioSettings (DarkTonic.MasterAudio): the music and
// mixer volumes, kept in PlayerPrefs.
using System.Globalization;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public static class PersistentAudioSettings
    {
        public static float MusicVolume { get { return Get("MusicVolume"); } set { Set("MusicVolume", value); } }
        public static float MixerVolume { get { return Get("MixerVolume"); } set { Set("MixerVolume", value); } }

        private static float Get(string key) { return float.Parse(PlayerPrefs.GetString(key, "1"), CultureInfo.InvariantCulture); }
        private static void Set(string key, float value) { PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
    }
}
