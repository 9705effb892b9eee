/*
 * Backpack slot UI that tells item drags apart from list scrolling and, on release over the board,
 * uses or drops the item. A drag that starts more vertical than horizontal on a slot with an icon
 * lifts the icon under the pack node and moves it with the pointer; any other drag is passed on to
 * the ScrollRect. On release, the pointer is mapped from UI space to main-camera world space and
 * checked against the current board chunk. Inside the item's target rectangle it raises UseProp
 * and places the item's word; on an empty cell it raises DropPropt for the whole count; otherwise
 * nothing happens.
 */
using System.Collections.Generic;
using DG.Tweening;
using Framework;
using GF.Core.Event;
using SyriTra;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using EventId = SyriTra.EventId;

[DisallowMultipleComponent]
public class PropDragItem : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    private Transform DragParent; // 拖动时的父节点
    private Transform OriginParent; // 原始父节点
    private ScrollRect Scroll;
    private Transform _drag;
    private Image _icon;
    private bool _isDragItem;
    private RectTransform _draggingPlanes;
    /// <summary>
    /// Item id and count shown in this slot, set from outside; count is the amount a drop discards.
    /// </summary>
    public int propId = -1;
    public int count = 0;
    private bool dragOnSurfaces = true;

    #region 挂载操作

    private void Awake()
    {
        var manifest = GetComponent<Manifest>();
        // The icon goes back under this object when the drag ends.
        OriginParent = transform;
        DragParent = manifest.GetItem<RectTransform>("pack");
        Scroll = manifest.GetItem<ScrollRect>("ScrollList");
        _icon = manifest.GetItem<Image>("ItemImage");
        _drag = _icon.GetComponent<Transform>();
        // Single touch only, so the drag's pointer is the one finger down.
        Input.multiTouchEnabled = false;
        _isDragItem = false;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        Vector2 delta = eventData.delta;
        // The direction is decided once, at the start of the drag. |dy| greater than |dx| picks up
        // the item, e.g. delta (1,5); (5,1) or equal components scroll. A slot with no icon sprite
        // always scrolls.
        if (Mathf.Abs(delta.x) < Mathf.Abs(delta.y) && _icon.sprite != null)
        {
            _isDragItem = true;
            _drag.SetParent(DragParent);
            _drag.SetAsLastSibling();
            OnItemBeginDrag();
            SetDraggedPosition(eventData);
        }
        else
        {
            _isDragItem = false;
            Scroll?.OnBeginDrag(eventData);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_isDragItem)
        {
            Scroll?.OnDrag(eventData);
        }
        else
        {
            SetDraggedPosition(eventData);
            OnItemDrag();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (_isDragItem)
        {
            _drag.SetParent(OriginParent);
            (_drag as RectTransform).anchoredPosition = Vector2.zero;
            OnItemEndDrag();
        }
        else
        {
            Scroll?.OnEndDrag(eventData);
        }
    }

    #endregion

    /// <summary>
    /// 跟随鼠标
    /// </summary>
    /// <param name="eventData"></param>
    private void SetDraggedPosition(PointerEventData eventData)
    {
        // The plane follows the RectTransform under the pointer. When the pointer is over no
        // RectTransform, the previous plane is kept.
        if (dragOnSurfaces && eventData.pointerEnter != null &&
            eventData.pointerEnter.transform as RectTransform != null)
            _draggingPlanes = eventData.pointerEnter.transform as RectTransform;

        var rt = _drag.transform as RectTransform;
        // The icon moves only when the screen point hits that plane.
        if (RectTransformUtility.ScreenPointToWorldPointInRectangle(_draggingPlanes, eventData.position,
                eventData.pressEventCamera, out var globalMousePos))
        {
            rt.position = globalMousePos;
        }
    }

    private void OnItemEndDrag()
    {
        _icon.raycastTarget = true;
        Camera uiCamera = GameEntry.Context.GetContext<GameContext>().UICamera;
        Camera mainCamera = GameEntry.Context.GetContext<GameContext>().MainCamera;

        // The screen point becomes a UI-camera viewport point and then a main-camera world point,
        // so it can be matched to a board cell.
        var cameraPos = uiCamera.ScreenToViewportPoint(Input.mousePosition);
        var pointPos = mainCamera.ViewportToWorldPoint(cameraPos);
        if (CheckCanUseProp(pointPos, propId))
        {
            PropItemEvent e = new PropItemEvent();
            e.ItemId = propId;
            e.ItemCount = 1;
            GameEntry.Event.SendImmediately(EventId.UseProp, e);
            Debug.Log($"使用道具{e.ItemId},数量{e.ItemCount}");
            Chunk chunk = GameEntry.ChunkList.CurrentChunk;
            WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(propId);
            List<DotBase> validArea = new List<DotBase>();
            // StartPos and EndPos are x|y pairs giving columns x1..x2 and rows y1..y2, both
            // inclusive. For example, 1|2 and 3|4 cover rows 2..4 and columns 1..3.
            string[] start = entity.StartPos.Split('|');
            string[] end = entity.EndPos.Split('|');
            int x1 = int.Parse(start[0]);
            int x2 = int.Parse(end[0]);
            int y1 = int.Parse(start[1]);
            int y2 = int.Parse(end[1]);
            (int row, int col) = chunk.GetRowAndCol(pointPos);
            // Collects the dots in that rectangle whose type matches the item's WordType.
            for (int i = y1; i <= y2; i++)
            {
                for (int j = x1; j <= x2; j++)
                {
                    DotBase dot = chunk.GetDot(i, j);
                    // The drop cell's dot is left out: AddDot below replaces it with the item's word.
                    if (dot != null && (int)dot.MyType == entity.WordType && (i, j) != (row, col))
                    {
                        validArea.Add(dot);
                    }
                }
            }

            // The item's word is placed at the drop cell and added to the list, so it is released
            // with the matching dots after DelayTime.
            chunk.AddDot(entity.WordID, entity.WordType, 0, row, col);
            validArea.Add(chunk.GetDot(row, col));
            GameEntry.Timer.scheduleOnce(entity.DelayTime, (float f) =>
            {
                for (int i = validArea.Count - 1; i >= 0; i--)
                {
                    chunk.ReleaseDot(validArea[i]);
                }

                validArea.Clear();
            });
        }
        else if (CheckCanDrop(pointPos))
        {
            PropItemEvent e = new PropItemEvent();
            e.ItemId = propId;
            // A drop discards the whole count in this slot.
            e.ItemCount = count;
            GameEntry.Event.SendImmediately(EventId.DropPropt, e);
            Debug.Log($"丢弃道具{e.ItemId},数量{e.ItemCount}");
        }
        else
        {
            Debug.Log("不能丢弃");
        }
    }

    private void OnItemDrag()
    {
    }

    private void OnItemBeginDrag()
    {
        // Raycasts are off while dragging, so pointerEnter reports what is under the icon rather
        // than the icon itself.
        _icon.raycastTarget = false;
    }

    private bool CheckCanDrop(Vector3 pointPos)
    {
        Chunk chunk = GameEntry.ChunkList.CurrentChunk;
        (int row, int col) = chunk.GetRowAndCol(pointPos);
        // Only an empty cell accepts a drop.
        if (chunk.GetDot(row, col) == null)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 检查是否可以使用道具
    /// </summary>
    /// <param name="pointPos"></param>
    /// <param name="propId"></param>
    /// <returns></returns>
    private bool CheckCanUseProp(Vector3 pointPos, int propId)
    {
        WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(propId);
        //道具是关卡限定的且和当前关卡不符

        if (entity.LevelID >= 0 && GameEntry.Fight.LevelData.Id != entity.LevelID) return false;
        Chunk chunk = GameEntry.ChunkList.CurrentChunk;

        // An item with no target rectangle cannot be used.
        if (string.IsNullOrEmpty(entity.StartPos) || string.IsNullOrEmpty(entity.EndPos))
        {
            return false;
        }

        string[] start = entity.StartPos.Split('|');
        string[] end = entity.EndPos.Split('|');
        int x1 = int.Parse(start[0]);
        int x2 = int.Parse(end[0]);
        int y1 = int.Parse(start[1]);
        int y2 = int.Parse(end[1]);

        (int row, int col) = chunk.GetRowAndCol(pointPos);
        // The drop cell must lie within rows y1..y2 and columns x1..x2, both ends included.
        if (row >= y1 && row <= y2
                     && col >= x1 && col <= x2)
        {
            return true;
        }

        return false;
    }
}
