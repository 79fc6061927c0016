// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs, QualitySettings, Input, Debug,
// Gizmos, and the audio, particle, light, renderer and camera components. Not Unity's code: nothing is
// drawn or heard; these only keep what they were told.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        // The folder named by GAME_DATA_DIR (read each time), else ~/.car-combat-racing; created if missing.
        public static string persistentDataPath
        {
            get
            {
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".car-combat-racing");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }

        public static void Quit() { StandIn.Host.QuitRequested = true; }
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isMobilePlatform => true;
        public static int targetFrameRate { get; set; } = -1;
    }

    // Kept in PlayerPrefs.txt under persistentDataPath (lines "type key value", tab separated, key and
    // value URI-escaped), written at every change and read again when the data folder changes.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> data;
        static string loadedFrom;

        static Dictionary<string, object> Data
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (data == null || dir != loadedFrom) Load(dir);
                return data;
            }
        }

        public static void SetInt(string key, int value) { Data[key] = value; Save(); }
        public static void SetFloat(string key, float value) { Data[key] = value; Save(); }
        public static void SetString(string key, string value) { Data[key] = value ?? ""; Save(); }
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }

        public static void Save()
        {
            var sb = new StringBuilder();
            var keys = new List<string>(Data.Keys);
            keys.Sort(StringComparer.Ordinal);
            foreach (var k in keys)
            {
                object v = data[k];
                string type = v is int ? "int" : v is float ? "float" : "string";
                string text = v is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture);
                sb.Append(type).Append('\t').Append(Uri.EscapeDataString(k)).Append('\t').Append(Uri.EscapeDataString(text)).Append('\n');
            }
            File.WriteAllText(Path.Combine(loadedFrom, "PlayerPrefs.txt"), sb.ToString());
        }

        static void Load(string dir)
        {
            data = new Dictionary<string, object>();
            loadedFrom = dir;
            string file = Path.Combine(dir, "PlayerPrefs.txt");
            if (!File.Exists(file)) return;
            foreach (var line in File.ReadAllLines(file))
            {
                var parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Uri.UnescapeDataString(parts[1]), text = Uri.UnescapeDataString(parts[2]);
                if (parts[0] == "int" && int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) data[key] = i;
                else if (parts[0] == "float" && float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) data[key] = f;
                else if (parts[0] == "string") data[key] = text;
            }
        }

        internal static void ClearCache() { data = null; loadedFrom = null; }
    }

    public static class QualitySettings
    {
        static int level;
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        internal static void ResetLevel() { level = 0; }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323
    }

    // The player's input, as the host sets it with the stand-in-only hooks SetAxis, SetButton and SetKey
    // (not Unity's). A press or release made between frames counts for the next frame's
    // GetButtonDown/GetKeyDown (GetButtonUp/GetKeyUp), so a press and release before one frame is a tap.
    public static class Input
    {
        sealed class State { public bool down; public int downFrame = -1, upFrame = -1; }

        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, State> buttons = new Dictionary<string, State>();
        static readonly Dictionary<KeyCode, State> keys = new Dictionary<KeyCode, State>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
        public static bool GetButton(string buttonName) => buttons.TryGetValue(buttonName, out var s) && s.down;
        public static bool GetButtonDown(string buttonName) => buttons.TryGetValue(buttonName, out var s) && s.downFrame == Time.frameCount;
        public static bool GetButtonUp(string buttonName) => buttons.TryGetValue(buttonName, out var s) && s.upFrame == Time.frameCount;
        public static bool GetKey(KeyCode key) => keys.TryGetValue(key, out var s) && s.down;
        public static bool GetKeyDown(KeyCode key) => keys.TryGetValue(key, out var s) && s.downFrame == Time.frameCount;
        public static bool GetKeyUp(KeyCode key) => keys.TryGetValue(key, out var s) && s.upFrame == Time.frameCount;

        // The host's hooks.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetButton(string buttonName, bool down) { Set(buttons.TryGetValue(buttonName, out var s) ? s : buttons[buttonName] = new State(), down); }
        public static void SetKey(KeyCode key, bool down) { Set(keys.TryGetValue(key, out var s) ? s : keys[key] = new State(), down); }

        static void Set(State s, bool down)
        {
            if (s.down == down) return;
            s.down = down;
            int frame = World.inFrame ? Time.frameCount : Time.frameCount + 1;
            if (down) s.downFrame = frame; else s.upFrame = frame;
        }

        internal static void Clear() { axes.Clear(); buttons.Clear(); keys.Clear(); }
    }

    // Log and LogWarning print only with GAME_DEBUG_LOG=1 or StandIn.Host.ShowDebugLog; LogError always
    // goes to Console.Error. Drawing does nothing.
    public static class Debug
    {
        static bool Verbose => StandIn.Host.ShowDebugLog || Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1";

        public static void Log(object message) { if (Verbose) Console.Out.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { if (Verbose) Console.Out.WriteLine("Warning: " + message); }
        public static void LogWarning(object message, Object context) { LogWarning(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception exception) { World.LogException(exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f, bool depthTest = true) { }
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration = 0f, bool depthTest = true) { }
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public sealed class AudioClip : Object
    {
        AudioClip() { }
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
    }

    // isPlaying stays true from Play until Stop or Pause.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play(bool withChildren = true) { isPlaying = true; }
        public void Stop(bool withChildren = true) { isPlaying = false; }
    }

    public class Light : Behaviour
    {
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MeshRenderer : Renderer { }

    public class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];

        public int positionCount
        {
            get => points.Length;
            set => Array.Resize(ref points, Math.Max(0, value));
        }

        public bool useWorldSpace { get; set; } = true;

        // An index out of range is ignored (Unity logs an error).
        public void SetPosition(int index, Vector3 position) { if (index >= 0 && index < points.Length) points[index] = position; }
        public Vector3 GetPosition(int index) => index >= 0 && index < points.Length ? points[index] : Vector3.zero;
    }

    public class Camera : Behaviour
    {
        // The first enabled Camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var o in World.FindObjects(typeof(Camera)))
                    if (o is Camera c && c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }
}
