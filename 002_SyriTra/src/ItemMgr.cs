/*
 * Tracks the items in one chunk by a (template id, index) key. It creates a pooled Item the first
 * time a key is seen and adds later dots to that item, giving every dot the same fixed colour.
 * OnInteractive forwards to the item. OnCover picks the item up: if the backpack has room, it
 * fires an AddWordItem event that describes the item and its first dot, then releases the item and
 * drops its key.
 */
using GF.Common.Data;
using SyriTra;
using System.Collections.Generic;
using UnityEngine;

public class ItemMgr : EntityMgrBase, IObjectPoolItem
{
    
    private Dictionary<Vector2Int, Item> ItemList = new Dictionary<Vector2Int, Item>();

    private static Color myColor = new Color(255 / 255f, 76 / 255f, 253 / 255f, 255 / 255f);

    public  void OnUpdate()
    {
        //无需处理
    }

    public Item GetItem(Vector2Int key)
    {
        if (ItemList.ContainsKey(key))
        {
            return ItemList[key];
        }
        return null;
    }

    public Vector2Int AddNode(DotBase dot, int templateId)
    {
        // The next index is the count of items already using this template, e.g. two existing
        // items for template 7 give key (7, 2). After a removal that key can still be taken, so
        // the index moves on to the first free one.
        var keys = new List<Vector2Int>(ItemList.Keys);
        var entityId = ContainsKeysNum(keys,templateId);
        while (ItemList.ContainsKey(new Vector2Int(templateId, entityId))) entityId++;
        var key = new Vector2Int(templateId, entityId);

        AddNode(dot, key);
        return key;

    }

    private void AddNode(DotBase dot, Vector2Int key)
    {
        
        // If the key is already present, the dot is appended to its item. Otherwise a pooled Item
        // is initialised with the template id held in key.x and the chunk set by Init.
        if (ItemList.ContainsKey(key))
        {
            ItemList[key].DotBaseList.Add(dot);
        }
        else
        {
            var item = GameEntry.ObjPool.Alloc<Item>();
            item.InitData(key.x, MyChunk);
            item.DotBaseList.Add(dot);
            ItemList.Add(key, item);
        }

        dot.SetColor(myColor);

    }


    /// <summary>
    /// The caller's index is used as given, with no search for a free one, so an existing key here
    /// means the dot joins that item.
    /// </summary>
    public Vector2Int AddNode(DotBase dot, int templateId,int entityId)
    {
        var key = new Vector2Int(templateId, entityId);

        AddNode(dot, key);
        return key;

    }

    public override void OnInteractive(Vector2Int key)
    {
        if (!ItemList.ContainsKey(key))
        {
            return;
        }
        ItemList[key].OnInteractive();
    }

    public void OnCover(Vector2Int key)
    {
        if (!ItemList.ContainsKey(key))
        {
            return;
        }

        //物品栏已满则不做任何操作
        if (GameEntry.PropDataMgr.CheckBackPackFull())
        {
            return;
        }

        var item = ItemList[key];

        // Position, asset path, scale and colour are read from the first dot before item.OnCover
        // runs, and the event carries these values; AddNode always gives a new item one dot, so
        // index 0 exists for items created there.
        var dot = item.DotBaseList[0];
        var pos = dot.CurrentTilePos;
        var path = dot.WordData.AssetPath;
        var scale = dot.go.transform.localScale;
        var color = dot.MyColor;

        item.OnCover(key);
        //发送一个事件

        var userData = GameEntry.Event.GetUserData<AddWordItemEvent>();
        userData.ItemId = item.MyTemplate.Id;
        userData.ItemCount = 1;
        userData.MapId = MyChunk.MapData.Id;
        userData.key = key;
        userData.StartPos = pos;
        userData.WordPath = path;
        userData.scale = scale;
        userData.color = color;
        GameEntry.Event.SendImmediately(EventID.AddWordItem, userData);


        // The item is released and its key removed only after the event is sent, so a second
        // OnCover with the same key returns at the first check.
        item.Release();
        ItemList.Remove(key);
    }

    #region object pool

    public void OnAlloc()
    {
        ItemList.Clear();
    }

    public void OnRelease()
    {
        // Each pooled item is handed back before the dictionary is cleared.
        foreach (var kv in ItemList)
        {
            kv.Value.Release();
        }

        ItemList.Clear();
    }
    #endregion
}
