/*
 * Tracks battle drops per map. A task-completion event is turned into drop IDs, and each drop
 * either goes straight to the backpack through an AddWordItem event or is recorded under its map
 * with a generated key. A map drop is also pushed to the current chunk when that map is the one
 * being shown. An AddWordItem event that carries a map ID and key removes the matching record.
 * Init must run before events are handled, and Release undoes it.
 */
using GF.Core;
using GF.Core.Event;
using GF.Utility;
using SyriTra;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗中掉落物刷新管理器
/// </summary>
public class ItemRefreshController
{

    /// <summary>
    /// Maps a map ID to item keys of (award ID, per-map serial); the inner dictionary is created on
    /// the first map drop for that map.
    /// </summary>
    private Dictionary<int, Dictionary<Vector2Int, MapItemInfo>> mapWithItemList = new Dictionary<int, Dictionary<Vector2Int, MapItemInfo>>();


    public void Init()
    {
        // Clearing before subscribing discards items left from an earlier run.
        mapWithItemList.Clear();
        GameEntry.Event.AddListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        GameEntry.Event.AddListenner(EventID.AddWordItem, OnAddWordItemEvent);
    }



    public void Release()
    {
        mapWithItemList.Clear();
        GameEntry.Event.RemoveListenner((int)GameEventName.TASK_TO_NPC_TIPS_COMPLETE_OR_NEW_EVENT, OnTaskComplete);
        GameEntry.Event.RemoveListenner(EventID.AddWordItem, OnAddWordItemEvent);
    }


    private void OnTaskComplete(int eventID, bool isImmediately, IUserData userData)
    {
        if (!(userData is CommonEvent commonUserData)) return;
        // The event's IntValue is the completed task ID.
        var taskEntity = GameEntry.DataTable.WordTaskDB.GetEntity(commonUserData.IntValue);
        //无奖励
        if (string.IsNullOrEmpty(taskEntity.AwardId)) return;
        // AwardId holds drop IDs separated by '|'; for example "12|15" drops 12 and then 15.
        // int.Parse throws on a non-numeric part.
        var arr = taskEntity.AwardId.Split('|');
        foreach (var item in arr)
        {
            DropItem(int.Parse(item));
        }
    }




    public void DropItem(int dropId)
    {
        // Zero or negative drop IDs are ignored.
        if (dropId <= 0) return;

        var entity = GameEntry.DataTable.WordDropItemDB.GetEntity(dropId);
        if (entity.EffType == (int)DropItemType.DropToBackPack)
        {
            //掉落到背包
            var userData = GameEntry.Event.GetUserData<AddWordItemEvent>();
            userData.ItemId = entity.AwardId;
            userData.ItemCount = 1;
            userData.MapId = 0;
            //设置一个默认的键值不影响放进背包的流程
            userData.key = Vector2Int.zero;
            GameEntry.Event.SendImmediately(EventID.AddWordItem, userData);
        }
        else
        {
            //掉落到地图
            var mapId = entity.MapID;
            Dictionary<Vector2Int, MapItemInfo> itemList = null;
            if (!mapWithItemList.ContainsKey(mapId))
            {
                itemList = new Dictionary<Vector2Int, MapItemInfo>();
                mapWithItemList.Add(mapId, itemList);
            }
            // Reads back either the dictionary just added or the existing one, so itemList is
            // never null from here on.
            itemList = mapWithItemList[mapId];
            //地图上没有掉落物，自己确定id
            int tempCount = itemList.Count;
            Vector2Int key = new Vector2Int();
            // Key x is the award ID. Key y is 0 on an empty map, otherwise one above the highest y
            // on that map; for example, keys (5,0) and (7,2) give the next drop (AwardId,3).
            // Because the new y exceeds every existing y, the Add below never meets a duplicate
            // key.
            if (tempCount == 0)
            {
                key.x = entity.AwardId;
                key.y = 0;
            }
            else
            {
                var maxId = GetMaxEntityId(itemList);
                maxId += 1;
                key.x = entity.AwardId;
                key.y = maxId;
            }

            // Both position strings are "x|y" lists; only the first two numbers are used, and
            // fewer than two throws.
            var startPosList = FightCoreHelpers.SplitString2IntList(entity.StartDropPos, '|');
            var endPosList = FightCoreHelpers.SplitString2IntList(entity.EndDropPos, '|');
            var mapItemInfo = new MapItemInfo()
            {
                StartPos = new Vector2Int(startPosList[0], startPosList[1]),
                EndPos = new Vector2Int(endPosList[0], endPosList[1]),
                ItemId = key.x,
                EntityId = key.y
            };
            itemList.Add(key, mapItemInfo);//地图上的掉落逻辑
            // The chunk receives the item only while it shows this map, but the stored entry stays
            // either way and can be read later through GetMapItemData.
            NeedAddToCurChunk(mapId, mapItemInfo);
        }
    }


    private void NeedAddToCurChunk(int mapId, MapItemInfo mapItemInfo)
    {
        var chunk = GameEntry.ChunkList.CurrentChunk;
        if (chunk == null) return;
        if (chunk.MapData.Id != mapId)//当前看的不是这个地图，等看的时候再加
            return;
        chunk.AddItemToChunk(mapItemInfo);//地图上的掉落逻辑
    }

    private int GetMaxEntityId(Dictionary<Vector2Int, MapItemInfo> itemList)
    {
        // The caller only invokes this on a non-empty map, so int.MinValue is never returned.
        int maxId = int.MinValue;

        foreach (var key in itemList.Keys)
        {
            if (key.y > maxId)
                maxId = key.y;
        }
        return maxId;
    }


    private void OnAddWordItemEvent(int eventID, bool isImmediately, IUserData userData)
    {

        // A pickup names the item by MapId and the key built in DropItem; an unknown map or key
        // changes nothing.
        if (!(userData is AddWordItemEvent eventArg)) return;
        //如果是场景上掉落并且是拿到掉落
        if (mapWithItemList.ContainsKey(eventArg.MapId))
        {
            var itemList = mapWithItemList[eventArg.MapId];
            if (itemList.ContainsKey(eventArg.key))
                itemList.Remove(eventArg.key);
        }
    }


    /// <summary>
    /// Returns the live inner dictionary, not a copy, so changes made by the caller affect this
    /// controller. Returns null when the map has never had a map drop.
    /// </summary>
    public Dictionary<Vector2Int, MapItemInfo> GetMapItemData(int mapId)
    {

        if (mapWithItemList.ContainsKey(mapId))
        {
            return mapWithItemList[mapId];
        }

        return null;
    }


}

/// <summary>
/// An item placed on a map: start and end positions come from the drop table, ItemId equals key x,
/// and EntityId equals key y.
/// </summary>
public class MapItemInfo
{

    public Vector2Int StartPos;
    public Vector2Int EndPos;
    public int ItemId;
    public int EntityId;
}
