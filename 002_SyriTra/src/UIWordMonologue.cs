/*
 * Plays a level-flow dialogue group in the same way as the NPC dialogue form. Lines are queued
 * from the group named by the flow entry's EventId and typed over one second each with a looping
 * sound, and player movement is frozen while they run. Next advances or ends, and the skip buttons
 * end at once. Ending sends LevelFlowFinishItsDialogue with the flow entry id, restores movement
 * and closes. Setup failures close directly instead.
 */
using System.Collections.Generic;
using DG.Tweening;
using GF.Core.Event;
using GF.UI;
using GF.Unity;
using SyriTra;
using UnityEngine;
using UnityEngine.UI;

public class UIWordMonologue : UIFormBase
{
    private enum DialoguePos
    {
        left = 1,
        right = 2
    }

    /// <summary>
    /// Ids still to show. The current line's id has already been taken into currentId.
    /// </summary>
    public Queue<int> dialogueQuene = new Queue<int>();
    GameObject img_name_left;
    GameObject img_name_right;
    Text txt_name_left;
    Text txt_name_right;
    Text txt_content;
    Button btn_next, btn_jump, btn_jump2;
    WordLevelFlowEntity levelFlowData;
    int currentId;
    Tweener typingTweener;
    private string soundPath = "";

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
        currentId = 0;
        levelFlowData = userData as WordLevelFlowEntity;

        soundPath = GameEntry.DataTable.WordSoundDB.GetEntity(10).Value;
        // Early exits call Close rather than Over, so no finish event is sent and PlayerCanMove is
        // left untouched; movement is frozen only further down.
        if (levelFlowData == null)
        {
            Close();
            return;
        }

        if (GameEntry.ChunkList.CurrentChunk == null)
        {
            Close();
            return;
        }

        string id = levelFlowData.EventId;


        // int.Parse throws on a null, empty or non-numeric EventId.
        WordDialogueGroupEntity dialogGroup = GameEntry.DataTable.WordDialogueGroupDB.GetEntity(int.Parse(id));
        if (dialogGroup == null)
        {
            Close();
            return;
        }

        dialogueQuene.Clear();
        foreach (var tempId in dialogGroup.DialogueIds.SplitString2IntList('|'))
        {
            dialogueQuene.Enqueue(tempId);
        }

        if (dialogueQuene.Count <= 0)
        {
            Close();
            return;
        }

        GameEntry.Fight.Player.PlayerCanMove = false;
        currentId = dialogueQuene.Dequeue();
        ShowDialogueInfo();
    }


    void ShowDialogueInfo()
    {
        var dialogueInfo = GameEntry.DataTable.WordDialogueDB.GetEntity(currentId);
        // Position 1 shows only the left name plate, 2 only the right, and any other value hides
        // both.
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

        StopAudio();
        StartAudio();
        txt_content.text = "";
        KillTweener();
        // DOText types the content into the emptied text over one second. onComplete stops the
        // looping sound; a kill before completion leaves that to the next StopAudio call.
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
        var args = GameEntry.Event.GetUserData<CommonEvent>();
        args.IntValue = levelFlowData.Id;
        GameEntry.Event.SendImmediately((int) GameEventEnum.LevelFlowFinishItsDialogue, args);
        GameEntry.Fight.Player.PlayerCanMove = true;
        Close();
    }

    protected override void OnCloseForm()
    {
    }
}
