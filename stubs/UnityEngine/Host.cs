// Stand-in for the Unity engine: the host's side. Scenes and prefabs are registered by name and
// built in code; Step runs one frame (Start, Update, timers, OnGUI, triggers, destroys, loads).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<string> sceneNames = new List<string>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly Queue<Event> guiEvents = new Queue<Event>();
        internal static bool buildingPrefab, deferAwake;
        internal static string pendingScene;

        /// <summary>Everything Debug.Log printed, in order.</summary>
        public static readonly List<string> log = new List<string>();
        /// <summary>The file PlayerPrefs are kept in.</summary>
        public static string prefsPath = System.IO.Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
        public static bool echo = true;

        /// <summary>Registers a scene by name; the order of registration is the build index.</summary>
        public static void RegisterScene(string name, Action build)
        {
            if (!scenes.ContainsKey(name)) sceneNames.Add(name);
            scenes[name] = build;
        }

        /// <summary>Builds a prefab outside the scene and registers it for Resources.Load when named.</summary>
        public static GameObject MakePrefab(string name, Func<GameObject> build)
        {
            buildingPrefab = true;
            try { return name == null ? build() : prefabs[name] = build(); }
            finally { buildingPrefab = false; }
        }

        /// <summary>Opens a scene at once, as the first scene of a start.</summary>
        public static void Open(string name)
        {
            Application.LoadLevel(name);
            LoadPending();
        }

        public static void Run(float seconds, float frame = 1 / 60f)
        {
            for (float t = 0; t < seconds; t += frame) Step(frame);
        }

        public static void Step(float frame = 1 / 60f)
        {
            Time.Advance(frame);
            MonoBehaviour[] all = behaviours.ToArray();
            foreach (MonoBehaviour b in all)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; b.Call("Start"); }
            foreach (MonoBehaviour b in all)
                if (b.started && b.isActiveAndEnabled && !b.destroyed) b.Call("Update");
            foreach (MonoBehaviour b in behaviours.ToArray())
                if (b.gameObject.activeInHierarchy) b.RunTimers();
            foreach (AsyncOperation load in loads.ToArray()) load.Advance(frame);
            // When no input is queued, only a Repaint event is sent; Unity also sends a Layout
            // event ahead of each event.
            if (guiEvents.Count == 0) guiEvents.Enqueue(new Event { type = EventType.Repaint });
            while (guiEvents.Count > 0)
            {
                Event.current = guiEvents.Dequeue();
                foreach (MonoBehaviour b in behaviours.ToArray())
                    if (b.started && b.isActiveAndEnabled) b.Call("OnGUI");
            }
            // Triggers are checked once per frame, after OnGUI; Unity checks them in the physics
            // step, before Update.
            CheckTriggers();
            // Keys and touches last one frame here; a held Unity touch stays, its phase moving to
            // Stationary, until it ends.
            Input.EndFrame();
            foreach (Object o in destroyQueue.ToArray()) DestroyNow(o);
            destroyQueue.Clear();
            LoadPending();
        }

        /// <summary>Feeds input for the next frame.</summary>
        public static void Touch(params Touch[] touches) { Input.touches = touches; }
        public static void Key(KeyCode key) { Input.keysDown.Add(key); }
        public static void Axis(string name, float value) { Input.axes[name] = value; }
        public static void Tilt(Vector3 acceleration) { Input.acceleration = acceleration; }
        public static void Gui(Event e) { guiEvents.Enqueue(e); }

        /// <summary>Ends everything, as a new start of the program does; PlayerPrefs are read again from the file.</summary>
        public static void Reset()
        {
            // Objects made while others are destroyed (an OnDestroy that starts a tween) end too.
            while (objects.Count > 0) DestroyNow(objects[0]);
            behaviours.Clear();
            destroyQueue.Clear();
            loads.Clear();
            touching.Clear();
            guiEvents.Clear();
            pendingScene = null;
            Input.axes.Clear();
            Input.acceleration = Vector3.zero;
            Input.EndFrame();
            Time.timeScale = 1;
            PlayerPrefs.values = null;
        }

        private static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.transform.parent && !go.keepOnLoad) DestroyNow(go);
            Application.loadedLevelName = name;
            Application.loadedLevel = sceneNames.IndexOf(name);
            int first = objects.Count;
            deferAwake = true;
            try { scenes[name](); }
            finally { deferAwake = false; }
            foreach (GameObject go in objects.GetRange(first, objects.Count - first)) Refresh(go);
        }

        /// <summary>Runs Awake, OnEnable and OnDisable for the scripts whose state changed under this object.</summary>
        internal static void Refresh(GameObject go)
        {
            if (deferAwake || go.isPrefab) return;
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b) || b.destroyed) continue;
                bool active = go.activeInHierarchy;
                if (active && !b.awoken) { b.awoken = true; b.Call("Awake"); }
                bool on = active && b.enabled;
                if (on && !b.live) { b.live = true; b.Call("OnEnable"); }
                else if (!on && b.live) { b.live = false; b.Call("OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToArray()) Refresh(child.gameObject);
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToArray()) DestroyNow(c);
                go.destroyed = true;
                objects.Remove(go);
                if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
                return;
            }
            if (o is MonoBehaviour b)
            {
                if (b.live) { b.live = false; b.Call("OnDisable"); }
                if (b.awoken) b.Call("OnDestroy");
                behaviours.Remove(b);
            }
            o.destroyed = true;
            if (o is Component component) component.gameObject.components.Remove(component);
        }

        /// <summary>OnTriggerEnter when a trigger box starts to overlap another collider.</summary>
        private static void CheckTriggers()
        {
            Collider[] colliders = Object.FindObjectsOfType<Collider>();
            foreach (Collider a in colliders)
                foreach (Collider b in colliders)
                {
                    if (!a.isTrigger || a == b) continue;
                    bool overlap = a.Overlaps(b);
                    // No Rigidbody is needed for the enter here, unlike Unity, where one of the
                    // two colliders must have one.
                    if (overlap && touching.Add((a, b)))
                    {
                        foreach (MonoBehaviour m in b.gameObject.GetComponents()) m.Call("OnTriggerEnter", a);
                        foreach (MonoBehaviour m in a.gameObject.GetComponents()) m.Call("OnTriggerEnter", b);
                    }
                    else if (!overlap) touching.Remove((a, b));
                }
        }

        private static MonoBehaviour[] GetComponents(this GameObject go)
        {
            return go.components.FindAll(c => c is MonoBehaviour).ConvertAll(c => (MonoBehaviour)c).ToArray();
        }
    }
}
