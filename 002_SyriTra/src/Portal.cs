/*
 * A portal entity whose template comes from the portal table. Interacting with it touches all its
 * dots, then queues a chunk-loading process for the template's map id.
 */
using Data.PB;
using GF.Common.Data;
using GF.Timer;
using SyriTra;
using UnityEngine;

public class Portal : Entity
{
    public WordPortalEntity MyTemplate
    {
        get; private set;
    }    


    public override void InitData(int templateId, Chunk chunk)
    {
        // A non-positive id leaves both the chunk and the template unset.
        if (templateId <= 0)
        {
            return;
        }
        MyChunk = chunk;
        MyTemplate = GameEntry.DataTable.WordPortalDB.GetEntity(templateId);
       
    }

    public override void Release()
    {
        MyTemplate = null;
        GameEntry.ObjPool.Release(this);
    }

    public override void OnInteractive()
    {
        var ret = false;
        // Every dot is touched, and ret is true when any of them reacted.
        foreach (var dot in DotBaseList)
        {
            ret |= dot.OnTouch();
        }


        var process = GameEntry.ObjPool.Alloc<WordLoadChunkProcess>();
        process.SetMapId(MyTemplate.MapId,MyTemplate.Id);
        // When any dot reacted to the touch, adding the process is delayed by one second through
        // the timer; otherwise it is added at once.
        if (ret)
        {
            GameEntry.Timer.scheduleOnce(1.0f, (f) =>
            {
                GameEntry.Fight.AddBackgroudProcess(process);
            });
        }
        else
        {
            GameEntry.Fight.AddBackgroudProcess(process);
        }



    }

}
