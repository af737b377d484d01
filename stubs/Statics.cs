// Stand-in for the engine (UnityEngine): time, input, screen, application, saved preferences, the
// log and resources. Input, Screen and the platform are state that the host sets each frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// Unlike Unity, where deltaTime is read-only and measured each frame, this is a settable
        /// field that starts at the engine's fixed step.
        /// </summary>
        public static float deltaTime = Engine.FixedStep;
        public static float timeScale = 1;
    }

    public enum KeyCode { LeftArrow, RightArrow, Space, Escape, Menu }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>();
        public static readonly HashSet<KeyCode> Released = new HashSet<KeyCode>();
        public static bool MouseHeld, MousePressed, MouseReleased;
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;

        public static bool GetKey(KeyCode key) { return Held.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return Released.Contains(key); }
        /// <summary>
        /// Buttons other than 0 always give false here, unlike Unity, which also tracks the right
        /// and middle buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && MouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && MousePressed; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && MouseReleased; }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, settable defaults, unlike Unity, which reports the real screen size and
        /// does not let it be assigned.
        /// </summary>
        public static int width = 640;
        public static int height = 960;
        /// <summary>
        /// Assigning this has no effect here, unlike Unity, where it sets how long the device waits
        /// before dimming the screen.
        /// </summary>
        public static float sleepTimeout;
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }

        /// <summary>
        /// Only logs the address, unlike Unity, which opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    /// <summary>Kept in memory, loaded from and saved to the file that the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, double> values = new Dictionary<string, double>();
        public static string File = "playerprefs.txt";

        public static int GetInt(string key, int defaultValue) { double v; return values.TryGetValue(key, out v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static float GetFloat(string key, float defaultValue) { double v; return values.TryGetValue(key, out v) ? (float)v : defaultValue; }
        public static void SetFloat(string key, float value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }

        public static void Load()
        {
            values.Clear();
            if (!System.IO.File.Exists(File)) return;
            foreach (string line in System.IO.File.ReadAllLines(File))
            {
                string[] parts = line.Split('=');
                values[parts[0]] = double.Parse(parts[1], CultureInfo.InvariantCulture);
            }
        }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, double> pair in values)
                lines.Add(pair.Key + "=" + pair.Value.ToString("R", CultureInfo.InvariantCulture));
            System.IO.File.WriteAllLines(File, lines);
        }
    }

    public static class Debug
    {
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message)
        {
            Lines.Add(Convert.ToString(message));
            Console.WriteLine(message);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>For the host: registers an asset under its name.</summary>
        public static void Add(string name, Object asset) { assets[name] = asset; }

        public static Object Load(string name) { Object asset; assets.TryGetValue(name, out asset); return asset; }
    }
}
