/*
 * Prompt form with two buttons. Cancel closes it. The ad button asks the SDK manager to show the
 * first ready rewarded video, then closes the form.
 */
using Framework;
using GFScripts.WordGame;
using UnityEngine;
using UnityEngine.UI;

public class UIAdTip : GF.UI.UIFormBase
{
    private Button cancelBtn, adBtn;

    protected override void OnInitFormData(object userData)
    {
        var manifest = this.transform.GetComponent<Manifest>();

        cancelBtn = manifest.GetItem<Button>("CancelBtn");
        adBtn = manifest.GetItem<Button>("AdBtn");

        cancelBtn.onClick.AddListener(Close);
        adBtn.onClick.AddListener(LoadAd);
    }

    protected override void OnOpenForm(object userData)
    {
        // Lifted by 10 on every open so it draws above the form beneath; OnCloseForm lowers it
        // again.
        this.transform.GetComponent<Canvas>().sortingOrder += 10;
    }

    protected override void OnCloseForm()
    {
        base.OnCloseForm();
        this.transform.GetComponent<Canvas>().sortingOrder -= 10;
    }

    private void LoadAd()
    {
        Debug.Log("观看广告");
        // With no ready video the name is null, ShowVideoAd returns -1 and nothing plays, but the
        // form still closes.
        SyriTra.GameEntry.Sdk.ShowVideoAd(SyriTra.GameEntry.Sdk.GetVideoAdReadyName());
        Close();
    }
}
