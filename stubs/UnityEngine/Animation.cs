// Stand-in for the Unity engine's animation module (UnityEngine): nothing is posed. Animation plays its clip by name
// and reports it playing for the clip's length (a looping clip while it is enabled); AnimationClip has a name and a length
// (a view names one by path and gets a placeholder, see Assets.cs); Animator is the plain component a timeline
// object carries (AnimationCurve, with its keys, is in Math.cs).
using System;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

    public class AnimationClip : Object
    {
        [SerializeField] float m_Length = 1;
        [SerializeField] WrapMode m_WrapMode;
        public float length { get => m_Length; set => m_Length = value; }
        public WrapMode wrapMode { get => m_WrapMode; set => m_WrapMode = value; }
    }

    public sealed class Animation : Behaviour
    {
        [SerializeField] AnimationClip m_Animation;
        AnimationClip m_Playing;
        double m_StartTime;

        public AnimationClip clip { get => m_Animation; set => m_Animation = value; }
        public bool isPlaying =>
            m_Playing != null && isActiveAndEnabled && (m_Playing.wrapMode == WrapMode.Loop || Time.s_Time - m_StartTime < m_Playing.length);

        /// <summary>Plays the clip of that name from its start; false (with Unity's warning) when there is none.</summary>
        public bool Play(string animation)
        {
            if (m_Animation == null || m_Animation.name != animation)
            {
                Debug.LogWarning($"The animation state {animation} could not be played because it couldn't be found!");
                return false;
            }
            m_Playing = m_Animation;
            m_StartTime = Time.s_Time;
            return true;
        }
    }

    public sealed class Animator : Behaviour { }
}
