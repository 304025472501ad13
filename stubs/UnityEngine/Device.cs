// Stands in for Unity's Screen, Input, PlayerPrefs and their enums: a 1280x720 landscape screen, input fed by the caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static partial class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static partial class Screen
    {
        static int w = 1280, h = 720;

        public static int width { get { return w; } }
        public static int height { get { return h; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft { get; set; } = true;
        public static bool autorotateToLandscapeRight { get; set; } = true;
        public static bool autorotateToPortrait { get; set; } = true;
        public static bool autorotateToPortraitUpsideDown { get; set; } = true;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;

        internal static void Reset() { SetResolution(1280, 720, true); }

        /// <summary>
        /// The new size shows in width and height at once, and fullscreen is ignored, whereas in
        /// Unity the switch takes effect only when the current frame ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            w = width;
            h = height;
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, Delete = 127,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325
    }

    // Input as the caller feeds it (the player feeds none). A press or release set now shows in the next frame
    // that runs: GetKeyDown / GetMouseButtonDown / ...Up are true during that one frame, GetKey / GetMouseButton
    // from then on until the release.
    public static partial class Input
    {
        sealed class State { public bool held; public int down = -1, up = -1; }
        static readonly Dictionary<int, State> states = new Dictionary<int, State>();
        static Vector3 mouse;

        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return mouse; } }

        /// <summary>Stand-in's own: presses (true) or releases (false) a key for the next frame.</summary>
        public static void SetKey(KeyCode key, bool pressed) { Set((int)key, pressed); }

        /// <summary>Stand-in's own: presses (true) or releases (false) mouse button 0, 1 or 2 for the next frame.</summary>
        public static void SetMouseButton(int button, bool pressed) { Set((int)KeyCode.Mouse0 + button, pressed); }

        /// <summary>Stand-in's own: moves the mouse (screen pixels, origin bottom-left).</summary>
        public static void SetMousePosition(Vector3 position) { mouse = position; }

        static void Set(int code, bool pressed)
        {
            if (!states.TryGetValue(code, out State s)) states[code] = s = new State();
            if (s.held == pressed) return;
            s.held = pressed;
            if (pressed) s.down = Time.frameCount + 1;
            else s.up = Time.frameCount + 1;
        }

        static State Get(int code) { return states.TryGetValue(code, out State s) ? s : new State(); }

        public static bool GetKey(KeyCode key) { State s = Get((int)key); return s.held && s.down <= Time.frameCount; }
        public static bool GetKeyDown(KeyCode key) { return Get((int)key).down == Time.frameCount; }
        public static bool GetKeyUp(KeyCode key) { return Get((int)key).up == Time.frameCount; }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

        internal static void Reset()
        {
            states.Clear();
            mouse = Vector3.zero;
        }
    }

    // Kept in the file PlayerPrefs.txt under persistentDataPath (one "type key value" line per key, escaped), written on each change.
    public static partial class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> prefs;
        static string file;

        static Dictionary<string, KeyValuePair<char, string>> Prefs
        {
            get
            {
                string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
                if (prefs != null && f == file) return prefs;
                file = f;
                prefs = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(f))
                    foreach (string line in File.ReadAllLines(f))
                    {
                        string[] p = line.Split(' ');
                        if (p.Length == 3) prefs[Uri.UnescapeDataString(p[1])] = new KeyValuePair<char, string>(p[0][0], Uri.UnescapeDataString(p[2]));
                    }
                return prefs;
            }
        }

        static void Put(string key, char type, string value)
        {
            Prefs[key] = new KeyValuePair<char, string>(type, value);
            Save();
        }

        static string Read(string key, char type)
        {
            return Prefs.TryGetValue(key, out var v) && v.Key == type ? v.Value : null;
        }

        public static void SetInt(string key, int value) { Put(key, 'i', value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetFloat(string key, float value) { Put(key, 'f', value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
        public static void SetString(string key, string value) { Put(key, 's', value); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Read(key, 'i'); return v == null ? defaultValue : int.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue) { string v = Read(key, 'f'); return v == null ? defaultValue : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return Read(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }

        internal static void Forget() { prefs = null; }

        public static void Save()
        {
            var sb = new StringBuilder();
            foreach (var p in Prefs) sb.Append(p.Value.Key).Append(' ').Append(Uri.EscapeDataString(p.Key)).Append(' ').Append(Uri.EscapeDataString(p.Value.Value)).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, sb.ToString());
        }
    }
}
