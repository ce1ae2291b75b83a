// Stand-in for the Unity engine (UnityEngine): time, input, scenes, resources, saved settings,
// cameras, box colliders, renderers and sound, each as small as src/ needs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float frame)
        {
            unscaledDeltaTime = frame;
            // The whole frame times timeScale becomes deltaTime here; Unity also caps it at
            // Time.maximumDeltaTime.
            deltaTime = frame * timeScale;
            time += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }
        public static Vector3 acceleration { get; internal set; }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
        /// <summary>
        /// An axis never set gives 0 here, with no smoothing; Unity throws for an axis not set up
        /// in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }

        internal static void EndFrame()
        {
            keysDown.Clear();
            touches = new Touch[0];
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static int loadedLevel { get; internal set; }

        /// <summary>The scene is built at the end of the frame.</summary>
        public static void LoadLevel(string name) { Host.pendingScene = name; }
        public static void LoadLevel(int index) { LoadLevel(Host.sceneNames[index]); }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            AsyncOperation load = new AsyncOperation { sceneName = name };
            Host.loads.Add(load);
            return load;
        }
    }

    /// <summary>A scene that loads over half a second of frames, then opens.</summary>
    public class AsyncOperation
    {
        internal string sceneName;
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal void Advance(float frame)
        {
            progress = Math.Min(1, progress + frame * 2);
            if (progress < 1) return;
            isDone = true;
            Host.loads.Remove(this);
            Application.LoadLevel(sceneName);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public static class Resources
    {
        /// <summary>A prefab the host registered, or a file under Resources/ beside the build.</summary>
        public static Object Load(string path)
        {
            if (Host.prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
            foreach (string file in new[] { path + ".json", path + ".txt", path })
            {
                string full = Path.Combine(AppContext.BaseDirectory, "Resources", file);
                if (File.Exists(full)) return new TextAsset { name = Path.GetFileNameWithoutExtension(path), text = File.ReadAllText(full) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }
    }

    /// <summary>Kept in a JSON file (Host.prefsPath) so the next start sees them.</summary>
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(Host.prefsPath)
                        ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(Host.prefsPath))
                        : new Dictionary<string, string>();
                return values;
            }
        }

        /// <summary>
        /// All values are kept as text, so GetInt also reads a number saved with SetString; Unity
        /// keeps the types apart and answers the default.
        /// </summary>
        public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            // Every set writes the whole file at once; Unity keeps changes in memory until
            // PlayerPrefs.Save or quit.
            File.WriteAllText(Host.prefsPath, JsonSerializer.Serialize(values));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Host.log.Add(text);
            if (Host.echo) Console.WriteLine(text);
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 720;
    }

    public static class SystemInfo
    {
        public static int graphicsShaderLevel = 50;
    }

    public enum EventType { MouseDown, MouseUp, MouseDrag, ScrollWheel, Repaint }

    public class Event
    {
        public static Event current;
        public EventType type;
        public Vector2 delta;
        public Vector2 mousePosition;
    }

    public static class GUI
    {
        /// <summary>A mouse press inside the rect flips the toggle.</summary>
        public static bool Toggle(Rect position, bool value, string text)
        {
            Event e = Event.current;
            return e != null && e.type == EventType.MouseDown && position.Contains(e.mousePosition) ? !value : value;
        }
    }

    /// <summary>An orthographic camera with one unit per pixel, looking down +z.</summary>
    public class Camera : Behaviour
    {
        private Vector3 Offset { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0); } }
        public Vector3 WorldToScreenPoint(Vector3 position) { return position - transform.position + Offset; }
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position + position - Offset;
            origin.z = transform.position.z;
            return new Ray(origin, Vector3.forward);
        }
    }

    /// <summary>A box collider: center and size in local space.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default(RaycastHit);
            Vector3 o = transform.InverseTransform(ray.origin, true) - center;
            Vector3 d = transform.InverseTransform(ray.direction, false);
            float near = 0, far = maxDistance;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { size.x / 2, size.y / 2, size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-9f)
                {
                    if (Math.Abs(os[i]) > hs[i]) return false;
                    continue;
                }
                float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
                if (near > far) return false;
            }
            hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = this };
            return true;
        }

        /// <summary>
        /// Compares boxes along the world axes from position and lossyScale only, so a rotated box
        /// is tested as if unrotated; Unity tests the real rotated shapes.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.TransformPoint(center), b = other.transform.TransformPoint(other.center);
            Vector3 ea = Vector3.Scale(size, transform.lossyScale) / 2, eb = Vector3.Scale(other.size, other.transform.lossyScale) / 2;
            return Math.Abs(a.x - b.x) <= Math.Abs(ea.x) + Math.Abs(eb.x) && Math.Abs(a.y - b.y) <= Math.Abs(ea.y) + Math.Abs(eb.y)
                && Math.Abs(a.z - b.z) <= Math.Abs(ea.z) + Math.Abs(eb.z);
        }
    }

    public class Material : Object
    {
        public Vector2 mainTextureScale = Vector2.one;
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        /// <summary>
        /// Scales set here are only stored and are not linked to mainTextureScale; in Unity,
        /// setting the scale of _MainTex changes mainTextureScale.
        /// </summary>
        public void SetTextureScale(string propertyName, Vector2 scale) { textureScales[propertyName] = scale; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }

    /// <summary>No sound device: playing only marks the source as playing.</summary>
    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class StaticBatchingUtility
    {
        /// <summary>No renderer to batch for: nothing to combine.</summary>
        public static void Combine(GameObject root) { }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ContextMenuAttribute : Attribute
    {
        public ContextMenuAttribute(string itemName) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}
