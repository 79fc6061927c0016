// Stand-in for the Unity engine (UnityEngine): Application, PlayerPrefs, QualitySettings, Input, Debug,
// Gizmos, and the audio, particle, light and renderer components. Not Unity's code: nothing is
// drawn or heard; these only keep what they were told.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11 }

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

        /// <summary>
        /// Only raises the host's flag; Unity's Quit shuts the running player down.
        /// </summary>
        public static void Quit() { StandIn.Host.QuitRequested = true; }
        /// <summary>
        /// Fixed at Android in this stub, whatever the machine, unlike Unity, which reports the
        /// platform actually running.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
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

        /// <summary>
        /// Writes the file on every call, unlike Unity, which keeps changes in memory until Save or
        /// the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Data[key] = value; Save(); }
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);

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
        /// <summary>
        /// A fixed list here; Unity returns the level names set in the project's quality settings.
        /// </summary>
        public static string[] names => new[] { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        internal static void ResetLevel() { level = 0; }
    }

    // The player's input, as the host sets it with the stand-in-only hooks SetAxis and SetButton
    // (not Unity's).
    public static class Input
    {
        sealed class State { public bool down; }

        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, State> buttons = new Dictionary<string, State>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0f;
        public static bool GetButton(string buttonName) => buttons.TryGetValue(buttonName, out var s) && s.down;

        // The host's hooks.
        public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
        public static void SetButton(string buttonName, bool down) { Set(buttons.TryGetValue(buttonName, out var s) ? s : buttons[buttonName] = new State(), down); }

        static void Set(State s, bool down)
        {
            s.down = down;
        }

        internal static void Clear() { axes.Clear(); buttons.Clear(); }
    }

    // Log prints only with GAME_DEBUG_LOG=1. Drawing does nothing.
    public static class Debug
    {
        static bool Verbose => Environment.GetEnvironmentVariable("GAME_DEBUG_LOG") == "1";

        public static void Log(object message) { if (Verbose) Console.Out.WriteLine(message); }
        public static void LogException(Exception exception) { World.LogException(exception); }
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }

    public static class Gizmos
    {
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    // isPlaying stays true from Play until Stop.
    public class AudioSource : Behaviour
    {
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // Nothing is drawn.
    public class ParticleSystem : Component
    {
        public void Play(bool withChildren = true) { }
        public void Stop(bool withChildren = true) { }
    }

    public class Light : Behaviour { }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    // Nothing is drawn.
    public class LineRenderer : Renderer
    {
        public void SetPosition(int index, Vector3 position) { }
    }
}
