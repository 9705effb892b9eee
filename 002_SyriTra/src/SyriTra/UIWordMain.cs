/*
 * Main menu form that wires the read, achievement, help and settings buttons and shows a fixed HP
 * text. Read opens level selection and closes this menu. Achievement and help both reopen the
 * in-development form, and settings opens the settings form.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordMain : GF.UI.UIFormBase
    {
        private Button _readButton;
        private Button _achievementButton;
        private Button _helpButton;
        private Button _setButton;
        
        private Text _hpText;

        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Framework.Manifest>();
            _hpText = manifest.GetItem<Text>("HpText");
            // 读书
            _readButton = manifest.GetItem<Button>("btn_read");
            _readButton.onClick.AddListener(() =>
            {
                GameEntry.UI.OpenUIForm(UIFormId.UIWordSelectLevel);
                Close();
            });

            // 成就
            _achievementButton = manifest.GetItem<Button>("AchievementButton");
            _achievementButton.onClick.AddListener(AchievementClickHandler);

            // 帮助
            _helpButton = manifest.GetItem<Button>("btn_help");
            _helpButton.onClick.AddListener(HelpClickHandler);

            // 设置
            _setButton = manifest.GetItem<Button>("SetButton");
            _setButton.onClick.AddListener(SetClickHandler);

            // The HP text is set once here and never updated anywhere in this form.
            _hpText.text = $"精气  5";
        }

        /// <summary>
        /// Not attached to any button; the read button uses the lambda above instead.
        /// </summary>
        private void ReadClickHandler()
        {
            
        }

        private void AchievementClickHandler()
        {
            // Closing an open copy before opening makes each click open the form afresh, so its
            // OnOpenForm runs again.
            if (GameEntry.UI.IsExists(UIFormId.UIDevelopping))
            {
                GameEntry.UI.CloseUIForm(UIFormId.UIDevelopping);
            }
            GameEntry.UI.OpenUIForm(UIFormId.UIDevelopping);
        }

        private void HelpClickHandler()
        {
            if (GameEntry.UI.IsExists(UIFormId.UIDevelopping))
            {
                GameEntry.UI.CloseUIForm(UIFormId.UIDevelopping);
            }
            GameEntry.UI.OpenUIForm(UIFormId.UIDevelopping);
        }

        private void SetClickHandler()
        {
            GameEntry.UI.OpenUIForm(UIFormId.UIWordSetting);
        }
    }
}
