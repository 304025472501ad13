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
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) { return this.tag == tag; }
        public bool activeSelf { get { return m_activeSelf; } }
        public bool activeInHierarchy
        {
            get { return !m_destroyed && m_activeSelf && (transform.m_parent is null || transform.m_parent.gameObject.activeInHierarchy); }
        }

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
        public T[] GetComponents<T>()
        {
            var l = new List<T>();
            foreach (var c in m_components) if (c is T t && !c.m_destroyed) l.Add(t);
            return l.ToArray();
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var l = new List<T>();
            Collect(includeInactive, l);
            return l.ToArray();
        }
        void Collect<T>(bool includeInactive, List<T> into)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (var c in m_components) if (c is T t && !c.m_destroyed) into.Add(t);
            foreach (var child in transform.m_children.ToArray()) child.gameObject.Collect(includeInactive, into);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t is not null; t = t.m_parent)
                if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is T c) return c;
            return default;
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in m_components.ToArray())
                if (!c.m_destroyed && EngineLoop.Send(c, methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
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
        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in EngineLoop.s_all) if (go.activeInHierarchy && go.tag == tag) return go;
            return null;
        }
    }
}
