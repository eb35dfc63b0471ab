// Stand-in for the Unity engine (not rebuilt): Object, GameObject, Component, Behaviour and
// MonoBehaviour with only the members the game's scripts call. The frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideInHierarchy = 1 }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }
        public HideFlags hideFlags { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.destroyed, bn = ReferenceEquals(b, null) || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && this == null; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name; }

        /// <summary>
        /// Destruction happens at once here: the object is detached and its components are marked
        /// destroyed before this returns, and no OnDestroy message is sent. Unity waits until after
        /// the current frame's updates and calls OnDestroy on the scripts. Only GameObjects and
        /// Components are handled, and any other Object is left as it is.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go) go.DestroyNow();
            else if (obj is Component c) c.DestroyComponent();
        }
        /// <summary>
        /// Passing a child object or one of its components marks the whole root hierarchy as kept.
        /// Unity applies this only to root objects and warns otherwise.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }
        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in GameObject.all.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        /// <summary>
        /// Every instance field of each cloned component is copied below, private ones included,
        /// whereas Unity copies only serialized fields. References into the source tree are
        /// redirected to the matching clones through map.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            GameObject clone = src.CloneTree(null, map);
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            clone.name = src.name + "(Clone)";
            clone.transform.position = position;
            clone.transform.localRotation = rotation;
            if (clone.activeInHierarchy) clone.Activate();
            return original is GameObject ? clone : (Object)map[original];
        }
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(Behaviour) && f.Name != "on") continue;
                    object v = f.GetValue(from);
                    if (v != null && map.TryGetValue(v, out object inside)) v = inside;
                    f.SetValue(to, v);
                }
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool keep;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
            components.Add(new Transform { gameObject = this });
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }

        public void SetActive(bool value)
        {
            if (selfActive == value || destroyed) return;
            bool was = activeInHierarchy;
            selfActive = value;
            bool now = activeInHierarchy;
            if (!was && now) Activate();
            if (was && !now) Deactivate();
        }

        // Awake (first time) and OnEnable for the enabled behaviours of this object and its active children.
        internal void Activate()
        {
            if (Engine.loading) return;
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && !b.destroyed) b.Wake();
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.Activate();
        }
        internal void Deactivate()
        {
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.selfActive) child.gameObject.Deactivate();
            foreach (Component c in components.ToArray())
                if (c is Behaviour b && b.awoken)
                {
                    if (b.enabled) Engine.Send(b, "OnDisable");
                    Engine.StopAll(b);
                }
            Physics.Forget(this);
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.type) == null) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b && activeInHierarchy && !Engine.loading) b.Wake();
            return c;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
        public T GetComponentInChildren<T>() where T : class
        {
            T[] found = GetComponentsInChildren<T>();
            return found.Length > 0 ? found[0] : null;
        }
        public T[] GetComponentsInChildren<T>() where T : class
        {
            var list = new List<T>();
            Collect(list, true);
            return list.ToArray();
        }
        void Collect<T>(List<T> list, bool self) where T : class
        {
            if (!self && !activeInHierarchy) return;
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            foreach (Transform child in transform.children) child.gameObject.Collect(list, false);
        }

        public void SendMessage(string method) { SendMessage(method, null); }
        public void SendMessage(string method, object value)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !c.destroyed) Engine.Send(m, method, value);
        }

        /// <summary>
        /// Only an exact name matches, checked in creation order. Unity's Find also accepts a
        /// '/'-separated path.
        /// </summary>
        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }
        /// <summary>
        /// Any tag string is accepted here, and a tag that no object carries gives null. Unity
        /// throws a UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy) Deactivate();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.DestroyNow();
            transform.SetParent(null);
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            all.Remove(this);
        }

        internal GameObject CloneTree(Transform parent, Dictionary<object, object> map)
        {
            bool loading = Engine.loading;
            Engine.loading = true;
            var go = new GameObject(name) { tag = tag, layer = layer, selfActive = selfActive };
            map[this] = go;
            map[transform] = go.transform;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.eulerAngles = transform.eulerAngles;
            go.transform.SetParent(parent);
            foreach (Component c in components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType());
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in transform.children) child.gameObject.CloneTree(go.transform, map);
            Engine.loading = loading;
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Camera camera { get { return gameObject.camera; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
        public void SendMessage(string method) { gameObject.SendMessage(method, null); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }

        internal void DestroyComponent()
        {
            if (this is Behaviour b && b.awoken && b.enabled && gameObject.activeInHierarchy) Engine.Send(b, "OnDisable");
            if (this is Behaviour bb) Engine.StopAll(bb);
            destroyed = true;
            gameObject.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                if (!awoken || !gameObject.activeInHierarchy || Engine.loading) return;
                Engine.Send(this, value ? "OnEnable" : "OnDisable");
            }
        }
        internal void Wake()
        {
            if (!awoken) { awoken = true; Engine.Send(this, "Awake"); }
            if (on && !destroyed && gameObject.activeInHierarchy) Engine.Send(this, "OnEnable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Engine.Method(GetType(), methodName);
            if (m == null) { Debug.Log("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            object[] args = m.GetParameters().Length == 0 ? null : new[] { Engine.Convert(value, m.GetParameters()[0].ParameterType) };
            return Engine.Start(this, (IEnumerator)m.Invoke(this, args), methodName);
        }
        public void StopCoroutine(string methodName) { Engine.Stop(this, methodName); }
        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menu) { } }
    public class ContextMenu : Attribute { public ContextMenu(string item) { } }
    public class UnityException : Exception { public UnityException(string message) : base(message) { } }
}
