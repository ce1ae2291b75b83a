// Stand-in for Game Data Editor's runtime (GameDataEditor): reads the data file from Resources
// into a dictionary of items, and keeps the fields that data objects change in PlayerPrefs.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor
{
    /// <summary>Base of the data classes: one item of the data file, by key.</summary>
    public abstract class IGDEData
    {
        public string Key { get; protected set; }
        public abstract void LoadFromDict(string dataKey, Dictionary<string, object> dict);
    }

    public static class GDEDataManager
    {
        public const string SchemaKey = "_gdeSchema";
        public static Dictionary<string, object> DataDictionary { get; private set; }

        public static bool Init(string dataFilePath)
        {
            TextAsset asset = Resources.Load<TextAsset>(dataFilePath);
            if (asset == null) return false;
            DataDictionary = new Dictionary<string, object>();
            using (JsonDocument document = JsonDocument.Parse(asset.text))
                foreach (JsonProperty item in document.RootElement.EnumerateObject())
                {
                    Dictionary<string, object> fields = new Dictionary<string, object>();
                    // Every number is read with GetInt32, so a fractional number throws, and any
                    // value that is not a number or string goes through GetBoolean, which throws
                    // for objects, arrays and null; Game Data Editor's data also holds float, list
                    // and other field types.
                    foreach (JsonProperty field in item.Value.EnumerateObject())
                        fields[field.Name] = field.Value.ValueKind == JsonValueKind.Number ? field.Value.GetInt32()
                            : field.Value.ValueKind == JsonValueKind.String ? field.Value.GetString() : (object)field.Value.GetBoolean();
                    DataDictionary[item.Name] = fields;
                }
            return true;
        }

        public static bool GetAllDataKeysBySchema(string schema, out List<string> dataKeys)
        {
            dataKeys = new List<string>();
            foreach (KeyValuePair<string, object> item in DataDictionary)
                if (((Dictionary<string, object>)item.Value)[SchemaKey] as string == schema) dataKeys.Add(item.Key);
            return dataKeys.Count > 0;
        }

        public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
        public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); }
        public static bool GetBool(string key, bool defaultVal) { return GetInt(key, defaultVal ? 1 : 0) == 1; }
        public static void SetBool(string key, bool val) { SetInt(key, val ? 1 : 0); }
        public static string GetString(string key, string defaultVal) { return PlayerPrefs.GetString(key, defaultVal); }
        public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); }
    }

    public static class GDEExtensionMethods
    {
        public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
        {
            value = null;
            if (!dict.TryGetValue(key, out object item)) return false;
            value = new T();
            value.LoadFromDict(key, (Dictionary<string, object>)item);
            return true;
        }
    }
}
