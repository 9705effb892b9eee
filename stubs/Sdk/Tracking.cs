// Stand-in for the tracking SDK's Tracking singleton (global namespace): sends nothing anywhere; it records what
// the game gives it (app key, logins, custom events and ad shows) for tests to read. The device
// id is generated from the machine and user names, so it is the same on every run. Engine.Reset starts a fresh record.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class Tracking
{
    public static Tracking Instance { get; private set; } = new Tracking();
    static Tracking() { Engine.Resetting += () => Instance = new Tracking(); }

    readonly List<string> m_Logins = new List<string>();
    readonly List<(string eventName, Dictionary<string, string> extra)> m_Events = new List<(string, Dictionary<string, string>)>();
    readonly List<(string adPlatform, string adId, bool success)> m_AdShows = new List<(string, string, bool)>();

    public string AppKey { get; private set; }
    public IReadOnlyList<string> Logins => m_Logins;
    public IReadOnlyList<(string eventName, Dictionary<string, string> extra)> Events => m_Events;
    public IReadOnlyList<(string adPlatform, string adId, bool success)> AdShows => m_AdShows;

    public void init(string appKey, string channelId)
    {
        AppKey = appKey;
    }

    public string getDeviceId()
    {
        var hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
        return Convert.ToHexString(hash, 0, 16).ToLowerInvariant();
    }

    public void login(string accountId) => m_Logins.Add(accountId);
    public void setEvent(string eventName, Dictionary<string, string> extra) => m_Events.Add((eventName, extra));
    public void setTrackAdClick(string adPlatform, string adId) { }
    public void setTrackAdShow(string adPlatform, string adId, bool success) => m_AdShows.Add((adPlatform, adId, success));
}
