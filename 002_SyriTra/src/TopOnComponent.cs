using UnityEngine;

/// <summary>
/// Scene component of the ad SDK: it starts TopOn when the scene wakes.
/// </summary>
public class TopOnComponent : MonoBehaviour
{
    void Awake()
    {
        new TopOn(this);
    }
}
