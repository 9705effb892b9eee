/*
 * Keeps one ModelBase per type. Initialize creates models from type names resolved with
 * Type.GetType and then calls Init on every model in the map. GetModel creates a missing model on
 * demand and calls LoadData each time it is asked.
 */
using System;
using System.Collections.Generic;
using GF.Core.Behaviour;
using UnityEngine;

namespace SyriTra
{
    public class ModelManager : BaseBehaviour
    {
        Dictionary<Type,ModelBase> map = new Dictionary<Type, ModelBase>();

        public ModelManager() : base("ModleManager")
        {
        }

        public void Initialize(string[] names)
        {
            // A null or empty array returns before any Init is called.
            if (names==null || names.Length<1)
            {
                return;
            }
            foreach (var item in names)
            {
                Type type = Type.GetType(item);
                // A repeated name, or a type GetModel already created, is skipped.
                if (type==null || map.ContainsKey(type)) continue;
                Create(type);
            }

            foreach (var model in map)
            {
                model.Value.Init();
            }
        }
        
        public T GetModel<T>()where T:ModelBase
        {
            return GetModel(typeof(T)) as T;
        }

        public ModelBase GetModel(Type type)
        {
            if (!map.TryGetValue(type, out var opModel))
            {
                opModel =Create(type);
                if (opModel == null)
                    return null;
            }
            // LoadData runs on every GetModel call, whether the model was cached or just created.
            // A type that is not a ModelBase returns null and is not cached.
            opModel.LoadData();
            return opModel;
        }

        private ModelBase Create(Type type)
        {
            var opModel = Activator.CreateInstance(type) as ModelBase;
            if (opModel != null)
            {
                opModel.Init();
                map.Add(type, opModel);
            }

            return opModel;
        }
    }
}
