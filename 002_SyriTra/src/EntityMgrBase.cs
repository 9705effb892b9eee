/*
 * Base for per-chunk entity managers: it keeps the chunk passed to Init, returns itself to the
 * object pool on Release, and counts the keys that use a template.
 */
using GF.Common.Data;
using SyriTra;
using System.Collections.Generic;
using UnityEngine;

public abstract class EntityMgrBase
{
    protected Chunk MyChunk
    {
        get; set;
    }

    public void Init(Chunk chunk)
    {
        MyChunk = chunk;
    }

    public virtual void Release()
    {
        GameEntry.ObjPool.Release(this);
    }



    /// <summary>
    /// key中模板id等于templateId的数量
    /// </summary>
    protected int ContainsKeysNum(List<Vector2Int> keys, int templateId)
    {
        // For example, keys (7,0), (7,1) and (3,0) with templateId 7 give 2.
        int i = 0;
        foreach (var k in keys)
        {
            if (k.x == templateId)
            {
                i++;
            }
        }

        return i;
    }

    public virtual void OnInteractive(Vector2Int key)
    {

    }
}
