/*
 * Tracks the progress of one flow task loaded from the WordTaskDB table and reports when it is
 * done. ResetTaskData fills _currentTaskData, subscribes only the event handlers that match the
 * task type, and announces the task description. Each handler then compares event data with the
 * task's targets through ConditionCompare. Once IsComplete becomes true, CheckCurrentTaskIsEnd
 * calls TaskComplete, which unsubscribes the same handlers and, after a half-second timer, sends
 * the task id on TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT. Subscribing and unsubscribing both switch
 * on the stored TaskType, so the two must run while the same task is loaded.
 */
using System;
using UnityEngine;
using GF.Core.Behaviour;
using SyriTra;
using GF.Core.Event;

namespace GFScripts.WordGame
{

    public class FlowTaskManage : BaseBehaviour
    {

        /// <summary>
        /// State of the task being tracked; every handler and CurrentTaskdata read this one field,
        /// and ResetTaskData overwrites it for each new task.
        /// </summary>
        private FlowTaskData _currentTaskData;

        #region 任务事件添加/移除
        /// <summary>
        /// 添加或者移除事件
        /// </summary>
        /// <param name="isAdd"></param>
        private void AddOrRemoveTaskEvent(bool isAdd)
        {
            // Subscription depends on TaskType, so a task whose type matches no case gets no
            // listeners and nothing in this class will complete it; removal uses the type held at
            // call time, so it only undoes the subscriptions made for that same type.
            switch (_currentTaskData.TaskType)
            {
                case WordTaskType.UnFinishTile: //移动
                    if (isAdd) { GameEntry.Event.AddListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, ChangeTaskDataWithMove); }
                    else { GameEntry.Event.RemoveListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, ChangeTaskDataWithMove); }
                    break;
                case 2: //地图
                    if (isAdd) { GameEntry.Event.AddListenner((int)GameEventEnum.ChunkLoadSuccessfully, ChangeTaskDataWithMap); }
                    else { GameEntry.Event.RemoveListenner((int)GameEventEnum.ChunkLoadSuccessfully, ChangeTaskDataWithMap); }
                    break;
                // Types 3 and 5 share both listeners: the finished-dialogue event feeds a real
                // completion check, while the NPC click event only sets TempComplete.
                case 3: //对话NPC & 5.npc&道具
                case 5:
                    if (isAdd)
                    {
                        GameEntry.Event.AddListenner((int)GameEventEnum.NPCFinishItsDialogue, ChangeTaskDataWithNpc);
                        GameEntry.Event.AddListenner((int)GameResList.Event.EVENT_CLICK_NPC_ID, ChangeTaskDataWithTempNpc);
                    }
                    else
                    {
                        GameEntry.Event.RemoveListenner((int)GameEventEnum.NPCFinishItsDialogue, ChangeTaskDataWithNpc);
                        GameEntry.Event.RemoveListenner((int)GameResList.Event.EVENT_CLICK_NPC_ID, ChangeTaskDataWithTempNpc);
                    }
                    break;
                case 4: //道具
                    if (isAdd) { GameEntry.Event.AddListenner(EventId.UpDataBackPack, ChangeTaskDataWithItem); }
                    else { GameEntry.Event.RemoveListenner(EventId.UpDataBackPack, ChangeTaskDataWithItem); }
                    break;
            }
        }
       
        #endregion

        #region 初始化任务数据

        /// <summary>
        /// Copies one table row into the task state and resets both completion flags, so handlers
        /// that return early on IsComplete work again for the new task; Param1 is parsed as an
        /// "x|y" position and the other params are stored as they are.
        /// </summary>
        private void InitTaskData(int taskID)
        {
            var entity = GameEntry.DataTable.WordTaskDB.GetEntity(taskID);
            _currentTaskData.IsComplete = false;
            _currentTaskData.TempComplete = false;
            _currentTaskData.TaskID = entity.Id;
            _currentTaskData.TaskName = entity.Name;
            _currentTaskData.TaskDesc = entity.Desc;
            _currentTaskData.TaskAwardIds = entity.AwardId;
            _currentTaskData.TaskType = entity.TaskType;
            _currentTaskData.Compare = entity.Compare;
            _currentTaskData.PosParam = StringToVector2(entity.Param1);
            _currentTaskData.MapID = entity.Param2;
            _currentTaskData.DoorID = entity.Param3;
            _currentTaskData.NpcID = entity.Param4;
            _currentTaskData.ItemID = entity.Param5;
            _currentTaskData.ItemValue = entity.Param6;
        }
     

        #endregion

        #region 重置任务数据
        /// <summary>
        /// Order matters: the row must be loaded before AddOrRemoveTaskEvent reads TaskType,
        /// otherwise listeners for the previous task's type would be attached.
        /// </summary>
        public void ResetTaskData(int taskID)
        {
            InitTaskData(taskID);
            AddOrRemoveTaskEvent(true);
            GameEntry.UI.OpenUIForm(UIFormId.UIWordFlowTaskStart, _currentTaskData.TaskDesc);

            // Task 101 additionally opens the UIJoyTip form; no other id does so here.
            if (_currentTaskData.TaskID == 101)
            {
                GameEntry.UI.OpenUIForm(UIFormId.UIJoyTip);
            }

            //派发事件给 游戏逻辑
            var e = GameEntry.Event.GetUserData<CommonEvent>();
            e.StringValue = _currentTaskData.TaskDesc;
            GameEntry.Event.SendImmediately((int)GameEventName.TASK_DESC_CHANGE_EVENT, e);
        }
        #endregion

        #region 外部 检测道具任务是否触发
        /// <summary>
        /// 外部 检测道具任务是否触发
        /// </summary>
        public void CheckTask()
        {
            // Only type 4 is checked; the current stock is read directly instead of waiting for a
            // backpack event, so a task whose item target is already met can complete as soon as
            // this is called.
            if (_currentTaskData.TaskType == 4)
            {
                int currentCount = GameEntry.PropDataMgr.GetItemCountWithID(_currentTaskData.ItemID);
                _currentTaskData.IsComplete = ConditionCompare(_currentTaskData.Compare, _currentTaskData.ItemValue, currentCount);
                CheckCurrentTaskIsEnd();
            }
        }
        #endregion

        #region 事件更新任务数据&检测完成

        #region 切换地图 2.场景
        /// <summary>
        /// 通过切换地图改变任务状态
        /// 2.场景
        /// 1.拿到任务类型
        /// 2.按任务的比较方式检测地图和门，0是小于等于/1是等于/2是大于等于
        /// 3.任务类型，检完完成
        /// </summary>
        /// <param name="eventID"></param>
        /// <param name="isImmediately"></param>
        /// <param name="userData"></param>
        private void ChangeTaskDataWithMap(int eventID, bool isImmediately, IUserData userData)
        {
            // A completed task ignores further events, and the type test keeps this handler inert
            // if it is reached while a task of another type is loaded.
            if (_currentTaskData.IsComplete) return;
            if (_currentTaskData.TaskType != 2) { return; }

            CommonEvent e = userData as CommonEvent;

            // One Compare mode applies to both the map id (IntValue) and the door id (IntValue2);
            // with Compare 1, MapID 3 and DoorID 7, only an event carrying 3 and 7 completes the
            // task.
            var mapBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.MapID, e.IntValue);
            var doorBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.DoorID, e.IntValue2);

            //地图条件/门ID条件   ，，， 拿到true或者false
            _currentTaskData.IsComplete = (mapBool && doorBool);
            CheckCurrentTaskIsEnd();
        }
        #endregion

        #region 方向/坐标/地图 1.移动

        /// <summary>
        /// 如果是移动任务，（玩家移动） 移动地点
        /// 1.拿到任务类型
        /// 2. 读拿任务类型 表格里的检钟完成条件
        /// 
        /// </summary>
        private void ChangeTaskDataWithMove(int eventID, bool isImmediately, IUserData userData) {
            if (_currentTaskData.IsComplete) return ;

            if (_currentTaskData.TaskType != WordTaskType.UnFinishTile) { return; }

            PlayerMoveEvent e = userData as PlayerMoveEvent;

            //x / y /  地图 变化
            var posXBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.PosParam.x, e.Pos.x);
            var posYBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.PosParam.y, e.Pos.y);
            var mapBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.MapID, e.MapId);

            _currentTaskData.IsComplete = posXBool && posYBool && mapBool;
            CheckCurrentTaskIsEnd();
        }
       
        #endregion

        #region 是NPC对话ID / 临时NPC对话  3.和某个NPC对话（换剧情）
        /// <summary>
        /// The finished-dialogue event and the NPC click event both carry the NPC id in IntValue
        /// and differ only in the isTemp flag passed on.
        /// </summary>
        private void ChangeTaskDataWithNpc(int eventID, bool isImmediately, IUserData userData) {
            CommonEvent e = userData as CommonEvent;
            ChangeTaskDataWithNpc(false, e);
        }
        private void ChangeTaskDataWithTempNpc(int eventID, bool isImmediately, IUserData userData) {
            CommonEvent e = userData as CommonEvent;
            ChangeTaskDataWithNpc(true, e);
        }
        /// <summary>
        /// 如果是对话任务
        /// 1.拿到对话的Npc是否满足
        /// 2.取任务的NPC ID， 和 传进来的NPC ID进行比较
        /// </summary>
        /// <param name="isTemp"></param>
        /// <param name="userData"></param>
        private void ChangeTaskDataWithNpc(bool isTemp, CommonEvent userData)
        {
            if (_currentTaskData.IsComplete) { return; }
            if (_currentTaskData.TaskType == 3)
            {
                //任务的NPC ID= userData.IntValue 
                bool npcBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.NpcID, userData.IntValue);
                ChangeNPCIsTempComplete(isTemp, npcBool);
            }
            else if (_currentTaskData.TaskType == 5)
            {
                int currentCount = GameEntry.PropDataMgr.GetItemCountWithID(_currentTaskData.ItemID);
                // For type 5 the NPC must match exactly (mode 1), and the table's Compare applies
                // only to the item count, read from the stock at the moment of the event; with
                // Compare 2 and ItemValue 3, at least 3 items must be held.
                var npcBool = ConditionCompare(1, _currentTaskData.NpcID, userData.IntValue);
                var itemBool = ConditionCompare(_currentTaskData.Compare, _currentTaskData.ItemValue, currentCount);
                ChangeNPCIsTempComplete(isTemp, (npcBool && itemBool));
            }
            else
            {
                return;
            }
            //临时对话，则不进行完成检测
            if (!isTemp) { CheckCurrentTaskIsEnd(); }
        }

        /// <summary>
        /// A temporary result goes only to TempComplete, which nothing in this class reads and
        /// which never triggers completion; a real dialogue result overwrites IsComplete, so a
        /// failed match also sets it back to false.
        /// </summary>
        private void ChangeNPCIsTempComplete(bool isTemp, bool isComplete)
        {
            if (isTemp)
            {
                _currentTaskData.TempComplete = isComplete;
            }
            else
            {
                _currentTaskData.IsComplete = isComplete;
            }
        }
        #endregion

        #region 道具改变 4.道具任务
        private void ChangeTaskDataWithItem(int eventID, bool isImmediately, IUserData userData)
        {
            if (_currentTaskData.IsComplete) { return; }
            if (_currentTaskData.TaskType != 4) { return; }
            PropItemEvent e = userData as PropItemEvent;
            // Backpack updates for other items are ignored; the count compared is the one carried
            // by the event, not a fresh read of the stock.
            if (e.ItemId == _currentTaskData.ItemID)
            {
                _currentTaskData.IsComplete = ConditionCompare(_currentTaskData.Compare, _currentTaskData.ItemValue, e.ItemCount);
                CheckCurrentTaskIsEnd();
            }
        }

        #endregion

        #region 比较方式
        /// <summary>
        /// 条件完成检测
        /// </summary>
        /// <param name="compare">比较方式</param>
        /// <param name="targetCondition">任务目标数据</param>
        /// <param name="currentCondition">当前进度数据</param>
        /// <returns></returns>
        private bool ConditionCompare(int compare, int targetCondition, int currentCondition)
        {
            // Any mode other than 0, 1 or 2 leaves the result false, so such a task never
            // completes. Example: mode 0 with target 5 passes for current values 3 or 5 and fails
            // for 6.
            bool isComplete = false;
            //比较方式								  
            //0代表小于等于即可,1代表必须相等,2代表大于等于即可
            switch (compare)
            {
                case 0:
                    if (currentCondition <= targetCondition) { isComplete = true; }
                    break;
                case 1:
                    if (currentCondition == targetCondition) { isComplete = true; }
                    break;
                case 2:
                    if (currentCondition >= targetCondition) { isComplete = true; }
                    break;
                default:
                    break;
            }
           return  isComplete;
        }
        #endregion

        #endregion

    

        public FlowTaskData CurrentTaskdata { get { return _currentTaskData; } }

        /// <summary>
        /// 检测是否任务完成
        /// </summary>
        private void CheckCurrentTaskIsEnd()
        {
            // A false result leaves the listeners in place, so later events can evaluate the task
            // again.
            if (_currentTaskData.IsComplete)
            {
                //当前任务完成，关闭所有事件监听
                TaskComplete();
            }
        }

        /// <summary>
        /// Parses an "x|y" string such as "3|5" into (3,5); a null or empty string gives (0,0), and
        /// any parts after the second are ignored.
        /// </summary>
        private Vector2Int StringToVector2(string str)
        {
            if (string.IsNullOrEmpty(str)) { return Vector2Int.zero; }
            string[] posXYArray = str.Split(new char[] { '|' });
            int x = int.Parse(posXYArray[0]);
            int y = int.Parse(posXYArray[1]);
            return new Vector2Int(x, y);
        }

        #region 任务完成
        /// <summary>
        /// 任务完成
        /// 1.关闭事件回调
        /// 2.NPC道具任务完成刷新主界面NPC
        /// 3.发送完成的指引
        /// </summary>
        private void TaskComplete()
        {
            // Listeners come off first, using the still-loaded TaskType, so no further events
            // reach this task.
            AddOrRemoveTaskEvent(false);
            GameEntry.AudioMgr.TaskRecOrComSound();
            GameEntry.UI.OpenUIForm(UIFormId.UIWordFlowTaskEnd);
            // Only NPC-and-item tasks (type 5) ask the main panel to refresh its NPCs.
            if (_currentTaskData.TaskType == 5)
            {
                GameEntry.Event.SendImmediately((int)GameEventName.REFRESH_MAINPANEL_NPC_EVENT, null);
            }

            //发送事件给UI跟随，设置指引NPC
            
            GameEntry.Timer.scheduleOnce(0.5f, (f) =>
            {
                // The lambda reads _currentTaskData when the timer fires 0.5 seconds later, so the
                // id sent belongs to whichever task is loaded at that time; FlowManage listens for
                // this event to advance its flow.
                var e = GameEntry.Event.GetUserData<CommonEvent>();
                e.IntValue = _currentTaskData.TaskID;
                GameEntry.Event.SendImmediately((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, e);
            });

        }
        #endregion

    }

}
