using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// An effect of the headshot banner that shows and stops.
    /// </summary>
    public abstract class HeadShotBase : MonoBehaviour
    {
        public abstract void StartShow();
        public abstract void StopShow();
    }
}
