/*
 * Shows a pooled destination marker at the target tile of the current UnFinishTile task, but only
 * while the given map is the task's map and the task is not complete. Init and Release add and
 * remove the two task listeners. A task change sets TargetMapId and DestPos, then calls CheckShow.
 * A matching completion hides the marker and sets TargetMapId to -1.
 */
using Data.PB;
using GFScripts.WordGame;
using SyriTra;
using UnityEngine;

public class TaskRefreshController
{
    public GameObject DestPointObj { get; private set; }

    public int TargetMapId { get; private set; }

    Vector3 DestPos { get; set; }

    public void Init()
    {
        GameEntry.Event.AddListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        GameEntry.Event.AddListenner((int)GameEventName.TASK_DESC_CHANGE_EVENT, OnTaskStart);
    }

    public void Release()
    {
        // Undoes Init: clears the target, returns the marker to the pool and drops both listeners.
        TargetMapId = -1;
        if (DestPointObj != null)
        {
            GameEntry.GameObjectPool.DeSpawn(GF.Core.PoolGrade.Grade3, DestPointObj.transform);
        }
        DestPointObj = null;

        GameEntry.Event.RemoveListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        GameEntry.Event.RemoveListenner((int)GameEventName.TASK_DESC_CHANGE_EVENT, OnTaskStart);
    }

    private void OnTaskStart(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        CommonEvent commonEvent = userData as CommonEvent;
        if (commonEvent == null)
        {
            return;
        }

        // Tasks of other types return here and leave the previous target and marker as they were.
        FlowTaskData taskData = GameEntry.FlowTaskManage.CurrentTaskdata;
        if (taskData.TaskType != WordTaskType.UnFinishTile)
        {
            return;
        }

        var chunk = GameEntry.ChunkList.CurrentChunk;
        TargetMapId = taskData.MapID;
        DestPos = chunk.GetPos(taskData.PosParam.y, taskData.PosParam.x);
        // Checking against the current chunk's map makes the marker appear at once when the player
        // already stands on the target map.
        CheckShow(chunk.MapData.Id);
    }

    public void CheckShow(int mapId)
    {
        if (TargetMapId != mapId)
        {
            Hide();
            return;
        }

        FlowTaskData taskData = GameEntry.FlowTaskManage.CurrentTaskdata;
        if (taskData.IsComplete || taskData.TaskType != WordTaskType.UnFinishTile)
        {
            Hide();
            return;
        }

        if (DestPointObj == null)
        {
            // The marker loads from the pool asynchronously and is deactivated on arrival, because
            // Show skips an object that is already active.
            GameEntry.ObjectPoolHelper.LoadAssetTrans(GF.Core.PoolGrade.Grade3, "Prefab/Effect/Word/dest_point", (Transform transform) =>
            {
                DestPointObj = transform.gameObject;
                DestPointObj.SetActive(false);

                Show();
            });
        }
        else
        {
            Show();
        }
    }


    private void Show()
    {
        if (DestPointObj == null)
        {
            return;
        }
        // A marker that is already visible is not moved to a new DestPos.
        if (DestPointObj.activeInHierarchy)
        {
            return;
        }

        DestPointObj.transform.position = DestPos;
        DestPointObj.SetActive(true);
    }

    private void Hide()
    {
        if (DestPointObj != null)
        {
            if (DestPointObj.activeInHierarchy)
            {
                DestPointObj.SetActive(false);
            }
        }
    }


    private void OnTaskComplete(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        CommonEvent commonEvent = userData as CommonEvent;
        if (commonEvent == null)
        {
            return;
        }
        WordTaskEntity entity = GameEntry.DataTable.WordTaskDB.GetEntity(commonEvent.IntValue);
        if (entity.TaskType != WordTaskType.UnFinishTile)
        {
            return;
        }
        // Completion is matched by comparing the task's Param2 with TargetMapId. Setting it to -1
        // afterwards makes later CheckShow calls hide the marker.
        if (entity.Param2 != this.TargetMapId)
        {
            return;
        }
        this.Hide();
        this.TargetMapId = -1;
    }
}
