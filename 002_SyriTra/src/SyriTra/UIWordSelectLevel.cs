/*
 * Level selection panel for the current level group. It shows the group's name and description,
 * one item per level, and previous and next group buttons that appear only when the select-level
 * manager reports such a group. Items are loaded from the cache pool, and a version counter
 * discards items that finish after a newer rebuild. Clicking a done or current level sets the
 * fight's level data and closes the panel; later levels get no click handler.
 */
using Framework;
using GF;
using GF.Core;
using GF.UI;
using GFScripts.WordGame;
using UnityEngine;
using UnityEngine.UI;

namespace SyriTra
{
    public class UIWordSelectLevel : UIFormBase
    {
        private Button _nextButton;
        private Button _lastButton;
        private Button _backButton;
        
        private Text _hpText;
        private Text _descText;
        private Text _titleName;
        private GridLayoutGroup _content;

        /// <summary>
        /// This is the group shown by the last rebuild; AddItem reads level names, ids and
        /// CurrentLevelIndex from it.
        /// </summary>
        private SelectLevelData _currentGroupData;
        /// <summary>
        /// Bumped on each UpdateList; a load callback whose captured version differs belongs to an
        /// older rebuild.
        /// </summary>
        private int _listVersion;
        
        protected override void OnInitFormData(object userData)
        {
            var manifest = GetComponent<Manifest>();
            _nextButton = manifest.GetItem<Button>("NextButton");
            _lastButton = manifest.GetItem<Button>("LastButton");
            _backButton = manifest.GetItem<Button>("BackButton");
            _hpText = manifest.GetItem<Text>("HpText");
            _descText = manifest.GetItem<Text>("DescText");
            _titleName = manifest.GetItem<Text>("TitleName");
            _content = manifest.GetItem<GridLayoutGroup>("Content");
            _backButton.onClick.AddListener(BackMainHandler);
            _lastButton.onClick.AddListener(LastLevelGroup);
            _nextButton.onClick.AddListener(NextLevelGroup);
            
        }
        

        protected override void OnOpenForm(object userData)
        {
            // UpdateList must run first, since it sets _currentGroupData, which the title and
            // description read.
            UpdateList();
            _titleName.GetComponent<Text>().text = _currentGroupData.LevelGroupCfg.Name;
            _descText.GetComponent<Text>().text =_currentGroupData.LevelGroupCfg.Desc;
            if (GameEntry.SelectLevelManage.CheckIsHasNext())
            {
                _nextButton.gameObject.SetActive(true);
            }
            else
            {
                _nextButton.gameObject.SetActive(false);
            }

            if (GameEntry.SelectLevelManage.CheckIsHasLast())
            {
                _lastButton.gameObject.SetActive(true);
            }
            else
            {
                _lastButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Clears the grid and requests one item per level id of the current group; for example, a
        /// group of 5 levels issues 5 loads.
        /// </summary>
        private void UpdateList()
        {
            var count = _content.transform.childCount;
            if ( count > 0)
            {
                // Children are destroyed from last to first; Unity defers Destroy to the end of
                // the frame, so childCount is read once beforehand.
                for (int i = count - 1; i >= 0; i--)
                {
                    Destroy(_content.transform.GetChild(i).gameObject);
                }
            }
            _currentGroupData =  GameEntry.SelectLevelManage.CurrentLevelGroupData;
            var version = ++_listVersion;


            for(int i = 0; i < _currentGroupData.LevelIds.Length;i++)
            {
                // Copies the loop counter so each callback keeps its own index instead of the
                // final value of i.
                var index = i;
                // Items load asynchronously, so their sibling order can follow load completion
                // rather than index; an item that arrives after the list was rebuilt goes back to
                // the pool.
                GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Cache,"UI/UIPrefab/FormChinese/UI_WordSelectLevelItem",item=>
                {
                    if (version != _listVersion)
                    {
                        RemoveItem(item);
                        return;
                    }
                    AddItem(item,index);
                });
            }
            
        }

        private void AddItem(Transform item,int index)
        {
            item.gameObject.SetActive(true);
            // SetParent keeps the item's world placement by default, so local position and scale
            // are reset afterwards to sit the item cleanly under the grid.
            item.SetParent(_content.transform);
            item.localPosition = Vector3.zero;
            item.localScale = Vector3.one;

            var unlockImg = item.Find("UnlockImg");
            var lockImg =item.Find("LockImg");

            var name = item.Find("LevelName");
            var content = item.Find("LevelText");

            name.GetComponent<Text>().text = _currentGroupData.GetLevelName(index);
            content.GetComponent<Text>().text = _currentGroupData.GetLevelNumberText(index);


            var flag = item.Find("flag");

            // There are three cases by CurrentLevelIndex. For example, with index 2 in a 5-level
            // group, items 0 and 1 are done, item 2 is current and shows the flag, and items 3 and
            // 4 cannot be clicked.
            if (index < _currentGroupData.CurrentLevelIndex)
            {
                unlockImg.gameObject.SetActive(false);
                lockImg.gameObject.SetActive(true);
                flag.gameObject.SetActive(false);
                // Colors are 0-255 channel values divided by 255 into Unity's 0-1 range; for
                // example, 102/255 is 0.4.
                content.GetComponent<Text>().color = new Color(102 / 255.0f, 100 / 255.0f, 97 / 255.0f);
                name.GetComponent<Text>().color = new Color(80 / 255.0f, 113 / 255.0f, 70 / 255.0f);
                item.GetComponent<Button>().onClick.AddListener(
                    () => StartLevelHandler(_currentGroupData.GetLevelIdWithIndex(index),index)
                    );
                
                
            }
            else if (index == _currentGroupData.CurrentLevelIndex)
            {
                unlockImg.gameObject.SetActive(false);
                lockImg.gameObject.SetActive(true);
                flag.gameObject.SetActive(true);
                content.GetComponent<Text>().color = new Color(102 / 255.0f, 100 / 255.0f, 97 / 255.0f);
                name.GetComponent<Text>().color =  new Color (198 / 255.0f, 108 / 255.0f, 83 / 255.0f);
                item.GetComponent<Button>().onClick.AddListener(
                    () => StartLevelHandler(_currentGroupData.GetLevelIdWithIndex(index),index)
                );
            
            }
            else
            {
                // Levels past the current one show UnlockImg, hide LockImg and get no click
                // listener.
                unlockImg.gameObject.SetActive(true);
                lockImg.gameObject.SetActive(false);
                flag.gameObject.SetActive(false);
                content.GetComponent<Text>().color = new Color(120 / 255.0f, 118 / 255.0f, 113 / 255.0f);
                name.GetComponent<Text>().color =  new Color (120 / 255.0f, 118 / 255.0f, 113 / 255.0f);

            }

        }

        private void RemoveItem(Transform item)
        {
            GameEntry.GameObjectPool.DeSpawn(PoolGrade.Cache, item);
        }

        private void StartLevelHandler(int id,int index)
        {
            GameEntry.Fight.SetLevelData(id);
            // The group's current index stays where it is, so a replayed done level leaves the
            // later levels open; the win form moves it on when the current level is won.
            Close();
        }

        /// <summary>
        /// Moves to the next group and reruns OnOpenForm. That rebuilds the list, bumps the version
        /// so items still loading for the old group go back to the pool, and refreshes the title
        /// and buttons.
        /// </summary>
        private void NextLevelGroup()
        {
            GameEntry.SelectLevelManage.ChangeLevelGroup(1);
            OnOpenForm(null);
        }

        /// <summary>
        /// Works like NextLevelGroup, with a step of -1.
        /// </summary>
        private void LastLevelGroup()
        {
            GameEntry.SelectLevelManage.ChangeLevelGroup(-1);
            OnOpenForm(null);
        }

        private void  BackMainHandler()
        {
            GameEntry.AudioMgr.BtnClickSound();
            GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);
            Close();
        }

        protected override void OnCloseForm()
        {
        }

    }
}
