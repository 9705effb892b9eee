// Stand-in for Cinemachine: a plain camera rig. The brain on a camera follows the live virtual camera of highest
// priority (the latest enabled on a tie): each LateUpdate it moves its camera, and that virtual camera, to the x and
// y of the virtual camera's Follow target, keeping their own z. Blends are not played; a confiner only holds its shape.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Cinemachine
{
    public class CinemachineVirtualCamera : MonoBehaviour
    {
        internal static readonly List<CinemachineVirtualCamera> s_Live = new List<CinemachineVirtualCamera>();
        [SerializeField] Transform m_Follow;
        public int m_Priority = 10;
        public Transform Follow { get => m_Follow; set => m_Follow = value; }

        void OnEnable() { s_Live.Remove(this); s_Live.Add(this); }
        void OnDisable() => s_Live.Remove(this);
    }

    public class CinemachineConfiner2D : MonoBehaviour
    {
        public Collider2D m_BoundingShape2D;
    }

    [Serializable]
    public struct CinemachineBlendDefinition
    {
        public enum Style { Cut }
        public Style m_Style;
        public float m_Time;
        public CinemachineBlendDefinition(Style style, float time) { m_Style = style; m_Time = time; }
    }

    public class CinemachineBrain : MonoBehaviour
    {
        public CinemachineBlendDefinition m_DefaultBlend;

        void LateUpdate()
        {
            CinemachineVirtualCamera active = null;
            CinemachineVirtualCamera.s_Live.RemoveAll(v => v == null);
            foreach (var v in CinemachineVirtualCamera.s_Live)
                if (v.isActiveAndEnabled && (active == null || v.m_Priority >= active.m_Priority)) active = v;
            if (active == null || active.Follow == null) return;
            var f = active.Follow.position;
            var vt = active.transform;
            vt.position = new Vector3(f.x, f.y, vt.position.z);
            transform.position = new Vector3(f.x, f.y, transform.position.z);
        }
    }
}
