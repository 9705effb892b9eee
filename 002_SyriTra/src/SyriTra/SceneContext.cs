/*
 * Scene-level module context that creates the scene effect manager in Init, forwards each update's
 * delta time to it, and releases its effects in Release.
 */
using GF.Core;

namespace SyriTra
{
    /// <summary>
    /// 场景上下文
    /// </summary>
    public class SceneContext : ModuleContext,IUpdate,ILateUpdate
    {
        public SceneEffectManager SceneEffectMgr { get; private set; }
        public override void Init()
        {
            base.Init();
            SceneEffectMgr = new SceneEffectManager();
        }

        public void Reset()
        {
            
        }

        public void OnUpdate(float deltaTime)
        {
            // The null-conditional skips updates that arrive before Init has created the manager.
            SceneEffectMgr?.OnUpdate(deltaTime);
        }

        public void OnLateUpdate(float deltaTime)
        {
        }

        public void Release()
        {
            this.SceneEffectMgr.Release();
        }
    }
   
}
