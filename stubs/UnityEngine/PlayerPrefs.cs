// Stand-in for UnityEngine.PlayerPrefs: int, float and string values by key, kept in <run folder>/playerprefs.json
// (read at first use, written by Save and when the player shuts down). A test or a run can seed that file.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly object gate = new object();
        private static JObject values;

        private static string FilePath
        {
            get { return Path.Combine(ProjectFolders.RunFolder("."), "playerprefs.json"); }
        }

        private static JObject Values
        {
            get
            {
                if (values == null)
                {
                    string path = FilePath;
                    values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
                }
                return values;
            }
        }

        public static void SetInt(string key, int value) { lock (gate) { Values[key] = value; } }
        public static void SetFloat(string key, float value) { lock (gate) { Values[key] = (double)value; } }
        public static void SetString(string key, string value) { lock (gate) { Values[key] = value ?? string.Empty; } }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static int GetInt(string key, int defaultValue)
        {
            lock (gate)
            {
                JToken token = Values[key];
                return token != null && token.Type == JTokenType.Integer ? (int)token : defaultValue;
            }
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (gate)
            {
                JToken token = Values[key];
                return token != null && token.Type == JTokenType.Float ? (float)token : defaultValue;
            }
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (gate)
            {
                JToken token = Values[key];
                return token != null && token.Type == JTokenType.String ? (string)token : defaultValue;
            }
        }

        public static bool HasKey(string key)
        {
            lock (gate)
            {
                return Values[key] != null;
            }
        }

        public static void DeleteKey(string key)
        {
            lock (gate)
            {
                Values.Remove(key);
            }
        }

        public static void DeleteAll()
        {
            lock (gate)
            {
                Values.RemoveAll();
            }
        }

        public static void Save()
        {
            lock (gate)
            {
                File.WriteAllText(FilePath, Values.ToString(Formatting.Indented));
            }
        }
    }
}
