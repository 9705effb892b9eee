// Stand-in for Lean Touch (Lean.Touch): fingers made from the engine's Input touches. Once a frame (when the
// fingers are first read, or after the scripts' Update) a new touch becomes a finger and raises OnFingerDown, a
// touch that ended or went away raises OnFingerUp and is dropped, and the others take the touch's position.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Lean.Touch
{
    public class LeanFinger
    {
        public int Index;
        public bool StartedOverGui;
        public Vector2 ScreenPosition, LastScreenPosition;
    }

    public class LeanTouch : MonoBehaviour
    {
        static readonly List<LeanFinger> s_Fingers = new List<LeanFinger>();
        static int s_PolledFrame = -1;
        public static event Action<LeanFinger> OnFingerDown, OnFingerUp;

        static LeanTouch()
        {
            Engine.Updating += Poll;
            Engine.Resetting += () => { s_Fingers.Clear(); s_PolledFrame = -1; };
        }

        /// <summary>The fingers touching the screen this frame.</summary>
        public static List<LeanFinger> Fingers { get { Poll(); return s_Fingers; } }

        static void Poll()
        {
            if (s_PolledFrame == Time.frameCount) return;
            s_PolledFrame = Time.frameCount;
            var seen = new HashSet<int>();
            for (int i = 0; i < Input.touchCount; i++)
            {
                var touch = Input.GetTouch(i);
                var finger = s_Fingers.Find(f => f.Index == touch.fingerId);
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) continue;
                seen.Add(touch.fingerId);
                if (finger == null)
                {
                    finger = new LeanFinger
                    {
                        Index = touch.fingerId,
                        StartedOverGui = EventSystem.current != null && EventSystem.current.IsPointerOverGameObject(),
                        ScreenPosition = touch.position, LastScreenPosition = touch.position - touch.deltaPosition,
                    };
                    s_Fingers.Add(finger);
                    OnFingerDown?.Invoke(finger);
                    continue;
                }
                finger.LastScreenPosition = touch.position - touch.deltaPosition;
                finger.ScreenPosition = touch.position;
            }
            foreach (var finger in s_Fingers.ToArray())
                if (!seen.Contains(finger.Index))
                {
                    s_Fingers.Remove(finger);
                    OnFingerUp?.Invoke(finger);
                }
        }
    }

    public struct LeanFingerFilter
    {
        public bool IgnoreStartedOverGui;
        public LeanFingerFilter(bool ignoreStartedOverGui) { IgnoreStartedOverGui = ignoreStartedOverGui; }
        public List<LeanFinger> GetFingers()
        {
            var list = new List<LeanFinger>(LeanTouch.Fingers);
            if (IgnoreStartedOverGui) list.RemoveAll(f => f.StartedOverGui);
            return list;
        }
    }

    public static class LeanGesture
    {
        /// <summary>How far the fingers' centre moved on screen since the last frame.</summary>
        public static Vector2 GetScreenDelta(List<LeanFinger> fingers)
        {
            if (fingers == null || fingers.Count == 0) return Vector2.zero;
            Vector2 now = Vector2.zero, last = Vector2.zero;
            foreach (var f in fingers) { now += f.ScreenPosition; last += f.LastScreenPosition; }
            return (now - last) / fingers.Count;
        }
    }
}
