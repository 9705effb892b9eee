/*
 * Tracks SDK adapters, login state, a session UUID and which rewarded videos are ready, and talks
 * to the adapters only through events. An adapter reports a ready video through AddVideoAdReady.
 * The caller sets a callback, picks a name and calls ShowVideoAd, which uses up that name and
 * fires the show event. The finish event fills the one shared result object and runs the callback
 * once. A generated id stands in as UUID until SetCustomUUID replaces it, and logout restores it.
 */
using System;
using System.Collections.Generic;
using Framework.Timer;
using GF.Core.Event;
using GFScripts.WordGame;
using SyriTra;
using UnityEngine;

/// <summary>
/// Handed to the video callback: Tag matches the value ShowVideoAd returned, and Finished comes
/// from the finish event's BoolValue.
/// </summary>
public class VideoAdResult
{
    public int Tag;
    public string Reason;
    public bool Finished;
}

public class SdkManager
{
    public SdkManager()
    {
        _videoAdReadyMap = new Dictionary<string, bool>();
        _sdkList = new List<ISdk>();
        Enabled = false;
        // Starts at 1 and is raised before each show, so the first ShowVideoAd returns 2 and no
        // valid tag is ever -1.
        AdVideoTag = 1;

        GameEntry.Event.AddListenner((int)EventEnum.on_sdk_logout, onLogout);
        // The "UUID::" prefix is how SetCustomUUID tells that UUID still holds this generated
        // fallback.
        _uuid = "UUID::" + Guid.NewGuid().ToString("N");
        UUID = _uuid;
    }

    int AdVideoTag;
    Dictionary<string, bool> _videoAdReadyMap;

    public bool Enabled { get; private set; }
    public string UUID { get; private set; }

    List<ISdk> _sdkList;
    bool _hasVideoAdInit;

    void onLogout(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        _login = false;
        GameEntry.UI.OpenUIForm(UIFormId.UILoading, null);
        UUID = _uuid;
    }

    public void SendCustomEvent(SDKEventID id, string paramKey = null, string paramValue = null)
    {
        SDKEvent data = GameEntry.Event.GetUserData<SDKEvent>();
        data.EventId = id;
        data.ParamName = paramKey;
        data.ParamValue = paramValue;
        GameEntry.Event.SendImmediately((int)EventEnum.level_sdk_customevent, data);
    }

    bool _login;
    string _uuid;
    /// <summary>
    /// Returns true when no SDK is enabled or a login already happened. Otherwise it only fires the
    /// login request and returns false; _login is set later by SetCustomUUID.
    /// </summary>
    public bool Login()
    {
        if (!Enabled)
        {
            return true;
        }
        if (_login)
        {
            return true;
        }

        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        GameEntry.Event.SendImmediately((int)EventEnum.level_sdk_login, eventData);

        return false;
    }

    public void AddSdk(ISdk value)
    {
        // Removing first keeps duplicates out of the list. If InitSdk then fails, the adapter
        // stays out and Enabled is left as it was.
        if (_sdkList.Contains(value)) _sdkList.Remove(value);

        if (!value.InitSdk()) return;

        _sdkList.Add(value);

        Enabled = true;
    }

    public void SetCustomUUID(string value)
    {
        _login = true;
        GameEntry.UI.CloseUIForm(UIFormId.UILoading);

        // Only the first id after startup or logout replaces the fallback, and the Login event
        // carries the generated id, not the new one.
        if (UUID.StartsWith("UUID::"))
        {
            UUID = value;
            SendCustomEvent(SDKEventID.Login, "UUID", _uuid);
        }
        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        eventData.StringValue = value;
        GameEntry.Event.SendImmediately((int)EventEnum.level_sdk_login_uuid, eventData);
    }

    public bool DebugMode = true;
    public string GetVideoAdReadyName()
    {
        // Returns the first ready name in dictionary order. With none ready it fires the
        // change-scene event and returns null, which ShowVideoAd rejects with -1.
        foreach (var item in _videoAdReadyMap)
        {
            if (item.Value)
            {
                return item.Key;
            }
        }


        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        GameEntry.Event.SendImmediately((int)EventEnum.level_sdk_change_scene, eventData);

        return null;
    }

    Action<VideoAdResult> videoFinishCallback;
    public void SetVideoCallback(Action<VideoAdResult> callback)
    {
        videoFinishCallback = callback;
    }

    VideoAdResult videoAdResult;
    public int ShowVideoAd(string name, string reason = null)
    {
        if (string.IsNullOrEmpty(name))
        {
            return -1;
        }

        if (!_videoAdReadyMap.ContainsKey(name))
        {
            return -1;
        }


        if (!_videoAdReadyMap[name])
        {
            return -1;
        }


        AdVideoTag++;

        if (videoAdResult == null)
        {
            videoAdResult = new VideoAdResult();
        }
        videoAdResult.Tag = AdVideoTag;
        videoAdResult.Reason = reason;
        videoAdResult.Finished = false;

        // Each ready report allows one show: the entry is removed here and only AddVideoAdReady
        // adds it back.
        _videoAdReadyMap.Remove(name);
        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        eventData.StringValue = name;
        GameEntry.Event.SendImmediately((int)EventEnum.on_sdk_show_video, eventData);
        return AdVideoTag;
    }

    public void AddVideoAdReady(string name)
    {
        if (!_videoAdReadyMap.ContainsKey(name))
        {
            _videoAdReadyMap.Add(name, true);
        }
        else
        {
            _videoAdReadyMap[name] = true;
        }
        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        eventData.StringValue = name;
        GameEntry.Event.SendImmediately((int)EventEnum.on_sdk_video_ready, eventData);

        // The finish listener is registered only once, on the first ready report.
        if (!_hasVideoAdInit)
        {
            _hasVideoAdInit = true;
            videoAdInit();
        }
    }


    void videoAdInit()
    {
        GameEntry.Event.AddListenner((int)EventEnum.level_sdk_video_finish, onVideoFinish);
    }

    void onVideoFinish(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        CommonEvent eventData = userData as CommonEvent;
        if (eventData == null)
        {
            return;
        }
        // Clearing before the call makes each callback run at most once. The analytics event is
        // sent even when there is no callback.
        Action<VideoAdResult> cb = videoFinishCallback;
        videoFinishCallback = null;
        if (cb != null && videoAdResult != null)
        {
            videoAdResult.Finished = eventData.BoolValue;
            cb(videoAdResult);
        }
        SendCustomEvent(SDKEventID.AD, "type", eventData.BoolValue ? "1" : "0");
    }
}
