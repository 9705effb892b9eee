/*
 * Keeps the backpack's item counts and responds to game events that add, use or drop items.
 * propDic maps item id to the count held. propQuality maps id to uses left, for items whose table
 * entry has UseNum above 0. Capacity is counted in slots: each item fills ceil(count /
 * SuperpositionUP) slots, and the pack holds ConstCount of them. Pickups are clipped to the room
 * left, and each change is announced with UpDataBackPack or UsePropSuccess. OnInitialize must run
 * before any event arrives, since it subscribes the handlers and creates the dictionaries; Dispose
 * unsubscribes them and clears the collections.
 */
using System;
using System.Collections.Generic;
using GF.Core.Event;
using GFScripts.WordGame;
using SyriTra;
using EventId = SyriTra.EventId;

public class PropDataMgr : IDisposable
{
    private int m_CurrentItemCount;
    /// <summary>
    /// Number of slots in the pack.
    /// </summary>
    public int ConstCount = 10;

    /// <summary>
    /// Item id to total count held; an id that is absent counts as 0.
    /// </summary>
    public Dictionary<int, int> propDic;
    /// <summary>
    /// Item id to uses left. It is filled on an item's first pickup, and only for items whose
    /// UseNum is above 0.
    /// </summary>
    public Dictionary<int, int> propQuality;
    public PropItemData Pd;
    public List<PropItemData> ItemList;

    //OnInitialize 方法会在这个类或者对象创建的时候，被调用。
    public void OnInitialize()
    {
        GameEntry.Event.AddListenner(EventID.AddWordItem, PickUpProp);
        GameEntry.Event.AddListenner(EventId.UsePropByTask, UsePropByTask);
        GameEntry.Event.AddListenner(EventId.DropPropt, DropProp);
        GameEntry.Event.AddListenner(EventId.UseProp, PropUseByBackPack);
        propDic = new Dictionary<int, int>();
        ItemList = new List<PropItemData>();
        propQuality = new Dictionary<int, int>();
    }

    /// <summary>
    /// 拾取道具
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="isImmediately"></param>
    /// <param name="userData"></param>
    public void PickUpProp(int eventID, bool isImmediately, IUserData userData)
    {
        AddWordItemEvent e = userData as AddWordItemEvent;
        int itemId = e.ItemId;
        int itemCount = e.ItemCount;
        // How much of this id still fits, worked out from slots and stacking rules.
        int canGainCount = GetCanGainMaxCountById(itemId);
        // Nothing fits: a pack-full message is sent and no count changes.
        if (canGainCount <= 0)
        {
            CommonEvent stringEvent = GameEntry.Event.GetUserData<CommonEvent>();
            stringEvent.StringValue = "背包已满，无法拾取。";
            GameEntry.Event.SendImmediately(EventId.PackFull, stringEvent);
            return;
        }

        // The whole pickup fits.
        if (canGainCount >= itemCount)
        {
            if (propDic.ContainsKey(itemId))
            {
                propDic[itemId] += e.ItemCount;
            }
            else
            {
                propDic[itemId] = e.ItemCount;
            }
        }
        else
        {
            // Only part fits: the count rises by what fits and the rest is not taken. For example,
            // 8 offered with room for 3 adds 3.
            if (propDic.ContainsKey(itemId))
            {
                propDic[itemId] += canGainCount;
            }
            else
            {
                propDic[itemId] = canGainCount;
            }
        }

        // A first pickup of an item, whole or in part, registers its use count and raises
        // AddQualityItem.
        WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(itemId);
        // Once an id is registered, later pickups of the same id do not reset its uses.
        if (!propQuality.ContainsKey(itemId) && entity.UseNum > 0)
        {
             propQuality[itemId] = entity.UseNum;
            
            
            CommonEvent qualityEvent = GameEntry.Event.GetUserData<CommonEvent>();
            qualityEvent.IntValue = itemId;
           
            GameEntry.Event.SendImmediately(EventId.AddQualityItem, qualityEvent);
        }

        // Reports the new total held for the id, not the amount just picked up.
        PropItemEvent backPackEvent = GameEntry.Event.GetUserData<PropItemEvent>();
        backPackEvent.ItemId = e.ItemId;
        backPackEvent.ItemCount = propDic[itemId];
        GameEntry.Event.SendImmediately(EventId.UpDataBackPack, backPackEvent);
    }

    /// <summary>
    /// 从道具栏使用道具
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="isImmediately"></param>
    /// <param name="userData"></param>
    private void PropUseByBackPack(int eventID, bool isImmediately, IUserData userData)
    {
        PropItemEvent e = userData as PropItemEvent;
        // Items with uses spend one use per call and leave the pack only when their uses reach 0,
        // whatever their count. Other items lose one from their count and leave at 0. Either way,
        // the id must already be held.
        if (GameEntry.DataTable.WordItemDB.GetEntity(e.ItemId).UseNum > 0)
        {
            propQuality[e.ItemId] -= 1;
            if (propQuality[e.ItemId] <= 0)
            {
                propQuality.Remove(e.ItemId);
                propDic.Remove(e.ItemId);
                CommonEvent qualityEvent = GameEntry.Event.GetUserData<CommonEvent>();
                qualityEvent.IntValue = e.ItemId;
                GameEntry.Event.SendImmediately(EventId.RemoveQualityItem, qualityEvent);
            }
        }
        else
        {
            propDic[e.ItemId] -= 1;
            if (propDic[e.ItemId] <= 0)
            {
                propDic.Remove(e.ItemId);
            }
        }

        // Sends the new total held for this id, as a pickup does.
        PropItemEvent backPackEvent = GameEntry.Event.GetUserData<PropItemEvent>();
        backPackEvent.ItemId = e.ItemId;
        backPackEvent.ItemCount = GetItemCountWithID(e.ItemId);
        GameEntry.Event.SendImmediately(EventId.UpDataBackPack, backPackEvent);
    }

    /// <summary>
    /// 任务树道具使用
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="isImmediately"></param>
    /// <param name="userData"></param>
    public void UsePropByTask(int eventID, bool isImmediately, IUserData userData)
    {
        // The id and amount come from the current flow task, not from the event data. The id must
        // be in propDic.
        FlowTaskData data = GameEntry.FlowTaskManage.CurrentTaskdata;
        int itemId = data.ItemID;
        int itemCount = data.ItemValue;

        propDic[itemId] = propDic[itemId] - itemCount;
        if (propDic[itemId] <= 0)
        {
            propDic.Remove(itemId);
            propQuality.Remove(itemId);
        }

        UserPropEvent successEvent = GameEntry.Event.GetUserData<UserPropEvent>();
        GameEntry.Event.SendImmediately(EventId.UsePropSuccess, successEvent);
    }

    /// <summary>
    /// 道具丢弃
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="isImmediately"></param>
    /// <param name="userData"></param>
    public void DropProp(int eventID, bool isImmediately, IUserData userData)
    {
        PropItemEvent e = userData as PropItemEvent;
        int itemId = e.ItemId;
        int itemCount = e.ItemCount;
        // The item must be present. Counts that drop to zero or below remove the entry and its
        // use count.
        propDic[itemId] = propDic[itemId] - itemCount;
        if (propDic[itemId] <= 0)
        {
            propDic.Remove(itemId);
            propQuality.Remove(itemId);
        }

        UserPropEvent successEvent = GameEntry.Event.GetUserData<UserPropEvent>();
        GameEntry.Event.SendImmediately(EventId.UsePropSuccess, successEvent);
    }

    /// <summary>
    /// 清空道具
    /// </summary>
    /// <param name="eventID"></param>
    /// <param name="isImmediately"></param>
    /// <param name="userData"></param>
    private void ClearProp(int eventID, bool isImmediately, IUserData userData)
    {
        // Empties all item state and reports success, as the other removal handlers do.
        propDic.Clear();
        ItemList.Clear();
        propQuality.Clear();
        UserPropEvent successEvent = GameEntry.Event.GetUserData<UserPropEvent>();
        GameEntry.Event.SendImmediately(EventId.UsePropSuccess, successEvent);
    }

    /// <summary>
    /// UI面板展示的数字，添加拖入背包的道具，重叠数量
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public int GetCanGainMaxCountById(int itemId)
    {
        // Returns how many more of itemId fit in the pack, depending on whether the id is already
        // held and on its SuperpositionType.
        WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(itemId);
        int total = GetCurrentGridTotal();
        int remain = 0;

        if (propDic.ContainsKey(itemId))
        {
            if (entity.SuperpositionType == 2)
            {
                // Type 2 caps the total held at SuperpositionUP. For example, a limit of 5 with 3
                // held leaves 2; free slots are not considered.
                remain = entity.SuperpositionUP - propDic[itemId];
            }
            else
            {
                // Worked example: with SuperpositionUP 5 and 7 held, 5 - 7 % 5 = 3 fits in the
                // partial slot. When the count is an exact multiple there is no partial slot: 0.
                int currenGird = (entity.SuperpositionUP - propDic[itemId] % entity.SuperpositionUP) % entity.SuperpositionUP;
                // Free slots times stack size. With 10 slots, 6 in use and a stack of 5, this
                // gives 20, so the 3 from the example above makes 23.
                int otherGrid = ((ConstCount - total) * entity.SuperpositionUP);
                remain = currenGird + otherGrid;
            }
        }
        else
        {
            // A new id needs at least one free slot.
            if (total >= ConstCount)
            {
                remain = 0;
            }
            else
            {
                if (entity.SuperpositionType == 1)
                {
                    // Type 1 may fill every free slot with a full stack.
                    remain = ((ConstCount - total) * entity.SuperpositionUP);
                }
                else
                {
                    // Other types get a single stack, and only while no held item shares the same
                    // type; otherwise 0.
                    if (PropType().IndexOf(entity.SuperpositionType) != -1)
                    {
                        remain = 0;
                    }
                    else
                    {
                        remain = entity.SuperpositionUP;
                    }
                }
            }
        }

        return remain;
    }

    /// <summary>
    /// 获取当前道具ID对应的数量
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int GetItemCountWithID(int id)
    {
        // Returns 0 for ids that are not held.
        int count = 0;
        if (propDic.ContainsKey(id))
        {
            count = propDic[id];
        }

        return count;
    }

    /// <summary>
    /// 获取当前格子总量
    /// </summary>
    /// <returns></returns>
    private int GetCurrentGridTotal()
    {
        // Sums the slots over all held ids. For example, with a stack of 5, a count of 7 uses 2
        // slots, 10 uses 2 and 3 uses 1.
        int total = 0;
        foreach (var kv in propDic)
        {
            WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(kv.Key);
            int fullGrids = propDic[kv.Key] / entity.SuperpositionUP;
            int remainder = propDic[kv.Key] % entity.SuperpositionUP;
            total += fullGrids;
            if (remainder != 0)
            {
                total += 1;
            }
        }

        return total;
    }

    /// <summary>
    /// 创建一份道具所占格子信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public int[] CreateGrid(int id)
    {
        // Returns [slots used, count in the last partial slot]. For example, 12 with a stack of 5
        // gives [3, 2], and 10 gives [2, 0]. The id must be held.
        int[] results = new int[2];
        int gridTotal = 0;
        WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(id);
        int stackLimit = entity.SuperpositionUP;
        int fullGrids = propDic[id] / stackLimit;
        int remainder = propDic[id] % stackLimit;
        gridTotal = fullGrids;
        if (remainder != 0)
        {
            gridTotal = fullGrids + 1;
        }

        results[0] = gridTotal;
        results[1] = remainder;
        return results;
    }

    /// <summary>
    /// 获得当前背包道具类型
    /// </summary>
    /// <returns></returns>
    private List<int> PropType()
    {
        // Distinct SuperpositionType values among held items, in the order first seen.
        List<int> list = new List<int>();
        foreach (var kv in propDic)
        {
            WordItemEntity entity = GameEntry.DataTable.WordItemDB.GetEntity(kv.Key);
            int type = entity.SuperpositionType;
            if (list.IndexOf(type) == -1)
            {
                list.Add(type);
            }
        }

        return list;
    }

    /// <summary>
    /// 检测道具是否可以采集
    /// </summary>
    /// <returns></returns>
    public bool CheckBackPackFull()
    {
        // True when every slot is in use, so no new id can be added.
        int total = GetCurrentGridTotal();
        return total >= ConstCount;
    }

    //Dispose 方法会在这个类或对象从内存中清除的时候，被调用。
    public void Dispose()
    {
        // Unsubscribes the four handlers that OnInitialize added, then empties the collections.
        GameEntry.Event.RemoveListenner(EventID.AddWordItem, PickUpProp);
        GameEntry.Event.RemoveListenner(EventId.UsePropByTask, UsePropByTask);
        GameEntry.Event.RemoveListenner(EventId.DropPropt, DropProp);
        GameEntry.Event.RemoveListenner(EventId.UseProp, PropUseByBackPack);
        propDic.Clear();
        ItemList.Clear();
        propQuality.Clear();
    }
}
