using UnityEngine;

/// <summary>
/// Scene component of the tracking SDK: its keys, and the TrackingIO it starts when the scene wakes.
/// </summary>
public class TrackingIOComponent : MonoBehaviour
{
    public string Appkey;
    public string ChannelId;

    void Awake()
    {
        new TrackingIO(this);
    }
}
