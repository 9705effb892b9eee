/*
 * Base for pooled scene effects. It holds the asset path, life time, spawned transform and an id,
 * and it declares the Init overloads, position and rotation setters and a per-frame hook for
 * subclasses to override. Each Init overload here only takes a new id from the scene effect
 * manager's counter, so overrides call the base first.
 */
using System;
using GF.Common.Data;
using GF.Core;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SyriTra
{
    /// <summary>
    /// 特效物体
    /// </summary>
    public class EffectObjectBase:IObjectPoolItem
    {

        protected string path;
        protected float lifeTime;
        public Transform genObj;
        /// <summary>
        /// EffectObject.Release sets this to -1, and SceneEffectManager.Remove ignores effects with
        /// a negative id.
        /// </summary>
        public int Id;
        
        protected const PoolGrade GRADE = PoolGrade.Battle;

        public virtual void OnAlloc()
        {
            
        }

        public virtual void OnRelease()
        {
        }

        /// <summary>
        /// Ids come from SceneEffectManager.SceneCount, which rises by one per Init; a fresh
        /// manager hands out 0, then 1, then 2.
        /// </summary>
        private void GenId()
        {
            var effectMgr = GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr;
            Id = effectMgr.SceneCount;
            effectMgr.SceneCount++;

        }

        public virtual void Init(string path,float time, Vector3 position,Quaternion quaternion,Action onDestroy,Action<EffectObject> onComplete)
        {
            
            GenId();
        }

        public virtual void Init(string path, float time, Transform parent, Action onDestroy, Action<EffectObject> onComplete)
        {
            GenId();
        }

        public virtual void Init(Vector3 position,Quaternion quaternion, float scale, Action onComplete)
        {
            GenId();
        }

        public virtual void  Init(string path,Vector3 position,Quaternion quaternion,Vector3 targetPos,Vector3 scale,Color c,Action onComplete)
        {
            GenId();
        }

        public virtual void SetPos(Vector3 worldPos,bool isLocal)
        {
            
        }

        public virtual void SetRot(Quaternion rot, bool isLocal)
        {    
            
        }
        
        public virtual void SetRot(Vector3 angle, bool isLocal)
        {    
            
        }

        public virtual void OnUpdate(float time)
        {
            
        }



    }
}
