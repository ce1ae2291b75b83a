// Stand-in for the Unity engine (UnityEngine): objects, components and their lifecycle.
// Not the engine: no renderer and no physics beyond boxes; the host drives it through Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull == bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This returns the bare name, whereas Unity's Object.ToString adds the type in parentheses
        /// after the name.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original)
        {
            Component component = original as Component;
            GameObject clone = GameObject.Clone(component ? component.gameObject : (GameObject)original, out Dictionary<Object, Object> map);
            return component ? map[component] : clone;
        }

        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        /// <summary>Destroys at the end of the frame, as the engine does.</summary>
        public static void Destroy(Object obj) { if (obj) Host.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object obj)
        {
            Transform t = obj is Component c ? c.transform : ((GameObject)obj).transform;
            while (t.parent) t = t.parent;
            t.gameObject.keepOnLoad = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            // Only components are collected, so asking for GameObject gives an empty array here,
            // whereas Unity's FindObjectsOfType<GameObject> returns the active GameObjects.
            foreach (GameObject go in Host.objects.ToArray())
                if (go.activeInHierarchy) foreach (Component c in go.components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] found = FindObjectsOfType<T>();
            return found.Length > 0 ? found[0] : null;
        }

        internal Object Copy() { return (Object)MemberwiseClone(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab;
        internal bool keepOnLoad;
        private bool active = true;
        public Transform transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, true) { }
        private GameObject(string name, bool withTransform)
        {
            this.name = name;
            isPrefab = Host.buildingPrefab;
            if (!isPrefab) Host.objects.Add(this);
            if (withTransform) components.Add(transform = new RectTransform { gameObject = this });
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && !isPrefab && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour mb && !isPrefab) Host.behaviours.Add(mb);
            if (!Host.deferAwake) Host.Refresh(this);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components) if (c is T t) return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(transform, found);
            return found.ToArray();
        }

        private static void Collect<T>(Transform t, List<T> found)
        {
            if (!t.gameObject.activeInHierarchy) return;
            foreach (Component c in t.gameObject.components) if (c is T x) found.Add(x);
            foreach (Transform child in t.children.ToArray()) Collect(child, found);
        }

        public static GameObject Find(string name)
        {
            // This matches the whole name only, whereas Unity's GameObject.Find treats a name
            // containing '/' as a path down the hierarchy.
            foreach (GameObject go in Host.objects) if (go.activeInHierarchy && go.name == name) return go;
            return null;
        }

        /// <summary>Copies a hierarchy with its fields, pointing references inside it at the copies.</summary>
        internal static GameObject Clone(GameObject original, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            List<Component> copies = new List<Component>();
            GameObject root = CloneObject(original, map, copies);
            root.name = original.name + "(Clone)";
            foreach (Component copy in copies) CopyFields(copy, map);
            root.transform.parent = null;
            foreach (Component copy in copies) if (copy is MonoBehaviour mb) Host.behaviours.Add(mb);
            if (!Host.deferAwake) Host.Refresh(root);
            return root;
        }

        private static GameObject CloneObject(GameObject original, Dictionary<Object, Object> map, List<Component> copies)
        {
            GameObject go = new GameObject(original.name, false);
            go.active = original.active;
            map[original] = go;
            foreach (Component c in original.components)
            {
                Component copy = (Component)c.Copy();
                map[c] = copy;
                go.components.Add(copy);
                copies.Add(copy);
            }
            go.transform = (Transform)map[original.transform];
            foreach (Transform child in original.transform.children) CloneObject(child.gameObject, map, copies);
            return go;
        }

        private static void CopyFields(object target, Dictionary<Object, Object> map)
        {
            for (Type type = target.GetType(); type != null && type != typeof(object); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // A field marked NonSerialized gets its type's default, so an initializer such
                    // as a new list is lost on the copy, whereas Unity's clone runs the field
                    // initializers. A private field without that mark is copied here, though Unity
                    // does not copy private fields lacking SerializeField.
                    if (field.IsDefined(typeof(NonSerializedAttribute), false))
                        field.SetValue(target, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
                    else if (!field.FieldType.IsValueType && field.FieldType != typeof(string))
                        field.SetValue(target, CopyValue(field.GetValue(target), map));
                }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array array)
            {
                Array copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            if (value != null && value.GetType().IsDefined(typeof(SerializableAttribute), false) && !(value is Delegate) && !value.GetType().IsPrimitive)
            {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                CopyFields(copy, map);
                return copy;
            }
            return value;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set { if (isEnabled == value) return; isEnabled = value; Host.Refresh(gameObject); }
        }
        public bool isActiveAndEnabled { get { return isEnabled && gameObject.activeInHierarchy; } }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float resumeTime;
        internal AsyncOperation waitFor;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, live, started;
        [NonSerialized] internal List<KeyValuePair<string, float>> invokes;
        [NonSerialized] internal List<Coroutine> coroutines;

        public static void print(object message) { Debug.Log(message); }

        public void Invoke(string methodName, float time)
        {
            (invokes ??= new List<KeyValuePair<string, float>>()).Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Call(methodName)); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine };
            (coroutines ??= new List<Coroutine>()).Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        private void Advance(Coroutine coroutine)
        {
            coroutine.waitFor = null;
            coroutine.resumeTime = 0;
            if (!coroutine.routine.MoveNext()) { coroutines.Remove(coroutine); return; }
            // Only WaitForSeconds and AsyncOperation hold a coroutine back. Any other yielded
            // value, a Coroutine included, resumes at the next timer pass, whereas Unity waits for
            // a yielded Coroutine to finish.
            if (coroutine.routine.Current is WaitForSeconds wait) coroutine.resumeTime = Time.time + wait.seconds;
            coroutine.waitFor = coroutine.routine.Current as AsyncOperation;
        }

        internal void RunTimers()
        {
            // An Invoke naming a method the script lacks is dropped silently, because Call returns
            // null, whereas Unity logs an error that the method couldn't be called.
            if (invokes != null)
                foreach (KeyValuePair<string, float> invoke in invokes.ToArray())
                    if (Time.time >= invoke.Value && invokes.Remove(invoke)) Call(invoke.Key);
            // A coroutine on an inactive object is held and resumes once the object is active
            // again, whereas Unity stops coroutines when their GameObject is deactivated.
            if (coroutines != null)
                foreach (Coroutine coroutine in coroutines.ToArray())
                    if (Time.time >= coroutine.resumeTime && (coroutine.waitFor == null || coroutine.waitFor.isDone) && gameObject.activeInHierarchy)
                        Advance(coroutine);
        }

        /// <summary>Calls a message method (any visibility) if this script has it.</summary>
        internal object Call(string methodName, params object[] args)
        {
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == methodName && method.GetParameters().Length == args.Length)
                        return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return null;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }

        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position, scale = lossyScale;
            Quaternion worldRotation = rotation;
            if (parentTransform) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent) newParent.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
            Vector3 parentScale = newParent ? newParent.lossyScale : Vector3.one;
            localScale = new Vector3(scale.x / parentScale.x, scale.y / parentScale.y, scale.z / parentScale.z);
            if (gameObject != null && !Host.deferAwake) Host.Refresh(gameObject);
        }

        public Vector3 position
        {
            get { return parentTransform ? parentTransform.TransformPoint(localPosition) : localPosition; }
            set { localPosition = parentTransform ? parentTransform.InverseTransformPoint(value) : value; }
        }

        public Quaternion rotation
        {
            get { return parentTransform ? parentTransform.rotation * localRotation : localRotation; }
            set { localRotation = parentTransform ? Quaternion.Inverse(parentTransform.rotation) * value : value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 lossyScale { get { return parentTransform ? Vector3.Scale(parentTransform.lossyScale, localScale) : localScale; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        /// <summary>
        /// A root object reports 0 here, whereas Unity gives its index among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() { return parentTransform ? parentTransform.children.IndexOf(this) : 0; }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = localPosition + localRotation * Vector3.Scale(localScale, point);
            return parentTransform ? parentTransform.TransformPoint(p) : p;
        }

        public Vector3 InverseTransformPoint(Vector3 point) { return InverseTransform(point, true); }

        internal Vector3 InverseTransform(Vector3 v, bool isPoint)
        {
            if (parentTransform) v = parentTransform.InverseTransform(v, isPoint);
            if (isPoint) v -= localPosition;
            v = Quaternion.Inverse(localRotation) * v;
            return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
        }

        /// <summary>Turns about an axis given in local space.</summary>
        public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }

        public void LookAt(Transform target) { LookAt(target.position); }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude < 1e-6f) return;
            d = d.normalized;
            rotation = Quaternion.Euler(Mathf.Asin(-d.y) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    /// <summary>Every object's transform is one; anchoredPosition is its local x/y.</summary>
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
