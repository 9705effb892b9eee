/*
 * Runs the world map change transition. A WordChangeRequest stores the target map, level and
 * portal, closes the joystick and backpack, and asks ChunkList to load the map. MapLoadingStart
 * gives the total, and MapLoadingChanged gives the progress target. LateUpdate walks a shown count
 * toward that target and, when a previous chunk exists, ties the canvas alpha to it. When counting
 * finishes, it hides the old chunk, plays the map sound and sends ChunkLoadSuccessfully. It then
 * fades the canvas over a time equal to the load duration before reopening the joystick and
 * backpack.
 */
using GF.Core.Event;
using GF.Threads.Tasks;
using GF.UI;
using SyriTra;
using UnityEngine;

public class UI_MapLoading : UIFormBase
{
    private enum LoadingState
    {
        waiting = 0,
        start = 1,
        loading = 2,
        end = 3
    }

    CanvasGroup _group;

    int mapId, levelId, portalId;
    Chunk lastChunk;

    private int totalNum; // 显示数的上限
    private int targetNum; // 加载数目标
    private int currentNum; // 实际显示数

    private LoadingState state;

    /// <summary>
    /// interval is the time from MapLoadingStart to the finish, and speed is its inverse, so the
    /// fade removes one full unit of alpha over one interval.
    /// </summary>
    private float startTime;
    private float interval;
    private float speed;

    /// <summary>
    /// Once true, further progress events no longer set the state back to loading.
    /// </summary>
    private bool isLoaded;


    protected override void OnInitFormData(object userData)
    {
        Framework.Manifest mf = GetComponent<Framework.Manifest>();
        _group = mf.GetItem<CanvasGroup>("canvas_group");
    }

    protected override void OnOpenForm(object userData)
    {
        // Listeners live only while the form is open and are removed in OnCloseForm.
        GameEntry.Event.AddListenner(EventId.MapLoadingStart, OnMapLoadStart);
        GameEntry.Event.AddListenner(EventId.MapLoadingChanged, OnMapLoading);
        GameEntry.Event.AddListenner(EventID.WordChangeRequest, OnWordChangeMap);

        _group.alpha = 0;
    }

    void OnMapLoadStart(int eventID, bool isImmediately, IUserData userData)
    {
        var args = userData as CommonEvent;

        if (args == null)
        {
            return;
        }

        startTime = Time.time;
        totalNum = args.IntValue; // dot 总数
        currentNum = targetNum = 0;
        state = LoadingState.start;
    }

    void OnWordChangeMap(int eventID, bool isImmediately, IUserData userData)
    {
        totalNum = currentNum = targetNum = 0;
        _group.alpha = 0;
        state = LoadingState.waiting;
        var worldEvent = userData as WordChangeEvent;
        mapId = worldEvent.MapId;
        levelId = worldEvent.LevelId;
        portalId = worldEvent.PortalId;

        GameEntry.AudioMgr.StopBackgroundMusic();
        GameEntry.UI.CloseUIForm(UIFormId.UIJoystick);
        GameEntry.UI.CloseUIForm(UIFormId.UIBackPack);

        // With no current chunk, the canvas is shown fully at once. Otherwise alpha follows
        // progress in LateUpdate.
        lastChunk = GameEntry.ChunkList.CurrentChunk;
        if (lastChunk == null)
        {
            _group.alpha = 1;
        }

        isLoaded = false;
        GameEntry.ChunkList.LoadChunk(mapId);
    }

    void OnMapLoading(int eventID, bool isImmediately, IUserData userData)
    {
        var args = userData as CommonEvent;
        if (args == null)
        {
            return;
        }

        if (!isLoaded)
        {
            state = LoadingState.loading;
        }

        targetNum = args.IntValue;
    }

    void LateUpdate()
    {
        if (state == LoadingState.waiting)
        {
            return;
        }

        // With a total of 0, this holds on the first frame after start, so the load ends at once.
        if (targetNum >= totalNum)
        {
            isLoaded = true;
            state = LoadingState.end;
        }

        if (currentNum < targetNum)
        {
            // The shown count climbs 2 per frame and can pass the target by one. For example, from
            // 4 toward a target of 5 it becomes 6.
            currentNum += 2;
        }

        if (lastChunk != null)
        {
            _group.alpha = currentNum / (float) totalNum;
        }

        // Finishing needs both the end state and the shown count to catch up. For example, with a
        // total of 10 and a target of 10, the end state is set at once, but from 0 the finish
        // waits five frames.
        if (currentNum >= totalNum && state == LoadingState.end)
        {
            state = LoadingState.waiting;
            _group.alpha = 1;
            interval = Time.time - startTime;
            speed = 1 / interval;
            if (lastChunk != null)
            {
                lastChunk.RemoveDot(GameEntry.Fight.Player);
                GameEntry.ChunkList.HideChunk(lastChunk.MapData.Id);
            }

            GameEntry.AudioMgr.PlayMapSound(mapId);
            var e = GameEntry.Event.GetUserData<CommonEvent>();
            e.IntValue = mapId;
            e.IntValue2 = portalId;
            GameEntry.Event.SendImmediately((int) GameEventEnum.ChunkLoadSuccessfully, e);
            GameEntry.Timer.schedule(
                interval, // duration
                f => { ChangeOver(); }, // callback 
                f =>
                {
                    _group.alpha -=
                        Time.deltaTime * speed; // loop 
                },
                1);
        }
    }

    private void ChangeOver()
    {
        GameEntry.UI.OpenUIForm(UIFormId.UIJoystick);
        GameEntry.UI.OpenUIForm(UIFormId.UIBackPack);
    }

    protected override void OnCloseForm()
    {
        GameEntry.Event.RemoveListenner(EventId.MapLoadingStart, OnMapLoadStart);
        GameEntry.Event.RemoveListenner(EventId.MapLoadingChanged, OnMapLoading);
        GameEntry.Event.RemoveListenner(EventID.WordChangeRequest, OnWordChangeMap);
    }
}
