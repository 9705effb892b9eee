/*
 * Bridges the analytics tracking SDK into the event system. It registers itself with SdkManager on
 * construction. Its one-time init logs in with the device id and passes that id to SdkManager as
 * UUID. From then on it forwards custom events, ad clicks and video finishes to the tracking
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;
using GF.Core.Event;
using GFScripts.WordGame;
using SyriTra;

public class TrackingIO : ISdk
{
    TrackingIOComponent component;
    bool _inited;

    public TrackingIO(TrackingIOComponent component)
    {
        this.component = component;
        GameEntry.Sdk.AddSdk(this);

    }

    public bool InitSdk()
    {
        // A second call returns false, so AddSdk leaves this instance out of the list.
        if (_inited)
        {
            return false;
        }
        _inited = true;


        Tracking.Instance.init(component.Appkey, component.ChannelId);
        string uuid = Tracking.Instance.getDeviceId();

        Tracking.Instance.login(uuid);
        // Custom analytics events go to the tracking side from here on, the login event below included.
        GameEntry.Event.AddListenner((int)EventEnum.level_sdk_customevent, onCustomEvent);

        GameEntry.Sdk.SetCustomUUID(uuid);

        GameEntry.Event.AddListenner((int)EventEnum.level_sdk_video_finish, onVideoFinish);
        GameEntry.Event.AddListenner((int)EventEnum.level_sdk_video_click, onVideoClicked);

        return true;
    }

    void onCustomEvent(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        SDKEvent eventData = userData as SDKEvent;
        // Holds at most one extra parameter; with no ParamName the event goes out with an empty
        // dictionary.
        var extra = new Dictionary<string, string>();
        if (!string.IsNullOrEmpty(eventData.ParamName))
        {
            extra[eventData.ParamName] = eventData.ParamValue;
        }
        Tracking.Instance.setEvent(eventData.EventId.ToString(), extra);
    }

    void onVideoClicked(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        CommonEvent eventData = userData as CommonEvent;
        if (string.IsNullOrEmpty(eventData.StringValue))
        {
            return;
        }

        // Expects "platform:id". For example "a : b" gives "a" and "b" after trimming, parts past
        // the second are ignored, and a string with no colon is dropped.
        var parts = eventData.StringValue.Split(new char[] { ':' });
        if (parts.Length < 2)
        {
            return;
        }
        Tracking.Instance.setTrackAdClick(parts[0].Trim(), parts[1].Trim());
    }

    void onVideoFinish(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        CommonEvent eventData = userData as CommonEvent;
        if (string.IsNullOrEmpty(eventData.StringValue))
        {
            return;
        }

        var parts = eventData.StringValue.Split(new char[] { ':' });
        if (parts.Length < 2)
        {
            return;
        }
        Tracking.Instance.setTrackAdShow(parts[0].Trim(), parts[1].Trim(), eventData.BoolValue);
    }
}
