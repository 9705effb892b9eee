/*
 * Start screen whose button plays the click sound, closes this form and opens the main word form.
 * SdkManager reopens it on logout and closes it when an id arrives.
 */
using DG.Tweening;
using Framework;
using GFScripts.WordGame;
using SyriTra;
using UnityEngine;
using UnityEngine.UI;

public class UILoading : GF.UI.UIFormBase
{
    private Button startBtn;
    protected override void OnInitFormData(object userData)
    {
        var mani = this.GetComponent<Manifest>();

        this.startBtn = mani.GetItem<Button>("startBtn");

        this.startBtn.onClick.AddListener(() =>
        {
            GameEntry.AudioMgr.BtnClickSound();
            GameEntry.UI.CloseUIForm(UIFormId.UILoading); 
            GameEntry.UI.OpenUIForm(UIFormId.UIWordMain); 

        });
    }

    protected override void OnOpenForm(object userData)
    { 
    }

    protected override void OnCloseForm()
    {

    }


}
