/*
 * Pooled base for fight and flow processes, with OnEnter, OnExecute and OnLeave as the main hooks.
 * InitData attaches the level flow data. OnLeave drops that data and returns the instance to the
 * object pool. By default OnExecute reports Success at once, HasReady is true and IsParallel is
 * false.
 */
using GF;
using UnityEngine;

namespace SyriTra
{
    public class ProcessBase : IFightProcess, IFlowProcess, GF.Common.Data.IObjectPoolItem
    {
        private bool _finished = false;
        protected WordLevelFlowEntity LevelFlowData { get; set; }
        public virtual void OnAlloc()
        {
            _finished = false;
        }

        public virtual void OnRelease()
        {
            _finished = false;
        }

        public void InitData(WordLevelFlowEntity data)
        {
            LevelFlowData = data;
        }

        public virtual void OnEnter()
        {
            _finished = false;
        }

        public virtual ProcessResult OnExecute(float deltaTime)
        {
            return ProcessResult.Success;
        }

        public virtual void OnLeave()
        {
            // _finished stops a second OnLeave from releasing the same instance to the pool twice.
            // OnAlloc, OnRelease and OnEnter clear it, so a reused instance can leave again.
            if (_finished)
            {
                Debug.LogErrorFormat("error OnLeave {0},process has finished", GetType().ToString());
                return;
            }
            LevelFlowData = null;
            GameEntry.ObjPool.Release(this);
            _finished = true;
        }

        public virtual bool HasReady()
        {
            return true;
        }

        public virtual bool IsParallel()
        {
            return false;
        }

        public override string ToString()
        {
            return GetType().ToString();
        }
    }
}
