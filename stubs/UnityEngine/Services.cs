// Stand-ins for Unity's static services: time, input device, saved prefs, log, and the device and OS
// calls that have nothing behind them here (each says through Debug.Log what it would do).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount { get; internal set; }

        internal static void Reset()
        {
            now = 0; deltaTime = unscaledDeltaTime = 0; timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
        }
    }

    public enum KeyCode { None, Return, Delete, KeypadEnter, P, U }

    /// <summary>The input device: a run presses keys and holds axes and buttons.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0f; }

        /// <summary>The key goes down in the next frame.</summary>
        public static void PressKey(KeyCode key) { down.Add(key); }
        /// <summary>Holds an axis, or a button with 1, until set back to 0.</summary>
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

        internal static void EndFrame() { down.Clear(); }
        internal static void Reset() { down.Clear(); axes.Clear(); }
    }

    /// <summary>Saved data, kept in memory.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        public static string identifier = "com.example.game";
        public static void OpenURL(string url) { Debug.Log("[device] would open " + url); }
    }

    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() { vibrations++; Debug.Log("[device] would vibrate"); }
    }

    public static class ScreenCapture
    {
        /// <summary>No renderer here: writes an empty placeholder file under the name.</summary>
        public static void CaptureScreenshot(string filename, int superSize)
        {
            File.WriteAllBytes(filename, new byte[0]);
            Debug.Log("[device] would capture the screen to " + filename);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class GUI
    {
        public static void Label(Rect position, string text, GUIStyle style) { Debug.Log("[gui] " + text); }
    }

    public enum TextAnchor { UpperLeft }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public TextAnchor alignment;
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}

namespace UnityEngine.SocialPlatforms
{
    // Stand-in: Unity's social platform API; the game only names the namespace.
    internal static class Social { }
}
