/*
 * Caches one ControlBase instance per type. The first request for a type builds it with its
 * parameterless constructor, stores it in the map and then calls Init. Clear calls Exit on each
 * cached control and empties the map, so a later request builds and initializes a fresh instance.
 */
using System;
using System.Collections.Generic;
using GF.Core.Behaviour;
using UnityEngine;

namespace SyriTra
{
    public class ControlManager : BaseBehaviour
    {
        private Dictionary<Type, ControlBase> controlMap = new Dictionary<Type, ControlBase>();

        public T GetControl<T>() where T : ControlBase
        {
            return GetControl(typeof(T)) as T;
        }

        public ControlBase GetControl(Type type)
        {
            ControlBase opControl = null;
            // When the created object is not a ControlBase, the 'as' cast yields null. Nothing is
            // cached in that case, so each later call for that type tries to create it again.
            if (!controlMap.TryGetValue(type, out opControl))
            {
                opControl = Activator.CreateInstance(type) as ControlBase;
                if (opControl != null)
                {
                    controlMap.Add(type, opControl);
                    // 缓存后Inited
                    opControl.Init();
                }
            }

            return opControl;
        }

        /// <summary>
        /// 清除所有Control
        /// </summary>
        public void Clear()
        {
            foreach (var item in controlMap)
            {
                item.Value.Exit();
            }
            controlMap.Clear();
        }
    }
}
