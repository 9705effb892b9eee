/*
 * Shows the player's backpack as a horizontal row of prop cells, together with the task text, map
 * name, a tip line and pause and ad buttons. OnOpenForm subscribes to bag, task, word-item,
 * show/hide and pack-full events, then builds the grid. Each bag event destroys all cells,
 * recreates the base cells and refills them from the prop manager's dictionary, adding cells past
 * the base count as sprites arrive. One prop may take several cells: arr[0] from CreateGrid is its
 * cell count, and a non-zero arr[1] is the amount shown in its last cell.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using GF.Core.Event;

namespace SyriTra
{
    public class UIBackPack : GF.UI.UIFormBase
    {
        /// <summary>
        /// This tint is given to a cell that has a sprite, while empty cells get transparent white.
        /// </summary>
        public Color c;
        /// <summary>
        /// Template cell copied by AddItem; its width is read once into itemWidth.
        /// </summary>
        public GameObject item;
        public List<Item> items;
        /// <summary>
        /// Wraps one instantiated cell together with the image and count text found through its
        /// Manifest.
        /// </summary>
        public class Item
        {
            public Image img;
            public Text txt;
            public GameObject go;
            public Item(GameObject ob)
            {
                go = ob;
                Framework.Manifest manifest = go.GetComponent<Framework.Manifest>();
                img = manifest.GetItem<Image>("ItemImage");
                txt = manifest.GetItem<Text>("ItemNum");
            }
        }
        public Transform Content;
        /// <summary>
        /// Number of cells created on each rebuild; grid positions past it get a new cell added
        /// before they are filled.
        /// </summary>
        private int baseCount = 4;
        public float spacingX;
        public float itemWidth;
        /// <summary>
        /// Maps prop id to amount, read again from the prop manager on each rebuild.
        /// </summary>
        private Dictionary<int, int> propDic;
        //任务描述
        private Text m_TaskDecTxt;
        private Text mapName;
        private Text tipText;
        private Button btnPause;
        private Button adBtn;

        private GameObject fly_item_point;
        private RectTransform backPackPanel;
        private Vector3 backPackPanelOriPos;
        private float backPackHeight;
        /// <summary>
        /// Caches the layout spacing, the cell width and the panel's rest position and height,
        /// which AddItem and the show/hide tweens use later.
        /// </summary>
        protected override void OnInitFormData(object userData)
        {
            spacingX = Content.GetComponent<GridLayoutGroup>().spacing.x;
            propDic = GameEntry.PropDataMgr.propDic;

            items = new List<Item>();

            Framework.Manifest manifest = GetComponent<Framework.Manifest>();
            item = manifest.GetItem<GameObject>("GridImage");
            m_TaskDecTxt = manifest.GetItem<Text>("TaskDecTxt");
            fly_item_point = manifest.GetItem<GameObject>("fly_item_point");
            mapName = manifest.GetItem<Text>("MapText");
            backPackPanel = manifest.GetItem<RectTransform>("pack");
            backPackPanelOriPos = backPackPanel.localPosition;
            backPackHeight = backPackPanel.rect.height;
            
            btnPause = manifest.GetItem<Button>("PauseBtn");
            btnPause.onClick.AddListener(OpenUIPause);
            adBtn = manifest.GetItem<Button>("ADBtn");
            adBtn.onClick.AddListener(OpenUIAdTip);
            itemWidth = item.GetComponent<RectTransform>().rect.width;
            tipText = manifest.GetItem<Text>("TipText");
        }

        private void Update()
        {
        }

        private void InitUIGrid()
        {
            for (int i = 0; i < baseCount; i++)
            {
                AddItem();
            }
        }

        public void AddItem()
        {
            GameObject ob = Instantiate(item);
            Item it = new Item(ob);
            ob.transform.SetParent(Content);
            ob.transform.localPosition = Vector3.zero;
            ob.transform.localScale = Vector3.one;
            ob.SetActive(true);
            items.Add(it);
            // Sizes the content to fit every child: n × (spacing + width) − spacing, so 5 cells
            // 100 wide and 10 apart give 5 × 110 − 10 = 540.
            Content.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Content.childCount * (spacingX + itemWidth) - spacingX);
        }

        private void OnBtnClick(GameObject ob)
        {
            Debug.LogError(ob.transform.GetComponentInChildren<Text>().text);
        }

        public void UpdateItem(int index, int id, Sprite sprite, int count)
        {
            // index must already exist in items; RefreshBP adds a cell first for positions past
            // the base count.
            Item it = items[index];
            it.go.GetComponent<PropDragItem>().propId = id;
            it.go.GetComponent<PropDragItem>().count = count;
            // Unity's object-to-bool test treats a destroyed sprite as missing.
            if (sprite)
            {
                it.img.sprite = sprite;
                it.img.color = c;
            }
            else
            {
                it.img.sprite = null;
                it.img.color = new Color(1, 1, 1, 0);
            }

            it.txt.text = count.ToString();
        }

        private void UpdateTaskName(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            CommonEvent cmn = userData as CommonEvent;
            // userData must be a CommonEvent, and its StringValue becomes the task line.
            m_TaskDecTxt.text = cmn.StringValue;
        }

        private void ResetTaskName(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            // Puts the task line back to its fixed placeholder text.
            m_TaskDecTxt.text = "无";
        }

        /// <summary>
        /// Serves as event handler and as the rebuild entry point, and ignores userData. Cells are
        /// destroyed immediately rather than deferred, so Content.childCount is already zero when
        /// AddItem computes the width from it.
        /// </summary>
        public void UserProp(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            propDic = GameEntry.PropDataMgr.propDic;
            items.Clear();
            for (int i = Content.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(Content.GetChild(i).gameObject);
            }

            Content.DetachChildren();
            InitUIGrid();
            RefreshBP();
        }

        public void RefreshBP()
        {
            int gridIndex = 0;
            // gridIndex counts cells across all props in dictionary order, and a prop with no
            // table row takes no cells.
            foreach (KeyValuePair<int, int> info in propDic)
            {
                WordItemEntity wordItemEntity = GameEntry.DataTable.WordItemDB.GetEntity(info.Key);
                if (wordItemEntity == null)
                {
                    continue;
                }

                int wordItemUp = GameEntry.DataTable.WordItemDB.GetEntity(info.Key).SuperpositionUP;
                var arr = GameEntry.PropDataMgr.CreateGrid(info.Key);
                string path = wordItemEntity.IconPath;
                // With arr = {3, 2} and SuperpositionUP 5, three cells show 5, 5 and 2; with
                // arr[1] = 0, all three show 5.
                for (int i = 0; i < arr[0]; i++)
                {
                    // gridIndex and i are copied, so a sprite that loads after the loop has moved
                    // on still fills its own slot.
                    int index = gridIndex, slot = i;
                    GameEntry.ObjectPoolHelper.LoadAsset<Sprite>(path,
                        (Sprite sp) =>
                        {
                            // A failed load leaves that cell as it was, and past the base count no
                            // cell is added for it.
                            if (sp == null)
                            {
                                return;
                            }

                            // The base cells already exist from InitUIGrid.
                            if (index < baseCount)
                            {
                                if (arr[1] != 0)
                                {
                                    if (slot + 1 == arr[0])
                                    {
                                        // The last cell of this prop shows the amount in arr[1].
                                        UpdateItem(index, info.Key, sp, arr[1]);
                                        return;
                                    }
                                    else
                                    {
                                        UpdateItem(index, info.Key, sp, wordItemUp);
                                        return;
                                    }
                                }
                                else
                                {
                                    UpdateItem(index, info.Key, sp, wordItemUp);
                                    return;
                                }
                            }
                            else
                            {
                                // Past the base slots, a new cell is added before it is filled, so
                                // that index exists.
                                AddItem();
                                if (arr[1] != 0)
                                {
                                    if (slot + 1 == arr[0])
                                    {
                                        UpdateItem(index, info.Key, sp, arr[1]);
                                        return;
                                    }
                                    else
                                    {
                                        UpdateItem(index, info.Key, sp, wordItemUp);
                                        return;
                                    }
                                }
                                else
                                {
                                    UpdateItem(index, info.Key, sp, wordItemUp);
                                    return;
                                }
                            }
                        });
                    gridIndex++;
                }
            }
        }

        private void ShowBackPack(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            // Slides the panel back to its rest height in 0.3 s after a 0.1 s delay; HideBackPack
            // lowers it by its own height in 0.2 s.
            backPackPanel.DOLocalMoveY(backPackPanelOriPos.y, 0.3f).SetEase(Ease.Linear).SetDelay(0.1f);
        }
        
        private void HideBackPack(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
             backPackPanel.DOLocalMoveY(backPackPanelOriPos.y - backPackHeight, 0.2f).SetEase(Ease.Linear);
        }

        private void ShowTip(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            // Switching the tip off and on makes its components get OnDisable and OnEnable again,
            // even when the text is unchanged.
            tipText.gameObject.SetActive(false);
            CommonEvent cmn = userData as CommonEvent;
            tipText.text = cmn.StringValue;
            tipText.gameObject.SetActive(true);
        }

        protected override void OnOpenForm(object userData)
        {
            GameEntry.Event.AddListenner(EventId.UpDataBackPack, UserProp);
            GameEntry.Event.AddListenner(EventId.UsePropSuccess, UserProp);
            GameEntry.Event.AddListenner((int) GameEventName.TASK_DESC_CHANGE_EVENT, UpdateTaskName);
            GameEntry.Event.AddListenner((int) GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, ResetTaskName);
            GameEntry.Event.AddListenner(EventID.AddWordItem, OnWordAddItem);
            GameEntry.Event.AddListenner((int) Constant.EventID.ShowPackItem, ShowBackPack);
            GameEntry.Event.AddListenner((int) Constant.EventID.HidePackItem, HideBackPack);
            GameEntry.Event.AddListenner(EventId.PackFull, ShowTip);
            
            
            // The task line is set only while the current task is unfinished; otherwise it keeps
            // its earlier text.
            GFScripts.WordGame.FlowTaskData data = GameEntry.FlowTaskManage.CurrentTaskdata;
            if (!data.IsComplete)
            {
                m_TaskDecTxt.text = data.TaskDesc;
            }

            // The map text keeps its earlier value when the chunk's map has no name.
            if (GameEntry.ChunkList.CurrentChunk.MapData.Name != null)
            {
                mapName.text = GameEntry.ChunkList.CurrentChunk.MapData.Name;
            }
                

            // The grid is built only after the listeners are added, so a bag event during opening
            // still triggers a rebuild; the slots of an earlier opening are cleared first.
            UserProp(0, false, null);
        }

        /// <summary>
        /// Removes the same eight listeners that OnOpenForm added.
        /// </summary>
        protected override void OnCloseForm()
        {
            GameEntry.Event.RemoveListenner(EventId.UpDataBackPack, UserProp);
            GameEntry.Event.RemoveListenner(EventId.UsePropSuccess, UserProp);
            GameEntry.Event.RemoveListenner((int) GameEventName.TASK_DESC_CHANGE_EVENT, UpdateTaskName);
            GameEntry.Event.RemoveListenner((int) GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, ResetTaskName);
            GameEntry.Event.RemoveListenner(EventID.AddWordItem, OnWordAddItem);
            GameEntry.Event.RemoveListenner((int) Constant.EventID.ShowPackItem, ShowBackPack);
            GameEntry.Event.RemoveListenner((int) Constant.EventID.HidePackItem, HideBackPack);
            GameEntry.Event.RemoveListenner(EventId.PackFull, ShowTip);
            base.OnCloseForm();
        }

        private void OnWordAddItem(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
        {
            AddWordItemEvent e = userData as AddWordItemEvent;
            // A task reward comes with no word from the map, so nothing flies.
            if (string.IsNullOrEmpty(e.WordPath)) return;
            // Flies the word effect from its start point to the backpack's fly point, using the
            // event's scale and colour.
            GameEntry.Context.GetContext<SceneContext>().SceneEffectMgr.Add(e.WordPath,e.StartPos,Quaternion.identity,fly_item_point.transform.position,e.scale,e.color);
        }

        private void OpenUIPause()
        {
         GameEntry.AudioMgr.BtnClickSound();
         GameEntry.UI.OpenUIForm(UIFormId.UIPause);
         // 打开暂停界面
         GameEntry.Fight.Pause();
        }

        private void OpenUIAdTip()
        {
            GameEntry.AudioMgr.BtnClickSound();
            
            // 打开广告弹窗提示界面
            GameEntry.UI.OpenUIForm(UIFormId.UIAdTip);
        }
    }
}
