// Stands in for UnityEngine.GameObject: components, activation, tags, layers, Find, SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed partial class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_activeFired;      // activeInHierarchy as last announced (Awake/OnEnable/OnDisable sent)
        internal string m_scene;
        internal bool m_prefab;
        Transform m_transform;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name, params Type[] components) : this(name, false)
        {
            EngineLoop.Register(this);
            EngineLoop.RefreshActive(this);
            foreach (var t in components) AddComponent(t);
        }
        // Unregistered object: Instantiate registers the whole copy at once, NewPrefab keeps it out of the scene.
        internal GameObject(string name, bool raw)
        {
            this.name = name;
            m_scene = EngineLoop.ActiveScene;
            m_transform = (Transform)CreateComponent(typeof(Transform));
        }

        /// <summary>Stand-in's own: a GameObject that is part of an asset (a prefab), outside every scene:
        /// it gets no messages, Find does not see it, and Instantiate of it gives a live copy. Build a
        /// prefab tree with NewPrefab only (parent = the prefab object above it) and AddComponent.</summary>
        public static GameObject NewPrefab(string name, Transform parent = null)
        {
            var go = new GameObject(name, true) { m_prefab = true };
            if (parent is not null) go.transform.SetParentRaw(parent);
            return go;
        }
        /// <summary>Stand-in's own: true for an object made by NewPrefab.</summary>
        public bool isPrefab { get { return m_prefab; } }

        /// <summary>Stand-in's own: the name of the scene this object belongs to (its root's);
        /// "DontDestroyOnLoad" after DontDestroyOnLoad. Setting it on a root object moves it.</summary>
        public string sceneName
        {
            get { return transform.root.gameObject.m_scene; }
            set { transform.root.gameObject.m_scene = value; }
        }

        public Transform transform { get { return m_transform; } }
        public GameObject gameObject { get { return this; } }
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) { return this.tag == tag; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return !m_destroyed && m_activeSelf && (transform.m_parent is null || transform.m_parent.gameObject.activeInHierarchy); }
        }
        public bool isStatic { get; set; }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value) return;
            m_activeSelf = value;
            EngineLoop.RefreshActive(this);
        }

        internal Component CreateComponent(Type type)
        {
            var prev = Component.s_owner;
            Component.s_owner = this;
            try
            {
                var c = (Component)Activator.CreateInstance(type, true);
                c.gameObject = this;
                m_components.Add(c);
                return c;
            }
            finally { Component.s_owner = prev; }
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return transform;
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) is null) AddComponent(t);
            var c = CreateComponent(componentType);
            EngineLoop.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (var c in m_components) if ((c.GetType().Name == type || c.GetType().FullName == type) && !c.m_destroyed) return c;
            return null;
        }
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (var c in m_components) if (c is T t && !c.m_destroyed) results.Add(t);
        }
        public Component[] GetComponents(Type type)
        {
            var l = new List<Component>();
            foreach (var c in m_components) if (type.IsInstanceOfType(c) && !c.m_destroyed) l.Add(c);
            return l.ToArray();
        }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return (T)(object)GetComponentInChildren(typeof(T), includeInactive); }
        public Component GetComponentInChildren(Type type) { return GetComponentInChildren(type, false); }
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            var l = new List<Component>();
            Collect(type, includeInactive, l, true);
            return l.Count > 0 ? l[0] : null;
        }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<Component>();
            Collect(typeof(T), includeInactive, l, false);
            return l.ConvertAll(c => (T)(object)c).ToArray();
        }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            results.AddRange(GetComponentsInChildren<T>(includeInactive));
        }
        public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive)
        {
            var l = new List<Component>();
            Collect(type, includeInactive, l, false);
            return l.ToArray();
        }

        void Collect(Type type, bool includeInactive, List<Component> into, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_components)
                if (type.IsInstanceOfType(c) && !c.m_destroyed) { into.Add(c); if (firstOnly) return; }
            foreach (var child in transform.m_children.ToArray())
            {
                child.gameObject.Collect(type, includeInactive, into, firstOnly);
                if (firstOnly && into.Count > 0) return;
            }
        }

        public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }
        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t is not null; t = t.m_parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(type) is Component c) return c;
            return null;
        }
        public T[] GetComponentsInParent<T>() { return GetComponentsInParent<T>(false); }
        public T[] GetComponentsInParent<T>(bool includeInactive)
        {
            var l = new List<T>();
            for (Transform t = transform; t is not null; t = t.m_parent)
                if (includeInactive || t.gameObject.activeInHierarchy) l.AddRange(t.gameObject.GetComponents<T>());
            return l.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in m_components.ToArray())
                if (!c.m_destroyed && EngineLoop.Send(c, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (var c in GetComponentsInChildren<Component>(true)) EngineLoop.Send(c, methodName, value);
        }

        /// <summary>Finds an active object by name, or by path "a/b/c" (a leading '/' means a root object).</summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (var go in EngineLoop.s_all)
            {
                if (!go.activeInHierarchy || go.name != parts[parts.Length - 1]) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i > 0 && t.m_parent is not null && t.m_parent.gameObject.name == parts[i - 1]) { t = t.m_parent; i--; }
                if (i == 0 && (!name.StartsWith("/") || t.m_parent is null)) return go;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (var go in EngineLoop.s_all) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return EngineLoop.s_all.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
        }
    }
}
