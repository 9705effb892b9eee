/*
 * First steps of start-up. It reports the enter-game event to the SDK, prepares the loading
 * screen, and sets the server download root and resource version. It then requests the
 * CheckVersion procedure, sets the channel id and inner version, and enters the account
 * controller.
 */
using GF;
using GF.Common.Utility;
using GF.Core;
using GF.Core.CallBack;
using GF.Core.Kernel;
using GF.Http;
using UnityEngine;

namespace SyriTra
{
    public class ProcedureLaunch:ProcedureBase
    {
        private const string TAG = "ProcedureLaunch";
        public override void OnEnter()
        {
            base.OnEnter();
            GameEntry.Sdk.SendCustomEvent(SDKEventID.EnterGame, null, null);
            GameEntry.Context.GetContext<GameContext>().Loading.Init();
            IPathUtility.ServerDownloadUrl = "http://192.168.137.2:8081";
            IPathUtility.ServerSourceVersion = "v0.2";
            
            // The state change is requested before the channel settings and the account controller
            // are set up; the lines after it still run once ChangeState returns.
            GameEntry.Procedure.ChangeState(ProcedureState.CheckVersion);
            GameEntry.Data.SysDataManager.CurrChannelConfig.ChannelId = 0;
            GameEntry.Data.SysDataManager.CurrChannelConfig.InnerVersion = 1;
            GameEntry.Control.GetControl<AccountControl>().Enter();
        }

        private void OnWebAccountInit(HttpCallBackArgs args)
        {
            if (!args.HasError)//自动登录成功，进入游戏
            {
                GameEntry.Procedure.ChangeState(ProcedureState.CheckVersion);
            }
        }

        public override void OnUpdate()
        {
            base.OnUpdate();
        }

        public override void OnLeave()
        {
            base.OnLeave();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
