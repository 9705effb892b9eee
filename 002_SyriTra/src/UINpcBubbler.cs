using DG.Tweening;
using Framework;
using GFScripts.WordGame;
using SyriTra;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Speech bubble placed at an NPC's screen position. Two dots and then a sprite panel fade in one
/// after another, looping until the form closes. StopTween is shared by open and close, so a reopen
/// never leaves an old sequence running.
/// </summary>
public class UINpcBubbler : GF.UI.UIFormBase
{
    private Image one, two, three;
    private CanvasGroup three_bg_canvas;
    private Sequence seq;

    protected override void OnInitFormData(object userData)
    {
        var mani = this.GetComponent<Manifest>();

        this.one = mani.GetItem<Image>("one");
        this.two = mani.GetItem<Image>("two");
        this.three = mani.GetItem<Image>("three");
        this.three_bg_canvas = mani.GetItem<CanvasGroup>("three_bg_canvas");

    }

    Color defaultColor = new Color(1f, 1f, 1f, 0f);
    void StopTween()
    {
        if (seq != null)
        {
            seq.Kill();
        }
        seq = null;
    }

    protected override void OnOpenForm(object userData)
    {
        NpcBubblerParam data = (NpcBubblerParam)userData;
        var uiCam = GameEntry.Context.GetContext<GameContext>().UICamera;
        var mainCam = GameEntry.Context.GetContext<GameContext>().MainCamera;
        // A world point goes through the main camera's viewport into the UI camera's world space,
        // so the bubble lines up on screen with the NPC.
        var pos = uiCam.ViewportToWorldPoint(mainCam.WorldToViewportPoint(data.Pos));

        StopTween();
        this.one.color = this.defaultColor;
        this.two.color = this.defaultColor;
        this.three_bg_canvas.alpha = 0;

        this.one.transform.position = pos;
        this.one.gameObject.SetActive(false);
        // The first dot stays hidden until the sprite loads, so nothing shows before the sequence
        // exists.
        GameEntry.ObjectPoolHelper.LoadAsset<Sprite>(data.SpritePath, (sprite) =>
        {
            this.three.sprite = sprite;

            seq = DOTween.Sequence();
            seq.Append(one.DOFade(1, 0.05f).SetEase(Ease.Linear));
            seq.AppendInterval(0.3f);
            seq.Append(two.DOFade(1, 0.05f).SetEase(Ease.Linear));
            seq.AppendInterval(0.3f);
            seq.Append(three_bg_canvas.DOFade(1, 0.05f).SetEase(Ease.Linear));
            seq.AppendInterval(0.8f);
            // One cycle lasts 1.55 s: three 0.05 s fades with waits of 0.3, 0.3 and 0.8 s. Loops
            // of -1 repeat it without end, and disabling auto-kill keeps the sequence alive until
            // StopTween kills it.
            seq.SetAutoKill(false);
            seq.SetLoops(-1);
            seq.Play();

            this.one.gameObject.SetActive(true);
        });
    }

    protected override void OnCloseForm()
    {
        StopTween();
    }
}
