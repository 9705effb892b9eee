/*
 * Loads all data tables while animating the loading bar, then starts Lua and loads the shader
 * bundle. It switches to ChangeScene once the bar and the target both reach 100. Two per-table
 * events count finished game tables and system tables, and whichever handler sees both counts
 * equal to their totals sends the all-complete event. That event sets m_LoadDataTableStatus, which
 * OnUpdate reads to start the Lua and shader step once. The shader bundle's asset-info callback
 * finally raises the target to 100.
 */
using GF.Common;
using GF.Common.Res;
using GF.Core.Event;
using UnityEngine;

namespace SyriTra
{
    public class ProcedurePreload : ProcedureBase
    {
        private const string TAG = "ProcedurePreload";

        /// <summary>
        /// Set from the table counts while tables load, and to 100 once asset info is ready; the
        /// bar cannot finish before this reaches 100.
        /// </summary>
        private float m_TargetProgress;

        private float m_CurrProgress;

        /// <summary>
        /// 0 while loading, 1 after the all-complete event, and 2 once Lua and the shader load have
        /// started, so that step runs a single time.
        /// </summary>
        private byte m_LoadDataTableStatus;

        public override void OnEnter()
        {
            base.OnEnter();

            // Listeners are registered before LoadDataTable starts, so completion events raised
            // during that call still reach these handlers.
            GameEntry.Event.AddListenner(GameConstant.EventID.OnLoadDataTableComplete, OnLoadDataTableComplete);
            GameEntry.Event.AddListenner(GameConstant.EventID.OnLoadOneSysDataTableComplete, OnLoadOneSysDataTableComplete);
            GameEntry.Event.AddListenner(GameConstant.EventID.OnLoadOneDataTableComplete, OnLoadOneDataTableComplete);
            m_TargetProgress = 0f;
            GameEntry.Event.SendImmediately(GameConstant.EventID.ShowLoadLoginViewProgressBar);
            GameEntry.DataTable.LoadDataTable();
        }

        private void OnLoadOneDataTableComplete(int eventID, bool isImmediately, IUserData userData)
        {
            EventLoadDataTableUserData info = userData as EventLoadDataTableUserData;

            string dataTableName = string.Empty;

            if (info != null)
            {
                dataTableName = info.DataTableName;
            }

            Debug.Log(TAG + string.Format("事件ID:{0},IsImmediately:{1},表格 {2} 读取完毕!",
                eventID, isImmediately, dataTableName));
            GameEntry.DataTable.CurrLoadTableCount++;
            GameEntry.DataTable.AddToAlreadyLoadTable(dataTableName);
            // Both handlers check both counters, because game and system tables finish
            // independently. The equality test fires the event on the handler call that completes
            // the last table.
            if (GameEntry.DataTable.CurrLoadTableCount == GameEntry.DataTable.TotalTableCount &&
                GameEntry.SysDataTable.CurrentLoadedTableCount == GameEntry.SysDataTable.TotalTableCount)
            {
                GameEntry.Event.SendImmediately(GameConstant.EventID.OnLoadDataTableComplete);
            }

            // Example: with 4 of 10 tables done, the target becomes 4 / 10 * 0.8 = 0.32.
            m_TargetProgress = ((float)GameEntry.DataTable.CurrLoadTableCount / GameEntry.DataTable.TotalTableCount) * 0.8f;
        }

        private void OnLoadOneSysDataTableComplete(int eventID, bool isImmediately, IUserData userData)
        {
            EventLoadDataTableUserData info = userData as EventLoadDataTableUserData;

            string dataTableName = string.Empty;

            if (info != null)
            {
                dataTableName = info.DataTableName;
            }

            Debug.Log(TAG + string.Format("事件ID:{0},IsImmediately:{1},表格 {2} 读取完毕!",
                eventID, isImmediately, dataTableName));
            GameEntry.SysDataTable.CurrentLoadedTableCount++;
            GameEntry.DataTable.AddToAlreadyLoadTable(dataTableName);
            if (GameEntry.DataTable.CurrLoadTableCount == GameEntry.DataTable.TotalTableCount &&
                GameEntry.SysDataTable.CurrentLoadedTableCount == GameEntry.SysDataTable.TotalTableCount)
            {
                GameEntry.Event.SendImmediately(GameConstant.EventID.OnLoadDataTableComplete);
            }
        }

        private void OnLoadDataTableComplete(int eventID, bool isImmediately, IUserData userData)
        {
            m_LoadDataTableStatus = 1;
        }

        public override void OnUpdate()
        {
            base.OnUpdate();

            if (m_LoadDataTableStatus == 1)
            {
                m_LoadDataTableStatus = 2;
                GameEntry.Lua.Init();
                LoadShader();
            }

            // The bar keeps advancing while the target is below 100. Once the target is 100, the
            // bar stops advancing only at or above 100. At 60 frames per second it gains about
            // 1.67 per frame, so a full bar takes about one second.
            if (m_CurrProgress < m_TargetProgress || m_TargetProgress < 100)
            {
                m_CurrProgress += Time.deltaTime * 100;

                var baseParams = GameEntry.Event.GetUserData<BaseParams>();

                baseParams.FloatParam1 = m_CurrProgress;

                GameEntry.Event.SendImmediately(GameConstant.EventID.RefreshLoadingImage, baseParams);
            }
            else if (m_CurrProgress >= 100)
            {
                // Clamps the value so the bar shows exactly 100 before the form is hidden and the
                // procedure switches to ChangeScene.
                m_CurrProgress = 100;

                var baseParams = GameEntry.Event.GetUserData<BaseParams>();

                baseParams.FloatParam1 = m_CurrProgress;

                GameEntry.Event.SendImmediately(GameConstant.EventID.RefreshLoadingImage, baseParams);
                GameEntry.Event.SendImmediately(GameConstant.EventID.HideLoginLoadViewProgressBar);
                GameEntry.Procedure.ChangeState(ProcedureState.ChangeScene);
                Resources.UnloadUnusedAssets();
            }
        }

        private void LoadShader()
        {
            // Once the bundle's dependencies are loaded, this loads all of its assets and then
            // initialises asset info, whose callback completes the preload.
            GameEntry.ResourceLoader.LoadAssetBundle("curshader", null, (bundle) =>
            {
                // 资源依赖加载完成
                bundle.LoadAllAssets();
                GameEntry.ResourceLoader.InitAssetInfo(new BaseAction(onInitAssetInfoComplete));
            });
        }

        private void onInitAssetInfoComplete()
        {
            m_TargetProgress = 100;
        }


        public override void OnLeave()
        {
            base.OnLeave();
            GameEntry.Event.RemoveListenner(GameConstant.EventID.OnLoadDataTableComplete, OnLoadDataTableComplete);
            GameEntry.Event.RemoveListenner(GameConstant.EventID.OnLoadOneSysDataTableComplete, OnLoadOneSysDataTableComplete);
            GameEntry.Event.RemoveListenner(GameConstant.EventID.OnLoadOneDataTableComplete, OnLoadOneDataTableComplete);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
