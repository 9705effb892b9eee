/*
 * Shows a head-shot combo counter. Each head-shot event makes the top group fully visible, plays
 * its animation and shows "x" with the count; after one second, Update fades the group out. A hit
 * more than five seconds after the last one starts the count again at one. An event whose
 * BoolParam1 is false resets the count without showing anything. Opening the form hides the group
 * and subscribes, and closing unsubscribes.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace SyriTra
{
    public class UIHeadShotComboEffect : GF.UI.UIFormBase
    {
        CanvasGroup canvas_group_top;
        GameObject img_gold;
        // 爆头连击数
        Text txt_num;
        // 连击动画
        Animation anim;

        DOTweenAnimation img_flash_tween;

        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Framework.Manifest>();
            canvas_group_top = manifest.GetItem<CanvasGroup>("canvas_group_top");
            img_gold = manifest.GetItem<GameObject>("img_gold");
            txt_num = manifest.GetItem<Text>("txt_num");
            anim = manifest.GetItem<Animation>("anim");
            img_flash_tween = manifest.GetItem<DOTweenAnimation>("img_flash_tween");
        }

        protected override void OnOpenForm(object userData)
        {
            GameEntry.Event.AddListenner((int)(Constant.EventID.FightOnHeadShot), OnHeadShot);
            canvas_group_top.alpha = 0;

            // -1 keeps Update's countdown idle until the first head shot arrives.
            stateTime = -1;
            startFadeOut = false;
        }

        //上次爆头时间
        private float lastHeadShotTime = 0;
        //连击间隔
        private const float INTERVAL = 5f;
        //连击数
        private float headShotNum = 0;

        //是否开始淡出
        private bool startFadeOut = false;

        //状态时间
        private float stateTime = 0f;
        //状态时间 1秒停留去做动作
        private const float STATE_TIME = 1f;

        private void OnHeadShot(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            GF.Common.BaseParams param = userData as GF.Common.BaseParams;
            if (!param.BoolParam1)
            {
                headShotNum = 0;
                return;
            }
            
            int levelId = GameEntry.Context.GetContext<FightContext>().LevelId;
            // In level 2 alone, the flash tween is also shown and restarted.
            if (levelId == 2)
            {
                if (!this.img_flash_tween.gameObject.activeInHierarchy)
                {
                    this.img_flash_tween.gameObject.SetActive(true);
                }

                this.img_flash_tween.DORestart();
            }
            
            
            
            // Hits at 10 s and 14 s show x1 then x2; a third hit at 20 s comes 6 s later, so it
            // shows x1 again.
            if ((Time.time - lastHeadShotTime) > INTERVAL)
            {
                //超过连击间隔
                headShotNum = 0;
            }

            lastHeadShotTime = Time.time;
            headShotNum++;
            
            // The gold image is hidden for a single hit and shown from the second hit of a combo
            // on.
            if (headShotNum == 1)
            {
                img_gold.gameObject.SetActive(false);
            }
            else
            {
                img_gold.gameObject.SetActive(true);
            }

            canvas_group_top.alpha = 1;
            
            anim.Play(anim.clip.name);
            txt_num.text = string.Format("x{0}", headShotNum);
            
            startFadeOut = false;
            stateTime = STATE_TIME;
        }

        protected override void OnCloseForm()
        {
            GameEntry.Event.RemoveListenner((int)(Constant.EventID.FightOnHeadShot), OnHeadShot);
        }

        private void Update()
        {
            if (stateTime >= 0 && !startFadeOut)
            {
                stateTime -= Time.deltaTime;
                if (stateTime <= 0)
                {
                    startFadeOut = true;
                }
            }

            //1秒停留动作后
            if (startFadeOut)
            {
                // Lerping by deltaTime × 10 removes about a sixth of the remaining alpha per frame
                // at 60 fps, so alpha eases toward zero without reaching it exactly.
                canvas_group_top.alpha = Mathf.Lerp(canvas_group_top.alpha, 0, Time.deltaTime * 10);
            }
        }
    }
}
