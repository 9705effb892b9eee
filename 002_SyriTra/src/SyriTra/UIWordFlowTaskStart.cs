/*
 * Shows the task description passed as the form's userData and stops the player from moving while
 * the form is open. The close button closes the form. Closing checks the flow task again and lets
 * the player move.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordFlowTaskStart : GF.UI.UIFormBase
    {
        private Text _desc;

        private CanvasGroup _group;

        private float _showTime = 2.0f; //文本展示时间
        private float _hideTime = 1.0f; //文本消失时间

        private float _curTime;
        private float _curAlpha;

        Button closeBtn;
        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Framework.Manifest>();
            _group = manifest.GetItem<CanvasGroup>("bg");
            _desc = manifest.GetItem<Text>("desc");
            closeBtn = manifest.GetItem<Button>("closeBtn");
            closeBtn.onClick.AddListener(()=>
            {
                Close();
            });
        }
        
        protected override void OnOpenForm(object userData)
        {
            // userData that is not a string leaves the text null.
            _desc.text = userData as string;
            GameEntry.Fight.Player.PlayerCanMove = false;
        }
        protected override void OnCloseForm()
        {
            // The task check runs before movement is restored.
            GameEntry.FlowTaskManage.CheckTask();
            GameEntry.Fight.Player.PlayerCanMove = true;
        }
    }
}
