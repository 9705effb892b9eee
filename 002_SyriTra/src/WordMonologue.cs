/*
 * A level-flow step that opens the monologue form with its LevelFlowData and stays Running until a
 * dialogue-finished event carries this flow entry's Id. A finished event for any other entry
 * throws, and OnLeave removes the listener and resets isOver.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using LitJson;
public class WordMonologue : ProcessBase
{


    public bool isOver = false;


    public override void OnEnter()
    {
        base.OnEnter();
        GameEntry.Event.AddListenner((int)GameEventEnum.LevelFlowFinishItsDialogue, OnWordPlayerMonologueComplete);
        isOver = false;
        // The form receives the whole flow entry, and its completion event must carry back that
        // entry's Id.
        GameEntry.UI.OpenUIForm(UIFormId.UIWordMonologue, LevelFlowData);
    }

    public override ProcessResult OnExecute(float deltaTime)
    {
        if (!isOver)
        {
            return ProcessResult.Running;
        }

        return ProcessResult.Success;
    }


    private void OnWordPlayerMonologueComplete(int eventID, bool isImmediately, IUserData userData)
    {
        if (!(userData is CommonEvent commonUserData)) return;
        if (commonUserData.IntValue == LevelFlowData.Id)
        {
            isOver = true;
            return;
        }
        throw new System.Exception($"独白错误，当前流程{LevelFlowData.Id} ,完成的流程{commonUserData.IntValue}");
    }


    public override void OnLeave()
    {
        isOver = false;
        GameEntry.Event.RemoveListenner((int)GameEventEnum.LevelFlowFinishItsDialogue, OnWordPlayerMonologueComplete);
        base.OnLeave();
    }





}
