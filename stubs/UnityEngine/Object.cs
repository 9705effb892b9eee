// Stand-in for the Unity engine (UnityEngine): the object base with Unity's null rules, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int s_NextId;
        readonly int m_InstanceId = ++s_NextId;
        internal bool m_Destroyed;
        [SerializeField] string m_Name;

        public virtual string name { get => m_Name; set => m_Name = value; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.m_Destroyed;
        public static implicit operator bool(Object o) => !IsNull(o);
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && IsNull(this);
        public override int GetHashCode() => m_InstanceId;
        public override string ToString() => name;

        public static T Instantiate<T>(T original) where T : Object => (T)Instantiate((Object)original, null, true);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Instantiate((Object)original, parent, false);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Instantiate((Object)original, parent, worldPositionStays);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => Instantiate(original, position, rotation, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var copy = Instantiate(original, parent, true);
            var t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null) { t.position = position; t.rotation = rotation; }
            return copy;
        }
        public static Object Instantiate(Object original) => Instantiate(original, null, true);

        static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                var shallow = (Object)original.MemberwiseCloneInternal();
                shallow.name = original.name + "(Clone)";
                return shallow;
            }
            var map = new Dictionary<Object, Object>();
            var root = Cloner.CloneTree(source, map);
            root.name = source.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, worldPositionStays);
            Cloner.CopyFields(map);
            root.OnCreated();
            return map[original];
        }
        internal object MemberwiseCloneInternal()
        {
            var o = (Object)MemberwiseClone();
            typeof(Object).GetField(nameof(m_InstanceId), BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, ++s_NextId);
            return o;
        }

        public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.QueueDestroy(obj); }
        public static void Destroy(Object obj, float t) { if (!IsNull(obj)) Engine.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) Engine.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.m_DontDestroy = true;
        }
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.AllSceneObjects())
                if (go.activeInHierarchy) { var c = go.GetComponent<T>(); if (c != null) return c; }
            return null;
        }
    }

    /// <summary>Copies a view tree the way Unity does: serialized fields only, references inside the tree remapped.</summary>
    internal static class Cloner
    {
        internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform.GetType(), false);
            go.m_ActiveSelf = src.m_ActiveSelf;
            go.tag = src.tag; go.layer = src.layer;
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.CopyLocal(src.transform);
            foreach (var c in src.m_Components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                go.Attach(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.m_Children)
                CloneTree(child.gameObject, map).transform.SetParentRaw(go.transform);
            return go;
        }

        internal static void CopyFields(Dictionary<Object, Object> map)
        {
            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
                if (pair.Key is Component c && pair.Value is Component copy && !(c is Transform))
                    foreach (var f in Serialization.Fields(c.GetType()))
                        if (TryClone(f.GetValue(c), f.FieldType, map, 0, out var v)) f.SetValue(copy, v);
        }

        static bool TryClone(object value, Type type, Dictionary<Object, Object> map, int depth, out object result)
        {
            result = value;
            if (value == null || value is string || type.IsPrimitive || type.IsEnum) return true;
            if (value is Object o) { if (map.TryGetValue(o, out var m)) result = m; return true; }
            if (type.IsValueType) return true;
            if (depth > 8 || value is Delegate) return false;
            if (value is Array arr)
            {
                var et = arr.GetType().GetElementType();
                var copy = Array.CreateInstance(et, arr.Length);
                for (int i = 0; i < arr.Length; i++) if (TryClone(arr.GetValue(i), et, map, depth + 1, out var v)) copy.SetValue(v, i);
                result = copy; return true;
            }
            var vt = value.GetType();
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = vt.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)value) list.Add(TryClone(e, et, map, depth + 1, out var v) ? v : null);
                result = list; return true;
            }
            if (vt.IsDefined(typeof(SerializableAttribute), false) && vt.GetConstructor(Type.EmptyTypes) != null)
            {
                var inst = Activator.CreateInstance(vt);
                foreach (var f in Serialization.Fields(vt))
                    if (TryClone(f.GetValue(value), f.FieldType, map, depth + 1, out var v)) f.SetValue(inst, v);
                result = inst; return true;
            }
            return false;
        }
    }

    /// <summary>Which fields Unity would serialize: public or [SerializeField], not [NonSerialized], not delegates.</summary>
    internal static class Serialization
    {
        static readonly Dictionary<Type, List<FieldInfo>> s_Cache = new Dictionary<Type, List<FieldInfo>>();
        internal static List<FieldInfo> Fields(Type type)
        {
            lock (s_Cache)
            {
                if (s_Cache.TryGetValue(type, out var list)) return list;
                list = new List<FieldInfo>();
                for (var t = type; t != null && t != typeof(object) && t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                        if (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) list.Add(f);
                    }
                s_Cache[type] = list;
                return list;
            }
        }
    }
}
