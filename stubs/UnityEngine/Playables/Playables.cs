// Stand-in for the Unity engine (UnityEngine.Playables): the PlayableDirector and the playable types timeline clips use.
// A director plays its asset's clips: while it plays (GameTime modes) its time advances by the frame's delta and the
// clips are evaluated each frame, after the scripts' Update; in Manual mode the caller sets time and calls Evaluate.
// Evaluating fires OnBehaviourPlay on a clip's behaviour when the time enters the clip [start, end) and
// OnBehaviourPause when it leaves it, or when the director pauses or stops.
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public enum DirectorWrapMode { Hold, Loop, None }
    public enum DirectorUpdateMode { DSPClock, GameTime, UnscaledGameTime, Manual }
    public enum PlayState { Paused, Playing }

    /// <summary>Per-frame information handed to a behaviour's callbacks.</summary>
    public struct FrameData { }

    /// <summary>The graph a director builds when it plays; playables are created in it.</summary>
    public struct PlayableGraph { }

    /// <summary>A node of a playing graph: a clip's behaviour with its place on the timeline, or the root of the clips.</summary>
    internal sealed class PlayableNode
    {
        internal PlayableBehaviour Behaviour;
        internal double Start, Duration;
        internal bool Playing;
        internal readonly List<PlayableNode> Inputs = new List<PlayableNode>();
    }

    public struct Playable
    {
        internal PlayableNode m_Node;
        internal Playable(PlayableNode node) { m_Node = node; }
    }

    public static class PlayableExtensions
    {
        public static double GetDuration(this Playable playable) => playable.m_Node?.Duration ?? 0;
    }

    public abstract class PlayableBehaviour
    {
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
    }

    public struct ScriptPlayable<T> where T : PlayableBehaviour, new()
    {
        internal PlayableNode m_Node;
        /// <summary>A playable running a copy of the template (its fields copied), as each graph gets its own.</summary>
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            var behaviour = template == null ? new T() : (T)s_Clone.Invoke(template, null);
            return new ScriptPlayable<T> { m_Node = new PlayableNode { Behaviour = behaviour } };
        }
        public static implicit operator Playable(ScriptPlayable<T> p) => new Playable(p.m_Node);
        static readonly System.Reflection.MethodInfo s_Clone = typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
    }

    public struct PlayableBinding
    {
        public PlayableBinding(string streamName, Object sourceObject, Type outputTargetType)
        {
            this.streamName = streamName; this.sourceObject = sourceObject; this.outputTargetType = outputTargetType;
        }
        public string streamName { get; set; }
        public Object sourceObject { get; set; }
        public Type outputTargetType { get; set; }
    }

    public abstract class PlayableAsset : ScriptableObject
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        public virtual double duration => 0;
        public virtual IEnumerable<PlayableBinding> outputs => Array.Empty<PlayableBinding>();
    }

    public class PlayableDirector : Behaviour
    {
        static readonly List<PlayableDirector> s_Playing = new List<PlayableDirector>();
        static PlayableDirector()
        {
            Engine.Updating += StepAll;
            Engine.Resetting += s_Playing.Clear;
        }

        [SerializeField] PlayableAsset m_PlayableAsset;
        [SerializeField] bool m_PlayOnAwake = true;
        [SerializeField] DirectorWrapMode m_WrapMode = DirectorWrapMode.Hold;
        [SerializeField] DirectorUpdateMode m_UpdateMode = DirectorUpdateMode.GameTime;
        readonly Dictionary<Object, Object> m_Bindings = new Dictionary<Object, Object>();
        PlayableNode m_Root;

        public PlayableAsset playableAsset { get => m_PlayableAsset; set { if (value != m_PlayableAsset) { Stop(); m_PlayableAsset = value; } } }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }
        public DirectorWrapMode extrapolationMode { get => m_WrapMode; set => m_WrapMode = value; }
        public DirectorUpdateMode timeUpdateMode { get => m_UpdateMode; set => m_UpdateMode = value; }
        public double time { get; set; }
        public double duration => m_PlayableAsset != null ? m_PlayableAsset.duration : 0;
        public PlayState state { get; private set; }

        void Awake() { if (m_PlayOnAwake) Play(); }
        void OnDisable() => Stop();

        public void Play()
        {
            if (m_PlayableAsset == null) return;
            Build();
            state = PlayState.Playing;
            if (!s_Playing.Contains(this)) s_Playing.Add(this);
        }

        /// <summary>Holds the time where it is; the clips playing now are paused.</summary>
        public void Pause()
        {
            if (state != PlayState.Playing) return;
            state = PlayState.Paused;
            s_Playing.Remove(this);
            PauseClips();
        }

        /// <summary>Ends playback: the clips playing now are paused, the graph is dropped and the time goes back to 0.</summary>
        public void Stop()
        {
            state = PlayState.Paused;
            s_Playing.Remove(this);
            PauseClips();
            m_Root = null;
            time = 0;
        }

        /// <summary>Brings the clips to the current time: the ones it enters start playing, the ones it left pause.</summary>
        public void Evaluate()
        {
            if (m_PlayableAsset == null) return;
            Build();
            foreach (var clip in m_Root.Inputs.ToArray())
            {
                bool inside = time >= clip.Start && time < clip.Start + clip.Duration;
                if (inside == clip.Playing || clip.Behaviour == null) continue;
                clip.Playing = inside;
                if (inside) clip.Behaviour.OnBehaviourPlay(new Playable(clip), new FrameData());
                else clip.Behaviour.OnBehaviourPause(new Playable(clip), new FrameData());
            }
        }

        public void SetGenericBinding(Object key, Object value) => m_Bindings[key] = value;

        void Build() { if (m_Root == null) m_Root = m_PlayableAsset.CreatePlayable(new PlayableGraph(), gameObject).m_Node ?? new PlayableNode(); }

        void PauseClips()
        {
            if (m_Root == null) return;
            foreach (var clip in m_Root.Inputs.ToArray())
                if (clip.Playing) { clip.Playing = false; clip.Behaviour?.OnBehaviourPause(new Playable(clip), new FrameData()); }
        }

        /// <summary>One frame of every playing director that runs on game time.</summary>
        static void StepAll()
        {
            foreach (var d in s_Playing.ToArray())
            {
                if (d.m_Destroyed) { s_Playing.Remove(d); continue; }
                if (d.state != PlayState.Playing || d.m_UpdateMode == DirectorUpdateMode.Manual || !d.isActiveAndEnabled) continue;
                d.time += d.m_UpdateMode == DirectorUpdateMode.UnscaledGameTime ? Time.unscaledDeltaTime : Time.deltaTime;
                double end = d.duration;
                if (d.time >= end)
                {
                    if (d.m_WrapMode == DirectorWrapMode.Loop && end > 0) d.time %= end;
                    else d.time = end;
                }
                d.Evaluate();
                // Wrap mode None ends playback at the end: the director stops and its time goes back to 0.
                if (d.time >= end && d.m_WrapMode == DirectorWrapMode.None) d.Stop();
            }
        }
    }
}
