// Stand-in for the Unity engine (UnityEngine): GameObject with its components, activation and lookups.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Models an object as a list of components whose first entry is its transform, and derives
    /// activation by walking up transform parents. Changes to live, active state are reported to
    /// Engine, which registers, wakes or deactivates the components. Component lookups skip
    /// destroyed components.
    /// </summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal bool m_ActiveSelf = true;
        internal bool m_IsAsset;
        internal bool m_DontDestroy;
        Transform m_Transform;

        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, typeof(Transform), true) { }
        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (var t in components) AddComponent(t);
        }
        internal GameObject(string name, Type transformType, bool live)
        {
            this.name = name;
            m_IsAsset = !live;
            m_Transform = (Transform)Activator.CreateInstance(transformType, true);
            Attach(m_Transform);
            if (live) Engine.AddRoot(this);
        }

        public GameObject gameObject => this;
        public Transform transform => m_Transform;
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy);
        internal bool IsLive => !m_IsAsset && !m_Destroyed && activeInHierarchy;

        internal void Attach(Component c) { c.m_GameObject = this; m_Components.Add(c); }

        /// <summary>Makes a freshly cloned tree part of the scene and wakes it when active.</summary>
        internal void OnCreated()
        {
            MarkLive(this);
            if (m_Transform.parent == null) Engine.AddRoot(this);
            if (activeInHierarchy) Engine.Activate(this);
        }
        static void MarkLive(GameObject go)
        {
            go.m_IsAsset = false;
            foreach (var c in go.m_Components) Engine.Register(c);
            foreach (var child in go.m_Transform.m_Children) MarkLive(child.gameObject);
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            bool was = IsLive;
            m_ActiveSelf = value;
            bool now = IsLive;
            if (!was && now) Engine.Activate(this);
            else if (was && !now) Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { req.m_Type0, req.m_Type1 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type.IsInstanceOfType(m_Transform)) return m_Transform;
                var old = m_Transform;
                m_Transform = (Transform)Activator.CreateInstance(type, true);
                m_Transform.m_GameObject = this;
                m_Components[m_Components.IndexOf(old)] = m_Transform;
                m_Transform.TakeOver(old);
                return m_Transform;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (!m_IsAsset)
            {
                Engine.Register(c);
                if (activeInHierarchy) Engine.Wake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) return t;
            return default;
        }
        public Component GetComponent(Type type)
        {
            foreach (var c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
            return null;
        }
        public bool TryGetComponent<T>(out T component) { component = GetComponent<T>(); return component != null; }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_Components) if (c is T t && !c.m_Destroyed) list.Add(t);
            return list.ToArray();
        }
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy) return default;
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in m_Transform.m_Children)
            {
                var c = child.gameObject.GetComponentInChildren<T>(includeInactive);
                if (c != null) return c;
            }
            return default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }
        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.m_Transform.m_Children) Collect(child.gameObject, includeInactive, list);
        }
        /// <summary>
        /// Unlike Unity, whose GetComponentInParent skips inactive objects unless told to include
        /// them, this walk also searches inactive ancestors, and the object itself when it is
        /// inactive.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = m_Transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default;
        }

        public bool CompareTag(string t) => tag == t;

        /// <summary>Finds an active object by name, or by path when the name holds '/'.</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in Engine.Roots())
                    if (root.name == parts[0] && root.activeInHierarchy)
                    {
                        var t = parts.Length > 1 ? root.transform.Find(parts[1]) : root.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            foreach (var go in Engine.AllSceneObjects()) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }
    }
}
