/*
 * Runs a level as an ordered list of flow steps taken from the level's LevelFlowId field.
 * ResetFlow builds the step array and starts step 0. A timeline step (type 1) advances when the
 * cartoon-done event arrives. A task step (type 2) hands its id to FlowTaskManage and advances
 * when that manager's completion event arrives. Both listeners are added once in OnInitialize, and
 * each acts only if the current step has the matching type.
 */
using SyriTra;
using GF.Core.Behaviour;
using GF.Core.Event;

namespace GFScripts.WordGame.LevelFlow
{
    /// <summary>
    /// 总流程管理
    /// 
    /// 关卡配置_流程 FlowAndPass_Flow
    /// 
    /// 关卡配置_流程类型
    ///  0.黑屏
    ///  1.剧情/动画
    ///  2.任务
    ///  3.弹窗
    /// 
    /// 关卡配置_流程参数
    /// 
    /// </summary>
    ///
    public class FlowManage :BaseBehaviour
    {
        /// <summary>
        /// 当前关卡配置
        /// </summary>
        WordLevelEntity _currentLevelCfg;
        /// <summary>
        /// Steps in level order; _currentFlowIndex points into this array and _currentFlowData
        /// holds a copy of the entry being run.
        /// </summary>
        LevelFlowData[] _flowsData;
        int _currentFlowIndex;
        LevelFlowData _currentFlowData;
        public override void OnInitialize()
        {
            base.OnInitialize();
            AddFlowEvent();
        }

        private void AddFlowEvent()
        {
            GameEntry.Event.AddListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, FlowTaskComp);
            GameEntry.Event.AddListenner((int)Constant.EventID.WordCartoonPlayDone, TimeLineComp);
        }

        private void InitFlowData(int levelId)
        {
            _currentFlowIndex = 0;
            _currentLevelCfg = GameEntry.DataTable.WordLevelDB.GetEntity(levelId);

            // A LevelFlowId such as "12|13|20" yields three steps; an entry that fails to parse
            // leaves flowId at 0, and that id is still looked up.
            string[] flowArray = _currentLevelCfg.LevelFlowId.Split(new char[] { '|' });
            int count = flowArray.Length;
            _flowsData = new LevelFlowData[count];
            for (int i = 0; i < count; i++)
            {
                int.TryParse(flowArray[i], out int flowId);
                _flowsData[i] = CreateStructData(flowId);
            }
        }

        public void ResetFlow(int levelId)
        {
            InitFlowData(levelId);
            StartLevelFlow(_currentFlowIndex);
        }

        private void StartLevelFlow(int flowIndex)
        {
            _currentFlowData = _flowsData[flowIndex];
            switch (_currentFlowData.FlowType)
            {
                // Types 0 and 3 start nothing, and neither handler below advances them, so such a
                // step moves on only through a call to the public NextLevelFlow.
                case 0: break;
                case 1: GameEntry.Timeline.Play(_currentFlowData.FlowID); break;
                case 2: GameEntry.FlowTaskManage.ResetTaskData(_currentFlowData.FlowID); break;
                case 3: break;
                default: UnityEngine.Debug.Log("流程类型不存在"); break;
            }
        }

        public void NextLevelFlow()
        {
            _currentFlowIndex++;
            // Past the last step, the index stays at _flowsData.Length and EndLevelFlow is called
            // instead of starting a step.
            if (_currentFlowIndex < _flowsData.Length)
            {
                StartLevelFlow(_currentFlowIndex);
            }
            else
            {
                EndLevelFlow();
            }
        }

        private void TimeLineComp(int eventID, bool isImmediately, IUserData userData)
        {
            //当前流程，是剧情 ，切下一个流程
            if (_currentFlowData.FlowType == 1)
            {
                NextLevelFlow();
            }
        }

        /// <summary>
        /// Fires for every task completion event; the type check ignores it unless a task step is
        /// the one running.
        /// </summary>
        private void FlowTaskComp(int eventID, bool isImmediately, IUserData userData)
        {
            if (_currentFlowData.FlowType == 2)
            {
                NextLevelFlow();
            }
        }

        public void EndLevelFlow()
        {
        }

        private LevelFlowData CreateStructData(int flowId)
        {
            var cfg = GameEntry.DataTable.WordLevelFlowDB.GetEntity(flowId);

            // This is a local copy; the _currentFlowData field is left unchanged. Every member is
            // assigned before return.
            LevelFlowData flowData;
            flowData.FlowID = cfg.Id;
            flowData.FlowType = cfg.EventType;
            flowData.FlowParam = cfg.Param1;
            return flowData;
        }



    }

}
