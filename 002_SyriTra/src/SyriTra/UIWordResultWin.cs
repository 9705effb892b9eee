using Framework;
using GF;
using GF.Core;
using GF.UI;
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    /// <summary>
    /// Win panel. Advances the level progress on open when the group's current level was won, and
    /// offers "next" only when the group has a level after the one won.
    /// </summary>
    public class UIWordResultWin : UIFormBase
    {
        private Button _restartButton;
        private Button _nextButton;
        private Image _flagImg;
        private Text _hpText;
        private int _nextLevelId;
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
            // A visible flag image swallows the click, so nothing happens and no sound plays.
            if(_flagImg.IsActive())return;
            GameEntry.AudioMgr.BtnClickSound();
            // An id of 0 means the group has no next level; the panel then just closes.
            if (_nextLevelId != 0)
            {
                GameEntry.Fight.NextLevel(_nextLevelId);
                
            }

            Close();
        }

        protected override void OnOpenForm(object userData)
        {
            GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
            GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);
            GameEntry.UI.CloseUIForm(UIFormId.UIWordFlowTaskEnd);
            _flagImg.gameObject.SetActive(false);

            // Winning the group's current level moves the group on; a replayed done level leaves it
            // where it is. The next level is the one after the level just won.
            var group = GameEntry.SelectLevelManage.CurrentLevelGroupData;
            int index = System.Array.IndexOf(group.LevelIds, GameEntry.Fight.LevelData.Id);
            if (index == group.CurrentLevelIndex)
            {
                GameEntry.SelectLevelManage.ChangeLevel();
            }
            _nextLevelId = index + 1 < group.LevelIds.Length ? group.GetLevelIdWithIndex(index + 1) : 0;
            // The next button is hidden when the id is 0, which matches the guard in NextLevel.
            if (_nextLevelId == 0)
            {
                _nextButton.gameObject.SetActive(false);
            }
            else
            {
                _nextButton.gameObject.SetActive(true);
            }

            _hpText.text = "精力" + 5;
        }

        protected override void OnCloseForm()
        {
        }

    }
}
