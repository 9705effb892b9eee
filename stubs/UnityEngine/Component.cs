// Stand-in for the Unity engine (UnityEngine): Component, Behaviour and MonoBehaviour (coroutines, Invoke).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Component, Behaviour and MonoBehaviour pass their lookups to the owning GameObject and their
    /// lifecycle, coroutines and Invoke timing to Engine, so nothing advances until Engine.Step is
    /// called.
    /// </summary>
    public class Component : Object
    {
        internal GameObject m_GameObject;
        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;
        public override string name { get => m_GameObject?.name; set { if (m_GameObject != null) m_GameObject.name = value; } }
        public string tag { get => m_GameObject.tag; set => m_GameObject.tag = value; }
        public bool CompareTag(string t) => m_GameObject.CompareTag(t);
        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public Component GetComponent(Type type) => m_GameObject.GetComponent(type);
        public bool TryGetComponent<T>(out T component) => m_GameObject.TryGetComponent(out component);
        public T[] GetComponents<T>() => m_GameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool m_Awoken, m_EnableCalled, m_Started;
        public bool enabled
        {
            get => m_Enabled;
            set { if (m_Enabled == value) return; m_Enabled = value; Engine.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => m_Enabled && m_GameObject != null && m_GameObject.IsLive;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> m_Coroutines = new List<Coroutine>();
        internal bool m_Registered;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (m_GameObject == null || !m_GameObject.IsLive)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{name}' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            m_Coroutines.Add(co);
            Engine.AddCoroutine(co);
            co.Step();
            return co;
        }
        /// <summary>
        /// A name with no matching method leaves m null and throws a NullReferenceException, unlike
        /// Unity, which only logs an error.
        /// </summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var m = Engine.FindMethod(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(IEnumerator routine)
        {
            foreach (var co in m_Coroutines.ToArray()) if (co.Root == routine) co.Stop();
        }
        public void StopAllCoroutines() { foreach (var co in m_Coroutines.ToArray()) co.Stop(); }

        public void Invoke(string methodName, float time) => Engine.AddInvoke(this, methodName, time, -1);
        public void CancelInvoke() => Engine.CancelInvoke(this, null);
        public void CancelInvoke(string methodName) => Engine.CancelInvoke(this, methodName);

        public static void print(object message) => Debug.Log(message);
    }
}
