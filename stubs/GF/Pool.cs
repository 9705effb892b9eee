// Stand-in for the in-house framework (GF): object pools (plain objects by runtime type, GameObject copies by template).
using System;
using System.Collections.Generic;
using GF.Common.Data;
using GF.Pool;
using UnityEngine;
using Object = UnityEngine.Object;

namespace GF.Common.Data
{
    public interface IObjectPoolItem
    {
        void OnAlloc();
        void OnRelease();
    }
}

namespace GF.Pool
{
    /// <summary>Free objects kept per runtime type; an object already kept is not kept twice.</summary>
    public sealed class TypePool
    {
        readonly Dictionary<Type, Stack<object>> m_Free = new Dictionary<Type, Stack<object>>();
        readonly HashSet<object> m_Kept = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public object Take(Type type, Func<object> create)
        {
            if (m_Free.TryGetValue(type, out var stack) && stack.Count > 0)
            {
                var o = stack.Pop();
                m_Kept.Remove(o);
                return o;
            }
            return create();
        }

        /// <summary>Keeps the object for its runtime type; false when it was already kept.</summary>
        public bool Put(object o)
        {
            if (o == null || !m_Kept.Add(o)) return false;
            var type = o.GetType();
            if (!m_Free.TryGetValue(type, out var stack)) m_Free[type] = stack = new Stack<object>();
            stack.Push(o);
            return true;
        }

        public bool IsKept(object o) => o != null && m_Kept.Contains(o);
    }
}

namespace GF.Core
{
    public enum PoolGrade { Normal, Cache, Second, Third, Grade3, Battle, COMPONENT, SCENE, NoDestroy }

    public class ObjectPoolManager
    {
        readonly TypePool m_Pool = new TypePool();

        /// <summary>A kept object of type T or a new one; OnAlloc when it is an IObjectPoolItem.</summary>
        public T Alloc<T>() where T : class, new()
        {
            var o = (T)m_Pool.Take(typeof(T), () => new T());
            (o as IObjectPoolItem)?.OnAlloc();
            return o;
        }

        /// <summary>OnRelease, then kept for its runtime type; releasing a kept object again does nothing.</summary>
        public void Release(object obj)
        {
            if (obj == null || m_Pool.IsKept(obj)) return;
            (obj as IObjectPoolItem)?.OnRelease();
            m_Pool.Put(obj);
        }
    }

    /// <summary>Copies of view templates: Spawn hands out a kept copy or a new one at once, DeSpawn deactivates and keeps it.</summary>
    public class GameObjectPoolManager
    {
        readonly Dictionary<Transform, Transform> m_TemplateOf = new Dictionary<Transform, Transform>(ReferenceEqualityComparer.Instance);
        readonly Dictionary<Transform, List<Transform>> m_Free = new Dictionary<Transform, List<Transform>>(ReferenceEqualityComparer.Instance);
        Transform m_Root;

        public void Spawn(PoolGrade grade, Transform template, Action<Transform> callback)
        {
            Transform copy = null;
            if (m_Free.TryGetValue(template, out var free))
                while (copy == null && free.Count > 0)
                {
                    copy = free[free.Count - 1];
                    free.RemoveAt(free.Count - 1);
                }
            if (copy != null)
            {
                copy.SetParent(null, false);
                copy.localPosition = template.localPosition;
                copy.localRotation = template.localRotation;
                copy.localScale = template.localScale;
            }
            else
            {
                copy = Object.Instantiate(template);
                m_TemplateOf[copy] = template;
            }
            copy.gameObject.SetActive(true);
            callback?.Invoke(copy);
        }

        public void DeSpawn(PoolGrade grade, Transform item)
        {
            if (item == null) return;
            if (!m_TemplateOf.TryGetValue(item, out var template)) { item.gameObject.SetActive(false); return; }
            if (!m_Free.TryGetValue(template, out var free)) m_Free[template] = free = new List<Transform>();
            if (free.Contains(item)) return;
            item.gameObject.SetActive(false);
            if (m_Root == null)
            {
                var root = new GameObject("GameObjectPool");
                Object.DontDestroyOnLoad(root);
                m_Root = root.transform;
            }
            item.SetParent(m_Root, false);
            free.Add(item);
        }
    }

    public class PoolsManager { }
}
