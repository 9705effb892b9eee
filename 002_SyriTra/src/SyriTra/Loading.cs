/*
 * Drives a loading screen. Init shows the object and subscribes to the loading-image refresh
 * event. The event's handler reveals Target and sets the bar width and percent text from the
 * event's first float, clamped to 100. Disabling the object removes the listener, so Init must run
 * again for each showing. Hide switches the object off at once, or after the given delay.
 */
using UnityEngine;
using UnityEngine.UI;
using GF.UI;
using GF.Core.Event;
using GF.Common;

namespace SyriTra
{
    public class Loading : UIFormBase
    {
        public GameObject Target;
        public RectTransform Progress;
        public Text ProgressTxt;

        /// <summary>
        /// Each enable starts from a hidden Target and an empty bar, whatever the last load
        /// reached.
        /// </summary>
        private void OnEnable()
        {
            Target.gameObject.SetActive(false);
            var size = Progress.sizeDelta;
            size.x = 0;
            Progress.sizeDelta = size;
        }

        void onPreloadUpdate(int eventID, bool isImmediately, IUserData userData)
        {
            Target.gameObject.SetActive(true);
            BaseParams param = userData as BaseParams;

            float progress = Mathf.Min(100,param.FloatParam1);
            
            ProgressTxt.text = $"{Mathf.FloorToInt(progress)}%";
            
            var size = Progress.sizeDelta;
            // The full bar is 625 units wide, so a progress of 40 gives 625 × 40 / 100 = 250.
            size.x = 625*progress/100;
            Progress.sizeDelta = size;
        }

        private void OnDisable()
        {
            GameEntry.Event.RemoveListenner(GameConstant.EventID.RefreshLoadingImage, onPreloadUpdate);
        }

        public void Init()
        {
            gameObject.SetActive(true);
            GameEntry.Event.AddListenner(GameConstant.EventID.RefreshLoadingImage, onPreloadUpdate);
        }
        
        public void Hide(float time=-1)
        {
            if (time <= 0)
            {
                doHide();
                return;
            }
            Invoke("doHide",time);
        }

        private void doHide()
        {
            gameObject.SetActive(false);
        }
    }
}
