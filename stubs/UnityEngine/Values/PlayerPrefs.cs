// Stand-in for the Unity engine: PlayerPrefs, kept as {persistentDataPath}/playerprefs.json ({"ints":{},"floats":{},
// "strings":{}}); read when first needed (again when the persistent data path changes), written on every change and Save.
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
    public class PlayerPrefs
    {
        /// <summary>
        /// The lock lets these methods run from any thread, whereas Unity's PlayerPrefs throws when
        /// called from anything but the main thread.
        /// </summary>
        static readonly object sLock = new object();
        static string sPath;
        static Dictionary<string, int> sInts;
        static Dictionary<string, float> sFloats;
        static Dictionary<string, string> sStrings;

        static void Load()
        {
            string path = Path.Combine(Application.persistentDataPath, "playerprefs.json");
            if (path == sPath)
            {
                return;
            }
            sPath = path;
            sInts = new Dictionary<string, int>();
            sFloats = new Dictionary<string, float>();
            sStrings = new Dictionary<string, string>();
            if (!File.Exists(path))
            {
                return;
            }
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path)))
            {
                JsonElement section;
                if (doc.RootElement.TryGetProperty("ints", out section))
                {
                    foreach (JsonProperty p in section.EnumerateObject()) sInts[p.Name] = p.Value.GetInt32();
                }
                if (doc.RootElement.TryGetProperty("floats", out section))
                {
                    foreach (JsonProperty p in section.EnumerateObject()) sFloats[p.Name] = p.Value.GetSingle();
                }
                if (doc.RootElement.TryGetProperty("strings", out section))
                {
                    foreach (JsonProperty p in section.EnumerateObject()) sStrings[p.Name] = p.Value.GetString();
                }
            }
        }

        static void Write()
        {
            var content = new { ints = sInts, floats = sFloats, strings = sStrings };
            JsonSerializerOptions options = new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
            File.WriteAllText(sPath, JsonSerializer.Serialize(content, options));
        }

        // Called locked and loaded; a key has one type at a time.
        static void Set<T>(Dictionary<string, T> target, string key, T value)
        {
            sInts.Remove(key);
            sFloats.Remove(key);
            sStrings.Remove(key);
            target[key] = value;
            Write();
        }

        static T Get<T>(Dictionary<string, T> source, string key, T defaultValue)
        {
            T value;
            return source.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            lock (sLock)
            {
                Load();
                Set(sInts, key, value);
            }
        }

        public static void SetFloat(string key, float value)
        {
            lock (sLock)
            {
                Load();
                Set(sFloats, key, value);
            }
        }

        public static void SetString(string key, string value)
        {
            lock (sLock)
            {
                Load();
                Set(sStrings, key, value);
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            lock (sLock)
            {
                Load();
                return Get(sInts, key, defaultValue);
            }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static float GetFloat(string key, float defaultValue)
        {
            lock (sLock)
            {
                Load();
                return Get(sFloats, key, defaultValue);
            }
        }

        public static float GetFloat(string key)
        {
            return GetFloat(key, 0f);
        }

        public static string GetString(string key, string defaultValue)
        {
            lock (sLock)
            {
                Load();
                return Get(sStrings, key, defaultValue);
            }
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static bool HasKey(string key)
        {
            lock (sLock)
            {
                Load();
                return sInts.ContainsKey(key) || sFloats.ContainsKey(key) || sStrings.ContainsKey(key);
            }
        }

        public static void DeleteKey(string key)
        {
            lock (sLock)
            {
                Load();
                if (sInts.Remove(key) | sFloats.Remove(key) | sStrings.Remove(key))
                {
                    Write();
                }
            }
        }

        public static void DeleteAll()
        {
            lock (sLock)
            {
                Load();
                sInts.Clear();
                sFloats.Clear();
                sStrings.Clear();
                Write();
            }
        }

        public static void Save()
        {
            lock (sLock)
            {
                Load();
                Write();
            }
        }
    }
}
