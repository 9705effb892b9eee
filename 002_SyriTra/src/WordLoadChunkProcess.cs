/*
 * A level-flow step that requests a map change, opens the loading form, and stays Running until a
 * chunk-load event reports the expected map. The target map is LevelFlowData.EventId when flow
 * data exists, otherwise the mapId given to SetMapId, which must then be called before OnEnter.
 * The spawn portal always comes from SetMapId and is -1 without it.
 */
using GF.Core.Event;
using SyriTra;
using UnityEngine;

public class WordLoadChunkProcess : ProcessBase
{

    int mapId = -1;
    int portalId = -1;


    bool isLoading = false;

    public override void OnEnter()
    {
        GameEntry.Event.AddListenner((int)GameEventEnum.ChunkLoadSuccessfully, OnMapLoadEnd);
        base.OnEnter();

        //从传送点进入地图
        int id=LevelFlowData!=null ? int.Parse(LevelFlowData.EventId) : mapId;

        var evt= GameEntry.Event.GetUserData<WordChangeEvent>();
        
        evt.MapId = id;//地图id
        evt.PortalId = portalId;//出生传送点id 

        evt.LevelId = GameEntry.Fight.LevelData.Id;//传送后且保持当前战斗状态的levelid

        GameEntry.UI.OpenUIForm(UIFormId.UIMapLoading);
        GameEntry.Event.SendImmediately(EventID.WordChangeRequest, evt);
        isLoading = true;
    }

    /// <summary>
    /// Sets the fallback map and the spawn portal. OnLeave resets both, so this must be called
    /// again before each reuse.
    /// </summary>
    public void SetMapId(int mapId,int portalId)
    {
        this.mapId = mapId;
        this.portalId = portalId;
    }


    public override ProcessResult OnExecute(float deltaTime)
    {
        if (isLoading)
        {
            return ProcessResult.Running;
        }

        return ProcessResult.Success;
    }




    public override void OnLeave()
    {
        GameEntry.Event.RemoveListenner((int)GameEventEnum.ChunkLoadSuccessfully, OnMapLoadEnd);
        isLoading = false;
        mapId= 0;
        portalId= -1;
        base.OnLeave();
    }

    private void OnMapLoadEnd(int eventID, bool isImmediately, IUserData userData)
    {

        if (!(userData is CommonEvent commonUserData)) return;

        var id = LevelFlowData != null ? int.Parse(LevelFlowData.EventId) : mapId;
        // The event's IntValue is the loaded map ID. A match ends loading, and any other ID
        // throws.
        if (commonUserData.IntValue == id)
        {
            isLoading = false;
            return;
        }
        throw new System.Exception($"加载了错误的地图,加载的 mapid{commonUserData.IntValue}，需要加载的id{id}");


    }
}
