/*
 * Shows or hides a left and a right monster indicator. Both start hidden, and while the form is
 * open each indicator event sets the visibility of its side from the event's IsShow flag.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIMonsterIndicator : GF.UI.UIFormBase
    {
        GameObject left;
        GameObject right;
        
        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Framework.Manifest>();
            left = manifest.GetItem<GameObject>("left");
            right = manifest.GetItem<GameObject>("right");
            left.SetActive(false);
            right.SetActive(false);
        }

        private void OnShowMonsterIndicator(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            // Events without a ShowMonsterIndicatorEvent payload are ignored.
            var e = userData as ShowMonsterIndicatorEvent;
            if (e == null)
            {
                return;
            }

            // Any direction other than Left drives the right indicator.
            if (e.Direct == MonsterIndicatorDirect.Left)
            {
                left.SetActive(e.IsShow);
            }
            else
            {
                right.SetActive(e.IsShow);
            }
        }

        protected override void OnOpenForm(object userData)
        {
            // Events sent while the form is closed are not received, so the indicators keep their
            // last state.
            GameEntry.Event.AddListenner((int)(Constant.EventID.ShowMonsterIndicator), OnShowMonsterIndicator);
        }
        
        protected override void OnCloseForm()
        {
            GameEntry.Event.RemoveListenner((int)Constant.EventID.ShowMonsterIndicator, OnShowMonsterIndicator);
        }
    }
}
