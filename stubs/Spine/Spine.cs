// Stand-in for the Spine runtime (Spine, Spine.Unity): nothing is drawn or posed. SkeletonAnimation keeps the
// animation state the scripts set and read (which animation plays on which track, looping or not) and the
// skeleton's tint colour.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class Animation
    {
        public Animation(string name) { Name = name; }
        public string Name { get; }
    }

    public class TrackEntry
    {
        public Animation animation;
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
    }

    /// <summary>The animation playing on each track.</summary>
    public class AnimationState
    {
        readonly Dictionary<int, TrackEntry> m_Tracks = new Dictionary<int, TrackEntry>();
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            var entry = new TrackEntry { animation = new Animation(animationName), TrackIndex = trackIndex, Loop = loop };
            m_Tracks[trackIndex] = entry;
            return entry;
        }
        public void ClearTrack(int trackIndex) => m_Tracks.Remove(trackIndex);
        public TrackEntry GetCurrent(int trackIndex) => m_Tracks.TryGetValue(trackIndex, out var e) ? e : null;
    }

    public class Skeleton
    {
        public float r = 1, g = 1, b = 1, a = 1;
        /// <summary>Bones and slots back to the setup pose; there are none here, and the tint is kept (as in Spine).</summary>
        public void SetToSetupPose() { }
    }
}

namespace Spine.Unity
{
    public class SkeletonRenderer : MonoBehaviour
    {
        [System.NonSerialized] public Skeleton skeleton = new Skeleton();
        public Skeleton Skeleton => skeleton;
    }

    public class SkeletonAnimation : SkeletonRenderer
    {
        /// <summary>The animation a view starts on track 0.</summary>
        [SerializeField] protected string _animationName;
        public bool loop;
        [System.NonSerialized] public AnimationState state = new AnimationState();
        public AnimationState AnimationState => state;

        protected virtual void Awake()
        {
            if (!string.IsNullOrEmpty(_animationName) && state.GetCurrent(0) == null) state.SetAnimation(0, _animationName, loop);
        }
    }

    public static class SkeletonExtensions
    {
        public static void SetColor(this Skeleton skeleton, Color color)
        {
            skeleton.r = color.r; skeleton.g = color.g; skeleton.b = color.b; skeleton.a = color.a;
        }
    }
}
