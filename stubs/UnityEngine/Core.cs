// Stand-in for the Unity engine's value types and static services (Vector3, Mathf, Color, Debug,
// Time, Handheld, Application, PlayerPrefs): only the members the game's scripts call. Unity is
// not on this machine; there is no renderer or device, so drawing draws nothing and vibrating logs.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        /// <summary>
        /// In this stub magnitude and Dot are internal, while Unity's Vector3 makes them public.
        /// </summary>
        internal float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 toTarget = target - current;
            float distance = toTarget.magnitude;
            if (distance <= maxDistanceDelta || distance == 0) return target;
            return current + toTarget * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public static class Mathf
    {
        /// <summary>Nearest whole number; halves go to the even one.</summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }
    }

    public struct Color
    {
        /// <summary>
        /// Here red is the all-zero default Color, not Unity's opaque red; DrawRay, its only use
        /// shown, ignores it.
        /// </summary>
        public static readonly Color red = new Color();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Set by FrameLoop: the frame's step times timeScale.</summary>
        public static float deltaTime;
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Debug.Log("Handheld: vibrate");
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            SceneManagement.SceneManager.LoadScene(name);
        }
    }

    /// <summary>Save writes every pref to a file that the next run reads back: the path in
    /// UNITY_PLAYERPREFS, else PlayerPrefs.txt in the working folder.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "PlayerPrefs.txt";
        static readonly Dictionary<string, object> prefs = Load();

        static Dictionary<string, object> Load()
        {
            Dictionary<string, object> saved = new Dictionary<string, object>();
            if (!File.Exists(path)) return saved;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] f = line.Split('\t');
                saved[f[1]] = f[0] == "int" ? int.Parse(f[2]) : f[0] == "float" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
            }
            return saved;
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> p in prefs)
            {
                string type = p.Value is int ? "int" : p.Value is float ? "float" : "string";
                lines.Add(type + "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(path, lines);
        }

        public static void DeleteAll() { prefs.Clear(); }

        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }

        public static int GetInt(string key) { return prefs.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static string GetString(string key) { return prefs.TryGetValue(key, out object v) && v is string s ? s : ""; }
    }
}
