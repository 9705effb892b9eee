/*
 * Keeps the NPCs of one chunk keyed by (template id, index). It creates a pooled Npc when a key is
 * new, colours each added dot, and forwards interaction to the NPC stored under a key.
 */
using GF.Common.Data;
using SyriTra;
using System.Collections.Generic;
using UnityEngine;

public class NpcMgr : EntityMgrBase, IObjectPoolItem
{
    private Dictionary<Vector2Int, Npc> NpcList = new Dictionary<Vector2Int, Npc>();

    private static Color myColor = new Color(145 / 255f, 240 / 255f, 254 / 255f, 255 / 255f);

    public  void OnUpdate()
    {
        //无需处理
    }

    public Npc GetNpc(Vector2Int key)
    {
        if (NpcList.ContainsKey(key))
        {
            return NpcList[key];
        }
        return null;
    }

    public Vector2Int AddNode(DotBase dot, int templateId)
    {
        var keys = new List<Vector2Int>(NpcList.Keys);
        // Unlike ItemMgr, there is no search for a free index, so if the count-based key is
        // already taken, the dot joins that existing NPC.
        var entityId = ContainsKeysNum(keys, templateId);
        var key = new Vector2Int(templateId, entityId);
        if (NpcList.ContainsKey(key))
        {
            NpcList[key].DotBaseList.Add(dot);
        }
        else
        {
            var npc = GameEntry.ObjPool.Alloc<Npc>();
            npc.InitData(templateId, MyChunk);
            npc.DotBaseList.Add(dot);
            // Only the dot that creates an NPC starts the template's idle animation; dots added to
            // an existing NPC only get the colour.
            dot.PlayAnim(npc.MyTemplate.NpcIdle, true);
            NpcList.Add(key, npc);
        }
        dot.SetColor(myColor);
        return key;
    }

    public override void OnInteractive(Vector2Int key)
    {
        if (!NpcList.ContainsKey(key))
        {
            return;
        }
        NpcList[key].OnInteractive();
    }
    #region object pool

    public void OnAlloc()
    {
        NpcList.Clear();
    }

    public void OnRelease()
    {
        foreach (var kv in NpcList)
        {
            kv.Value.Release();
        }

        NpcList.Clear();
    }
    #endregion
}
