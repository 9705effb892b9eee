/*
 * Keeps one instance per context type, built by reflection through its parameterless constructor.
 * Create puts each new instance in both map and waitInitMap. Init is put off until the first
 * GetContext for that type, which runs it and removes the wait entry. A type missing from map is
 * created on demand, so callers need no setup first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GF.Common;
using GF.Core.Behaviour;
using GF.Core.Event;

namespace SyriTra
{
    public class ModuleContextManager : BaseBehaviour
    {
        Dictionary<Type, ModuleContext> map = new Dictionary<Type, ModuleContext>();
        Dictionary<Type, ModuleContext> waitInitMap = new Dictionary<Type, ModuleContext>();

        public ModuleContextManager() : base(nameof(ModuleContextManager))
        {
        }

        /// <summary>
        /// Names are resolved with Type.GetType, and names it cannot find are skipped silently.
        /// Types that are found are created but not yet initialized.
        /// </summary>
        public void Initialize(string[] names)
        {
            if (names == null || names.Length < 1)
            {
                return;
            }
            foreach (var fullName in names)
            {
                var type = Type.GetType(fullName);
                if (type != null)
                {
                    Create(type);
                }
            }
        }

        public T GetContext<T>() where T : ModuleContext
        {
            var tpye = typeof(T);
            ModuleContext impl = null;
            if (!map.TryGetValue(tpye, out impl))
            {
                impl = Create(tpye);
                if (impl == null)
                {
                    return default(T);
                }
            }
            // A context pre-created by Initialize gets Init on its first fetch here. One created
            // on demand just above gets Init straight away.
            if (waitInitMap.ContainsKey(tpye))
            {
                impl.Init();
                waitInitMap.Remove(tpye);
            }
            return impl as T;
        }

        ModuleContext Create(Type type)
        {
            // The instance is built before the map check. For a type already stored, the new
            // object is dropped and the stored one is returned, with no second Init.
            var instance = Activator.CreateInstance(type) as ModuleContext;
            if (instance != null)
            {
                if (map.ContainsKey(type))
                {
                    return map[type];
                }
                map.Add(type, instance);
                waitInitMap.Add(type, instance);
            }
            return instance;
        }
    }
}
