// Stand-in for the ad SDK's rewarded video (global namespace), the SDK the game's TopOn joins to SdkManager: it shows
// nothing and pays nothing. showAd only records the request; a video is ready, or closed after being watched, only
// when a test's own call reports it (ReportLoaded, ReportClosed). Engine.Reset starts a fresh one.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RewardedVideo
{
    public static RewardedVideo Instance { get; private set; } = new RewardedVideo();
    static RewardedVideo() { Engine.Resetting += () => Instance = new RewardedVideo(); }

    readonly List<string> m_ShowRequests = new List<string>();

    /// <summary>A video of the placement is loaded and ready to show.</summary>
    public event Action<string> onAdLoaded;
    /// <summary>The video of the placement was closed; the flag tells whether it was watched to the end.</summary>
    public event Action<string, bool> onAdClosed;

    public IReadOnlyList<string> ShowRequests => m_ShowRequests;

    public void showAd(string placementId) => m_ShowRequests.Add(placementId);

    public void ReportLoaded(string placementId) => onAdLoaded?.Invoke(placementId);
    public void ReportClosed(string placementId, bool watched) => onAdClosed?.Invoke(placementId, watched);
}
