// Stand-in for Unity: Debug, PlayerPrefs, Application, Screen, QualitySettings, Input (no touches), Camera, Animator, AudioSource, assets and renderers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output, with a text prefix for warnings, errors and exceptions,
        /// instead of to Unity's console and log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JsonElement> data;
        static string FilePath => Environment.GetEnvironmentVariable("UNITY_PREFS") is string p && p.Length > 0 ? p
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-prefs.json");
        static Dictionary<string, JsonElement> Data
        {
            get
            {
                if (data == null)
                {
                    try { data = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : null; }
                    catch (Exception e) { Debug.LogWarning("PlayerPrefs: " + e.Message); }
                    data ??= new Dictionary<string, JsonElement>();
                }
                return data;
            }
        }
        internal static void Reload() => data = null;
        /// <summary>
        /// Each Set call writes the whole file at once, whereas Unity keeps changes in memory until
        /// Save is called or the application quits.
        /// </summary>
        static void Set(string key, object v) { Data[key] = JsonSerializer.SerializeToElement(v); Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Data.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number && v.TryGetInt32(out var i) ? i : defaultValue;
        /// <summary>
        /// Any stored number is read back, so a key written by SetInt also gives its value here,
        /// while Unity keeps int and float keys apart and returns the default.
        /// </summary>
        public static float GetFloat(string key, float defaultValue = 0f) => Data.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetSingle() : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue;
        public static bool HasKey(string key) => Data.ContainsKey(key);
        public static void DeleteKey(string key) { Data.Remove(key); Save(); }
        public static void DeleteAll() { Data.Clear(); Save(); }
        public static void Save()
        {
            var dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
        }
    }

    public static class Application
    {
        internal static bool quitRequested;
        internal static readonly List<string> openedUrls = new List<string>();
        public static bool runInBackground { get; set; }
        public static bool isMobilePlatform => false;
        public static void OpenURL(string url) { openedUrls.Add(url); Debug.Log("OpenURL: " + url); }
        /// <summary>
        /// Quit only sets a flag and sends OnApplicationQuit to the active behaviours; unlike a
        /// Unity player, the process keeps running.
        /// </summary>
        public static void Quit()
        {
            if (quitRequested) return;
            quitRequested = true;
            foreach (var mb in Loop.active.ToArray()) Loop.Send(mb, "OnApplicationQuit");
            Debug.Log("Application.Quit");
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080 and can be set from code, whereas Unity's
        /// Screen.width and height are read-only and come from the display.
        /// </summary>
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static int sleepTimeout { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public static class QualitySettings
    {
        static int level = 2;
        /// <summary>
        /// The index is stored without any range check, and no quality settings are applied.
        /// </summary>
        public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) => level = index;
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
        KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        LeftShift = 304, LeftControl = 306, Mouse0 = 323, Mouse1, Mouse2
    }

    public static class Input
    {
        static readonly List<KeyCode> queued = new List<KeyCode>();
        static HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static GameObject target;
        internal static void Press(KeyCode k) { lock (queued) queued.Add(k); }
        internal static void Clear() { lock (queued) queued.Clear(); down.Clear(); held.Clear(); up.Clear(); target = null; mousePosition = Vector3.zero; }
        /// <summary>
        /// A key counts as held only on the frame it was queued and as up on the next frame, so a
        /// key pressed once reads as down, held, then released; in Unity a key stays held until it
        /// is physically released.
        /// </summary>
        internal static void BeginFrame()
        {
            up = held; held = new HashSet<KeyCode>();
            lock (queued) { down = new HashSet<KeyCode>(queued); queued.Clear(); }
            foreach (var k in down) { held.Add(k); up.Remove(k); }
        }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);
        public static Vector3 mousePosition { get; set; }
        public static int touchCount => 0;
        public static bool simulateMouseWithTouches { get; set; } = true;
        public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");
    }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// If no enabled camera is tagged MainCamera, any enabled camera is returned, where Unity
        /// returns null.
        /// </summary>
        public static Camera main => Loop.AllObjects(false).OfType<Camera>().FirstOrDefault(c => c.enabledField && c.gameObject.CompareTag("MainCamera"))
            ?? Loop.AllObjects(false).OfType<Camera>().FirstOrDefault(c => c.enabledField);
        /// <summary>
        /// Both conversions only shift by the camera position and half the screen size, with no
        /// projection, so a point at the camera's position maps to the screen centre.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(p.x - transform.position.x + Screen.width / 2f, p.y - transform.position.y + Screen.height / 2f, p.z - transform.position.z);
        public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(p.x - Screen.width / 2f + transform.position.x, p.y - Screen.height / 2f + transform.position.y, p.z + transform.position.z);
        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(p), transform.forward);
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        float accumulated, since, speedField = 1f;
        string state = "";
        public float speed { get => speedField; set { Fold(); speedField = value; } }
        void Fold() { accumulated += (Time.time - since) * speedField; since = Time.time; }
        void Restart(string name = null) { if (name != null) state = name; accumulated = 0; since = Time.time; }
        internal override void EngineEnable() => Restart();
        /// <summary>
        /// normalizedTime is the elapsed seconds multiplied by speed, not divided by the clip
        /// length, so after 2 s at speed 1 it reads 2 rather than a fraction of the clip.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { Fold(); return new AnimatorStateInfo { normalizedTime = accumulated }; }
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { Restart(stateName); accumulated = normalizedTime; }
        public void SetTrigger(string name) { parameters[name] = true; Restart(name); }
        public void SetBool(string name, bool value) { if (!Equals(parameters.GetValueOrDefault(name), value)) Restart(name); parameters[name] = value; }
        public void SetInteger(string name, int value) { if (!Equals(parameters.GetValueOrDefault(name), value)) Restart(name + value); parameters[name] = value; }
    }

    public sealed class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }
    public sealed class AudioSource : Behaviour
    {
        internal static readonly List<string> played = new List<string>();
        float startedAt = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying => startedAt >= 0 && clip != null && (loop || (Time.unscaledTime - startedAt) * Math.Abs(pitch) < clip.length);
        public void Play() { startedAt = Time.unscaledTime; played.Add(clip != null ? clip.name : "(none)"); }
        public void PlayOneShot(AudioClip c, float volumeScale = 1f) => played.Add(c != null ? c.name : "(none)");
        public void Stop() => startedAt = -1;
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
        public override string ToString() => text;
    }
    public class Texture : Object { public int width { get; set; } = 1; public int height { get; set; } = 1; }
    public sealed class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; } = new Texture2D(1, 1);
    }
    public class Material : Object
    {
        public Material() { }
        public Material(Material source) { color = source.color; mainTexture = source.mainTexture; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        /// <summary>
        /// The property name is ignored, so every call sets the main color, unlike Unity, which
        /// sets the named shader property.
        /// </summary>
        public void SetColor(string name, Color value) => color = value;
        public void EnableKeyword(string keyword) { }
    }
    public class Renderer : Component
    {
        Material[] mats = { new Material() };
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Getting material returns the shared instance, whereas Unity's Renderer.material gives a
        /// copy owned by that renderer.
        /// </summary>
        public Material material { get => mats[0]; set => mats[0] = value; }
        public Material[] materials { get => mats; set => mats = value; }
    }
    public sealed class MeshRenderer : Renderer { }
    public sealed class SkinnedMeshRenderer : Renderer { }
    public sealed class LineRenderer : Renderer
    {
        Vector3[] points = new Vector3[2];
        public void SetPositions(Vector3[] positions) => points = (Vector3[])positions.Clone();
    }
    public sealed class ParticleSystem : Component
    {
        bool playing;
        public bool isPlaying => playing;
        public void Play() => playing = true;
        public void Stop() => playing = false;
    }
    public class Collider : Component { public bool enabled { get; set; } = true; }
    public sealed class BoxCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Transform transform { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
    }
    public static class Physics
    {
        /// <summary>
        /// The ray, the distance and the layer mask are all ignored: the only possible hit is the
        /// active Input.target set through Host.MouseTarget.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
        {
            var t = Input.target;
            hitInfo = t && t.activeInHierarchy ? new RaycastHit { transform = t.transform, collider = t.GetComponent<Collider>(), point = t.transform.position } : default;
            return hitInfo.transform != null;
        }
        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity) => Raycast(ray, out _, maxDistance);
    }
}
namespace UnityEngine
{
    public sealed class Light : Behaviour { public float intensity { get; set; } = 1f; }
}
