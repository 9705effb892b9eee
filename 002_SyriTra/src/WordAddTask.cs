/*
 * A level-flow step that starts the task whose ID is LevelFlowData.EventId and stays Running until
 * a task-complete event carries that ID. OnLeave removes the listener and resets the fields that
 * OnEnter sets.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;

public class WordAddTask : ProcessBase
{


    private WordTaskEntity taskData;
    private int taskId;
    
    private bool isComplete=false;


    public override void OnEnter()
    {
        base.OnEnter();
        GameEntry.Event.AddListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        isComplete = false;
        // int.Parse throws when EventId is not a number.
        taskId =int.Parse(LevelFlowData.EventId);
        taskData=GameEntry.DataTable.WordTaskDB.GetEntity(taskId);
        // The listener is already in place, so a completion raised synchronously during this reset
        // is still seen.
        GameEntry.FlowTaskManage.ResetTaskData(taskId);
    }

    public override ProcessResult OnExecute(float deltaTime)
    {
        if (!isComplete)
        {
            return ProcessResult.Running;
        }

        return ProcessResult.Success;
    }


    private void OnTaskComplete(int eventID, bool isImmediately, IUserData userData)
    {
        if(!(userData is CommonEvent commonUserData)) return;
        if (commonUserData.IntValue == taskId)
        {
            isComplete = true;
            return;
        }

        // Any other task completing while this step is active throws, so tasks must complete in
        // flow order.
        throw new System.Exception(string.Format("完成了错误的任务,完成任务id{0}，当前任务id{1}", commonUserData.IntValue, taskId));
    }


    public override void OnLeave()
    {
        taskData = null;
        isComplete = false;
        taskId = -1;
        GameEntry.Event.RemoveListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        base.OnLeave();
    }

}
