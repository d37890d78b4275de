// Stand-in for the Unity engine: saved preferences, logging, time, randomness, the screen, the
// application, and the components the scripts touch. There is no renderer and no sound device: these
// keep the state that a caller can read back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Kept in a text file (PlayerPrefs.txt, or the path in PLAYERPREFS), written at each change.</summary>
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
        static Dictionary<string, object> values;

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                    {
                        var part = line.Split('\t');
                        values[part[0]] = part[1] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture) : (object)float.Parse(part[2], CultureInfo.InvariantCulture);
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}", p.Key, p.Value is int ? "int" : "float", p.Value)));
        }

        public static int GetInt(string key) { return Values.TryGetValue(key, out object v) && v is int i ? i : 0; }
        public static float GetFloat(string key) { return Values.TryGetValue(key, out object v) && v is float f ? f : 0; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(path);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        /// <summary>
        /// LogError prints to standard output with an ERROR: prefix, which the tests search for.
        /// Unity keeps the message as written and marks the entry as an error in its log.
        /// </summary>
        public static void LogError(object message) { Console.WriteLine("ERROR: " + message); }
    }

    public static class Time
    {
        internal static double now;

        /// <summary>Fixed: every frame is 1/60 s of game time.</summary>
        public static float deltaTime { get { return 1f / 60f; } }
        public static float time { get { return (float)now; } }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max)
        {
            return min + (float)(source.Next() / (double)(int.MaxValue - 1)) * (max - min);
        }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 720;
        public static int height { get; private set; } = 1280;

        /// <summary>
        /// The fullscreen argument is ignored and the new size can be read at once. Unity applies a
        /// resolution switch only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(int index) { Engine.RequestLoad(index); }

        /// <summary>
        /// Only raises a flag that the tests read. Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Engine.QuitRequested = true; }
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>No sound device: it only marks the source as playing.</summary>
        public void Play() { isPlaying = true; }
    }

    public class AudioListener : Component
    {
        public static float volume = 1;
    }

    public class Animator : Component
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class Material
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public void SetColor(string name, Color value) { colors[name] = value; }
        public Color GetColor(string name) { return colors.TryGetValue(name, out Color c) ? c : Color.white; }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Camera : Component
    {
        public Rect rect = new Rect(0, 0, 1, 1);
    }

    public enum TextureFormat { RGB24 }

    public class Texture2D : Object
    {
        public int width { get; private set; }
        public int height { get; private set; }

        /// <summary>
        /// format and mipChain are ignored; the stub keeps only the size.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        /// <summary>No renderer, so there are no screen pixels to copy.</summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }

    public class WaitForEndOfFrame
    {
    }
}
