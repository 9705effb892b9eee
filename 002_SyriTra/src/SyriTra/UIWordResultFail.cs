/*
 * Failure result panel. On open it closes the joystick and backpack forms, hides the flag image
 * and shows the text 精力 followed by 5. Both buttons play a click sound, open the main form, leave
 * the level and close the panel.
 */
using Framework;
using GF;
using GF.Core;
using GF.UI;
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordResultFail : UIFormBase
    {
        private Button _restartButton;
        private Button _nextButton;
        private Image _flagImg;
        private Text _hpText;
        
        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Manifest>();
            _restartButton = manifest.GetItem<Button>("RestartButton");
            _nextButton = manifest.GetItem<Button>("NextButton");
            _flagImg = manifest.GetItem<Image>("FlagImg");
            _hpText = manifest.GetItem<Text>("HpText");
            _restartButton.onClick.AddListener(RestartLevel);
            _nextButton.onClick.AddListener(NextLevel);
        }

        private void RestartLevel()
        {
            GameEntry.AudioMgr.BtnClickSound();
            GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);
            GameEntry.Fight.ExitLevel();
            Close();
        }

        private void NextLevel()
        {
            // While the flag image is active, the button does nothing; OnOpenForm hides the image,
            // so the button works after each open.
            if(_flagImg.IsActive())return;
            GameEntry.AudioMgr.BtnClickSound();
            GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);
            GameEntry.Fight.ExitLevel();
            Close();
        }

        protected override void OnOpenForm(object userData)
        {
            GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
            GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);
            _flagImg.gameObject.SetActive(false);

           

            _hpText.text = "精力" + 5;
        }

        protected override void OnCloseForm()
        {
        }

    }
}
