/*
 * Waits for the OnEnterPreload event and then switches the procedure to Preload. On entry it
 * registers the listener and starts reading bundle info from StreamingAssets. On leave it
 * unregisters through the same delegate instance it stored when registering.
 */
using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
    public class ProcedureCheckVersion : ProcedureBase
    {
        private const string TAG = "ProcedureCheckVersion";

        private EventFunction m_OnEnterPreloadCallBack;

        public override void OnEnter()
        {
            m_OnEnterPreloadCallBack = OnEnterPreload;
            GameEntry.Event.AddListenner(GameConstant.EventID.OnEnterPreload,m_OnEnterPreloadCallBack);
            GameEntry.Resource.InitStreamingAssetsBundleInfo();

        }

        public override void OnUpdate()
        {
        }

        public void OnEnterPreload(int eventID,bool isImmediately,IUserData userData)
        {
            GameEntry.Procedure.ChangeState(ProcedureState.Preload);
        }

        public override void OnLeave()
        {
            GameEntry.Event.RemoveListenner(GameConstant.EventID.OnEnterPreload,m_OnEnterPreloadCallBack);
        }

        public override void OnDestroy()
        {
        }
    }
}
