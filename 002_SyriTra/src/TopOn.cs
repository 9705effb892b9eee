using UnityEngine;
using GF.Core.Event;
using GFScripts.WordGame;
using Framework.Timer;
using SyriTra;

/// <summary>
/// Joins the ad SDK's rewarded video to SdkManager: ready videos, show requests and closed videos.
/// </summary>
public class TopOn
{
    public TopOn(TopOnComponent component)
    {
        RewardedVideo.Instance.onAdLoaded += placementId => GameEntry.Sdk.AddVideoAdReady(placementId);
        RewardedVideo.Instance.onAdClosed += onVideoClosed;
        GameEntry.Event.AddListenner((int)EventEnum.on_sdk_show_video, onShowVideo);
    }

    void onShowVideo(int eventID, bool isImmediately, GF.Core.Event.IUserData userData)
    {
        RewardedVideo.Instance.showAd((userData as CommonEvent).StringValue);
    }

    // The finish event carries "platform:adId", as TrackingIO reads it, and whether the video was watched.
    void onVideoClosed(string placementId, bool watched)
    {
        var eventData = GameEntry.Event.GetUserData<CommonEvent>();
        eventData.StringValue = "TopOn:" + placementId;
        eventData.BoolValue = watched;
        GameEntry.Event.SendImmediately((int)EventEnum.level_sdk_video_finish, eventData);
    }
}
