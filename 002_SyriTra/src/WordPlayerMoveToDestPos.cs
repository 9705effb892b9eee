/*
 * A level-flow step that waits until a player-move-complete event reports arrival at the cell
 * given in LevelFlowData.Param1. It starts no movement itself, and events for other positions are
 * ignored rather than treated as errors.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;

public class WordPlayerMoveToDestPos : ProcessBase
{


    private Vector2Int pos;
    
    bool isArrive;

    public override void OnEnter()
    {
        base.OnEnter();
        GameEntry.Event.AddListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
        isArrive = false;
        // Param1 is "x|y"; for example, "3|7" targets (3,7). Fewer than two numbers throws.
        var posList= FightCoreHelpers.SplitString2IntList(LevelFlowData.Param1, '|');
        pos=new Vector2Int(posList[0],posList[1]);
    }

    public override ProcessResult OnExecute(float deltaTime)
    {
        if (!isArrive)
        {
            return ProcessResult.Running;
        }

        return ProcessResult.Success;
    }

   

    public override void OnLeave()
    {
        GameEntry.Event.RemoveListenner((int)GameResList.Event.PLAYER_MOVE_COMPLETE, OnPlayerMoveComplete);
        // isArrive is left as is here because OnEnter clears it before the next use.
        pos = Vector2Int.zero;
        base.OnLeave();
    }

    private void OnPlayerMoveComplete(int eventID, bool isImmediately, IUserData userData)
    {
        if (!(userData is PlayerMoveEvent eventData)) return;
        if (eventData.Pos == pos)
        {
            isArrive = true;
        }
    }

}
