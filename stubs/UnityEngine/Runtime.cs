// Stand-in for Unity's runtime services (Time, Debug, Application, Screen, PlayerPrefs, GUI):
// the host sets what a device would report; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
        public static float time;
        public static float realtimeSinceStartup;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.logs.Add(text);
            Console.WriteLine(text);
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string loadedLevelName = string.Empty;

        public static void LoadLevel(string name)
        {
            Host.LoadLevel(name);
        }

        public static void Quit()
        {
            // Only raises a flag for the host; unlike Unity, the process keeps running.
            Host.quitCalled = true;
        }
    }

    public enum ScreenOrientation
    {
        Portrait,
        PortraitUpsideDown,
        LandscapeLeft,
        LandscapeRight
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
        public static ScreenOrientation orientation = ScreenOrientation.Portrait;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only and emptied by Clear, unlike Unity, which saves the values to the
        /// device.
        /// </summary>
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : 0;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : string.Empty;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
        }

        internal static void Clear()
        {
            values.Clear();
        }
    }

    public static class GUI
    {
        /// <summary>True during the OnGUI in which the host clicks this caption.</summary>
        public static bool Button(Rect position, string text)
        {
            return Host.guiClick == text;
        }
    }
}
