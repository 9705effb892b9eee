/*
 * Lets a Lean Touch finger drag this object. A finger down that did not start over GUI reparents
 * it under dragParent, and each frame it moves by the fingers' screen delta. When the last tracked
 * finger lifts, it returns to its original parent at local zero. oriParent is taken from the
 * current parent on enable, replacing any value set in the Inspector.
 */
using System.Collections.Generic;
using Lean.Touch;
using UnityEngine;

public class PropInputMgr : MonoBehaviour
{
    public Transform oriParent;
    public Transform dragParent;
    private Transform target;

    void OnEnable()
    {
        m_FingerIndexList.Clear();
        LeanTouch.OnFingerDown += HandleFingerDown;
        LeanTouch.OnFingerUp += HandleFingerUp;
        target = this.transform;
        oriParent = this.transform.parent;
    }

    void OnDisable()
    {
        m_FingerIndexList.Clear();
        LeanTouch.OnFingerDown -= HandleFingerDown;
        LeanTouch.OnFingerUp -= HandleFingerUp;
    }

    void HandleFingerDown(LeanFinger finger)
    {
        if (finger.StartedOverGui) return;

        // Finger indices are tracked so that only fingers that went down here count on release.
        m_FingerIndexList.Add(finger.Index);
        target.SetParent(dragParent);
    }

    void HandleFingerUp(LeanFinger finger)
    {
        // Only the last dragging finger's up snaps the object back to its enabled-time parent and
        // origin; fingers that were never added on down change nothing.
        if (!m_FingerIndexList.Remove(finger.Index) || m_FingerIndexList.Count > 0) return;
        target.SetParent(oriParent);
        target.localPosition = Vector3.zero;
    }

    private void Update()
    {
        if (LeanTouch.Fingers.Count <= 0) return;
        HandlePropDrag();
    }

    void HandlePropDrag()
    {
        Vector2 screenDelta = GetFingerScreenDelta();
        if (screenDelta == Vector2.zero) return;
        if (target != null)
        {
            // The screen delta is added directly to local x and y, and z is set to 0.
            var pos = this.transform.localPosition;
            this.transform.localPosition = new Vector3(pos.x + screenDelta.x, pos.y + screenDelta.y, 0);
        }
    }

    private Vector2 GetFingerScreenDelta()
    {
        List<LeanFinger> fingers = Use.GetFingers();
        if (fingers.Count <= 0) return Vector2.zero;

        return LeanGesture.GetScreenDelta(fingers);
    }

    private List<int> m_FingerIndexList = new List<int>();
    private LeanFingerFilter Use = new LeanFingerFilter(true);
}
