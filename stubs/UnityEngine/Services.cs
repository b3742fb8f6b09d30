// Stands in for the Unity engine: Application, PlayerPrefs, Screen, Input, Time, Random, Debug,
// JsonUtility, and Social standing in for Google Play Games' achievements.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class Application
    {
        private static string _persistentDataPath = Path.GetFullPath("save");

        /// <summary>
        /// The save folder; the player and the tests set it.
        /// </summary>
        public static string persistentDataPath
        {
            get { return _persistentDataPath; }
            set
            {
                _persistentDataPath = Path.GetFullPath(value);
                Directory.CreateDirectory(_persistentDataPath);
                PlayerPrefs.Unload();
            }
        }

        public static void Quit()
        {
            Engine.SendAll("OnApplicationQuit");
            Engine.hasQuit = true;
            PlayerPrefs.Unload();
        }
    }

    /// <summary>
    /// Kept in PlayerPrefs.json in persistentDataPath, written on each change, so a restart finds
    /// the values.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> _prefs;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        private static Dictionary<string, string> Prefs
        {
            get
            {
                if (_prefs == null)
                {
                    _prefs = File.Exists(FilePath) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) : new Dictionary<string, string>();
                }
                return _prefs;
            }
        }

        internal static void Unload()
        {
            _prefs = null;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Prefs.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            // A key holding text that is not a number makes int.Parse throw here, where Unity
            // returns the default for a key of another type.
            return HasKey(key) ? int.Parse(Prefs[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return HasKey(key) ? float.Parse(Prefs[key], CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Prefs));
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
        }
    }

    public static class Screen
    {
        /// <summary>
        /// There is no window here: the resolution is only what the game asks for.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
        }
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> _keysDown = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return _keysDown.Contains(key);
        }

        /// <summary>
        /// The key is down for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            _keysDown.Add(key);
        }

        internal static void EndFrame()
        {
            _keysDown.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int min, int max)
        {
            return _random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            // Newtonsoft fills properties as well as public fields and matches names regardless of
            // case, while Unity's JsonUtility uses serialized fields only, with exact names.
            return JsonConvert.DeserializeObject<T>(json);
        }
    }

    public static class Social
    {
        /// <summary>
        /// The achievements reported so far.
        /// </summary>
        public static readonly List<string> reportedAchievements = new List<string>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // Progress is ignored: any value, even 0, records the ID, and the callback reports
            // success at once.
            reportedAchievements.Add(achievementID);
            callback(true);
        }

        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Achievements: " + string.Join(", ", reportedAchievements));
        }
    }
}
