// Stand-in for the Unity engine, not Unity's code: time, logging, the data folder, PlayerPrefs,
// the Inspector's Header, sound and the Java bridge. There is no sound device and no Java side
// here: AudioSource.Play and AndroidJavaObject.Call print one line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// The current frame's step in seconds.
        /// </summary>
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// The folder that PERSISTENT_DATA_PATH names, else one under the user's home; made when
        /// missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".idle-airline");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }
    }

    /// <summary>
    /// Kept in memory; Save writes them to PlayerPrefs.txt in persistentDataPath, and they are read
    /// back from there on first use after a start. A missing key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string readFrom;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, string> Values
        {
            get
            {
                if (readFrom != FilePath)
                {
                    readFrom = FilePath;
                    values = !File.Exists(readFrom) ? new Dictionary<string, string>()
                        : File.ReadAllLines(readFrom).Select(line => line.Split('\t', 2)).ToDictionary(pair => pair[0], pair => pair[1]);
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => Values.TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : 0;
        public static float GetFloat(string key) => Values.TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
        public static void SetInt(string key, int value) => Values[key] = value.ToString(CultureInfo.InvariantCulture);
        public static void SetFloat(string key, float value) => Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));

        internal static void Forget() => readFrom = null;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play() => Console.WriteLine($"[sound] {gameObject.name} (volume {volume.ToString(CultureInfo.InvariantCulture)})");
    }

    public sealed class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args) => Console.WriteLine($"[java] {className}.{methodName}({string.Join(", ", args)})");
    }
}
