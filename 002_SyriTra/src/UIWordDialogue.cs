/*
 * Shows an NPC's dialogue as a queue of lines, each typed into the content text over one second
 * while a looping sound plays until typing ends. On open it picks a dialogue group from the NPC's
 * before-task or after-task list at the current task's index, or its aside dialogue when the task
 * is not one of the NPC's. It then fills the queue and freezes player movement. Next advances the
 * queue and ends on empty; either skip button ends at once. Over stops the sound, sends
 * NPCFinishItsDialogue with the NPC template id, restores movement and closes the form.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using GF.Core.Event;
using GF.Threads.Tasks;
using GF.UI;
using GF.Unity;
using SyriTra;
using UnityEngine;
using UnityEngine.UI;

public class UIWordDialogue : UIFormBase
{
    private enum DialoguePos
    {
        left = 1,
        right = 2
    }

    /// <summary>
    /// Ids still to show, in play order. The line on screen has already been dequeued into
    /// currentId.
    /// </summary>
    public Queue<int> dialogueQuene = new Queue<int>();
    GameObject img_name_left;
    GameObject img_name_right;
    Text txt_name_left;
    Text txt_name_right;
    Text txt_content;
    Button btn_next, btn_jump, btn_jump2;
    Npc myNpc;
    int currentId;
    Tweener typingTweener;
    /// <summary>
    /// Path of the looping typing sound, read from sound table row 10 on each open.
    /// </summary>
    String soundPath = "";

    protected override void OnInitFormData(object userData)
    {
        Framework.Manifest mf = GetComponent<Framework.Manifest>();
        img_name_left = mf.GetItem<GameObject>("img_name_left");
        img_name_right = mf.GetItem<GameObject>("img_name_right");
        txt_name_left = mf.GetItem<Text>("txt_name_left");
        txt_name_right = mf.GetItem<Text>("txt_name_right");
        txt_content = mf.GetItem<Text>("txt_content");
        btn_next = mf.GetItem<Button>("btn_next");
        btn_jump = mf.GetItem<Button>("btn_jump");
        btn_jump2 = mf.GetItem<Button>("btn_jump2");

        btn_jump.onClick.AddListener(() =>
        {
            GameEntry.AudioMgr.GeneralUICloseSound();
            Over();
        });
        btn_jump2.onClick.AddListener(() =>
        {
            GameEntry.AudioMgr.GeneralUICloseSound();
            Over();
        });

        btn_next.onClick.AddListener(() =>
        {
            GameEntry.AudioMgr.BtnClickSound();
            // With nothing left to dequeue, this click finishes the dialogue, so the last line
            // needs one more click to close.
            if (dialogueQuene.Count <= 0)
            {
                Over();
                return;
            }

            currentId = dialogueQuene.Dequeue();
            ShowDialogueInfo();
        });
    }

    void KillTweener()
    {
        if (typingTweener != null)
            typingTweener.Kill();
        typingTweener = null;
    }

    protected override void OnOpenForm(object userData)
    {
        // Stops a typing tween left from a previous open before any early exit.
        KillTweener();
        soundPath = GameEntry.DataTable.WordSoundDB.GetEntity(10).Value;
        currentId = 0;
        myNpc = userData as Npc;
        // Every early exit goes through Over, which re-enables player movement. The finish event
        // is sent only when myNpc is set.
        if (myNpc == null)
        {
            Over();
            return;
        }

        if (GameEntry.ChunkList.CurrentChunk == null)
        {
            Over();
            return;
        }

        string id = "";
        var taskData = GameEntry.FlowTaskManage.CurrentTaskdata;
        var index = myNpc.TaskIds.IndexOf(taskData.TaskID);

        // index is the current task's position in the NPC's TaskIds, and the same index selects
        // the entry in the after or before list. A value of -1 selects the aside group. For
        // example, TaskIds [7, 9] with task 9 not yet temp-complete gives
        // TaskBeforeDialogueIds[1].
        if (taskData.TempComplete && index >= 0)
        {
            id = myNpc.TaskAfterDialogueIds[index];
        }
        else if (!taskData.TempComplete && index >= 0)
        {
            id = myNpc.TaskBeforeDialogueIds[index];
        }
        else
        {
            id = myNpc.MyTemplate.TaskAsideDialogues;
        }

        if (string.IsNullOrEmpty(id))
        {
            Over();
            return;
        }

        // int.Parse throws on a non-numeric id; only null or empty ids are screened above.
        WordDialogueGroupEntity dialogGroup = GameEntry.DataTable.WordDialogueGroupDB.GetEntity(int.Parse(id));
        if (dialogGroup == null)
        {
            Over();
            return;
        }

        dialogueQuene.Clear();
        foreach (var tempId in dialogGroup.DialogueIds.SplitString2IntList('|'))
        {
            dialogueQuene.Enqueue(tempId);
        }

        if (dialogueQuene.Count <= 0)
        {
            Over();
            return;
        }

        GameEntry.Fight.Player.PlayerCanMove = false;
        currentId = dialogueQuene.Dequeue();
        ShowDialogueInfo();
    }


    void ShowDialogueInfo()
    {
        var dialogueInfo = GameEntry.DataTable.WordDialogueDB.GetEntity(currentId);
        if (dialogueInfo.Position == (int) DialoguePos.left)
        {
            img_name_left.SetActive(true);
            img_name_right.SetActive(false);
            txt_name_left.text = dialogueInfo.Name;
        }
        else if (dialogueInfo.Position == (int) DialoguePos.right)
        {
            img_name_left.SetActive(false);
            img_name_right.SetActive(true);
            txt_name_right.text = dialogueInfo.Name;
        }
        else
        {
            img_name_left.SetActive(false);
            img_name_right.SetActive(false);
        }

        // The sound is restarted for each line and stopped by the tween's onComplete once the text
        // is fully typed. A click mid-typing kills the tween, and the next line restarts the
        // sound.
        StopAudio();
        StartAudio();
        txt_content.text = "";
        KillTweener();
        typingTweener = txt_content.DOText(dialogueInfo.Content, 1f);
        typingTweener.onComplete = () => { StopAudio(); };
    }

    void StopAudio()
    {
        GameEntry.AudioMgr.StopMultipleSound(soundPath);
    }

    void StartAudio()
    {
        GameEntry.AudioMgr.PlayMultipleSound(soundPath, true);
    }

    void Over()
    {
        StopAudio();
        if (myNpc != null)
        {
            var args = GameEntry.Event.GetUserData<CommonEvent>();
            args.IntValue = myNpc.MyTemplate.Id;
            GameEntry.Event.SendImmediately((int) GameEventEnum.NPCFinishItsDialogue, args);
        }
        GameEntry.Fight.Player.PlayerCanMove = true;
        // The NPC bubble form is closed only when the dialogue was opened for an NPC.
        if (myNpc != null)
        {
            GameEntry.UI.CloseUIForm(UIFormId.UINpcBubbler);
        }

        Close();
    }

    protected override void OnCloseForm()
    {
    }
}
