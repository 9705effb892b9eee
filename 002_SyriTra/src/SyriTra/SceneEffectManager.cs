/*
 * Keeps the list of live scene effects. Each Add overload allocates an effect from the object
 * pool, initializes it and appends it to the list; Remove returns an effect to the pool, OnUpdate
 * ticks all of them, and Release clears everything. SceneCount is the counter that
 * EffectObjectBase draws ids from.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// 场景特效管理器
    /// </summary>
    public class SceneEffectManager
    {
        private List<EffectObjectBase> list = new List<EffectObjectBase>();
        /// <summary>
        /// This is the next id to hand out; Release sets it to -1.
        /// </summary>
        public int SceneCount = 0; //场景中的特效计数

       

        public SceneEffectManager()
        {
            SceneCount = 0;
        }

        /// <summary>
        /// The effect is returned right after Init requests its asset, so its genObj may still be
        /// null if the load has not called back yet.
        /// </summary>
        public EffectObjectBase Add(string path, float lifeTime, Vector3 pos, Quaternion quaternion,
            Action onDestroy = null,Action<EffectObject> onComplete = null)
        {
            var obj  = GameEntry.ObjPool.Alloc<EffectObject>();
            obj.Init(path, lifeTime, pos, quaternion, onDestroy,onComplete);
            list.Add(obj);
            return obj;
        }
        
        
        
        public EffectObjectBase Add(string path, float lifeTime, Transform parent,
            Action onDestroy = null,Action<EffectObject> onComplete = null)
        {
            var obj  = GameEntry.ObjPool.Alloc<EffectObject>();
            obj.Init(path, lifeTime, parent, onDestroy,onComplete);
            list.Add(obj);
            return obj;
        }

        public EffectObjectBase Add(Vector3 position,Quaternion quaternion,float scale, Action onComplete)
        {
            var obj = GameEntry.ObjPool.Alloc<EffectCombineWordObject>();
            obj.Init(position,quaternion, scale, onComplete);
            list.Add(obj);
            return obj;
        }

        public EffectObjectBase Add(string path,Vector3 position,Quaternion quaternion, Vector3 targetPos,Vector3 scale,Color c, Action onComplete = null)
        {
            var obj = GameEntry.ObjPool.Alloc<EffectCoinEffectObject>();
            obj.Init(path,position,quaternion,targetPos,scale, c, onComplete);
            list.Add(obj);
            return obj;
        }

        public void Remove(EffectObjectBase obj)
        {
            // EffectObject.Release sets Id to -1, so such an effect is neither released to the
            // pool again nor searched for in the list.
            if(obj.Id<0)return;
            GameEntry.ObjPool.Release(obj);
            list.Remove(obj);

        }

        public void OnUpdate(float deltaTime)
        {
            // Iterates backwards so that an effect which removes itself during OnUpdate does not
            // cause the next one to be skipped.
            for (int i = list.Count -1; i >=0; i--)
            {
                list[i]?.OnUpdate(deltaTime);
            }
        }

        public void Release()
        {
            // Each effect goes back to the pool before the list is cleared; Id is not checked
            // here, unlike in Remove.
            foreach (var e in list)
            {
                GameEntry.ObjPool.Release(e);
            }
            
            list.Clear();
            SceneCount = -1;
        }
    }
}
