/*
 * Holds a chunk's portals keyed by (template id, index), creating pooled Portal objects on first
 * use and forwarding reload and interaction calls to them.
 */
using GF.Common.Data;
using SyriTra;
using System.Collections.Generic;
using UnityEngine;

public class PortalMgr : EntityMgrBase, IObjectPoolItem
{
    
    /// <summary>
    /// Public, so code outside the manager can read or change the dictionary directly.
    /// </summary>
    public Dictionary<Vector2Int, Portal> PortalList = new Dictionary<Vector2Int, Portal>();


    public void OnReLoad()
    {
        foreach (var v in PortalList)
        {
            v.Value.OnReLoad();
        }
    }

    public  void OnUpdate()
    {
        //无需处理
    }

    
    public Vector2Int AddNode(DotBase dot, int templateId)
    {
        var keys = new List<Vector2Int>(PortalList.Keys);
        // As in NpcMgr, a count-based key already in use means the dot joins that portal; unlike
        // the item and NPC managers, no colour is set on the dot.
        var entityId = ContainsKeysNum(keys, templateId);
        var key = new Vector2Int(templateId, entityId);
        if (PortalList.ContainsKey(key))
        {
            PortalList[key].DotBaseList.Add(dot);
        }
        else
        {
            var portal = GameEntry.ObjPool.Alloc<Portal>();
            portal.InitData(templateId, MyChunk);
            portal.DotBaseList.Add(dot);
            PortalList.Add(key, portal);
        }
        return key;
    }

    public override void OnInteractive(Vector2Int key)
    {
        if (!PortalList.ContainsKey(key))
        {
            return;
        }
        PortalList[key].OnInteractive();
    }


    #region object pool

    public void OnAlloc()
    {
        PortalList.Clear();
    }

    public void OnRelease()
    {
        // Each portal is released to the pool before the dictionary is cleared.
        foreach (var kv in PortalList)
        {
            kv.Value.Release();
        }

        PortalList.Clear();
    }
    #endregion
}
