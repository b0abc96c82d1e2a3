// Stand-in for the Unity engine's PlayerPrefs: int, float and string keys, kept in a text file that
// the host names (read by Open, written on each change), or in memory where none is named.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        // One line a key: type, key and value, separated by tabs.
        public static void Open(string path)
        {
            file = path;
            values.Clear();
            if (path != null && File.Exists(path))
            {
                foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')))
                {
                    values[line[1]] = line[0] == "int" ? int.Parse(line[2]) : line[0] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
                }
            }
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            Save();
        }

        static T Get<T>(string key, T defaultValue)
        {
            return values.TryGetValue(key, out object value) && value is T found ? found : defaultValue;
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(v => (v.Value is int ? "int" : v.Value is float ? "float" : "string") + "\t" + v.Key + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", v.Value)));
            }
        }

        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value); }
        public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
        public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }

        public static bool HasKey(string key)
        {
            return values.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }
    }
}
