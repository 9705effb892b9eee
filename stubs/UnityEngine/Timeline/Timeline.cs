// Stand-in for the Unity engine's Timeline package (UnityEngine.Timeline): a timeline asset made of tracks of clips,
// written inline in a view or a .asset file:
//   "playableAsset": { "type": "UnityEngine.Timeline.TimelineAsset", "tracks": [ { "type": "UnityEngine.Timeline.TrackAsset",
//     "name": "Dialog", "clips": [ { "start": 0, "duration": 2, "displayName": "Hello",
//     "asset": { "type": "SyriTra.ShowDialog", "Id": 1 } } ] } ] }
// Its duration is the end of its last clip; each clip's asset makes the playable the director runs for it.
using System;
using System.Collections.Generic;
using UnityEngine.Playables;

namespace UnityEngine.Timeline
{
    public class TimelineAsset : PlayableAsset
    {
        [SerializeField] List<TrackAsset> m_Tracks = new List<TrackAsset>();
        public List<TrackAsset> tracks { get => m_Tracks; set => m_Tracks = value; }

        public override double duration
        {
            get
            {
                double end = 0;
                foreach (var track in m_Tracks) foreach (var clip in track.GetClips()) end = Math.Max(end, clip.end);
                return end;
            }
        }

        public override IEnumerable<PlayableBinding> outputs
        {
            get { foreach (var track in m_Tracks) foreach (var b in track.outputs) yield return b; }
        }

        /// <summary>The timeline's playable: one input per clip, placed at the clip's start for the clip's duration.</summary>
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var root = new PlayableNode();
            foreach (var track in m_Tracks)
                foreach (var clip in track.GetClips())
                {
                    var node = (clip.asset as PlayableAsset)?.CreatePlayable(graph, owner).m_Node ?? new PlayableNode();
                    node.Start = clip.start;
                    node.Duration = clip.duration;
                    root.Inputs.Add(node);
                }
            return new Playable(root);
        }
    }

    /// <summary>A track of clips; its one output is bound through the director under the track's name.</summary>
    public class TrackAsset : PlayableAsset
    {
        [SerializeField] List<TimelineClip> m_Clips = new List<TimelineClip>();
        public List<TimelineClip> clips { get => m_Clips; set => m_Clips = value; }

        public IEnumerable<TimelineClip> GetClips() => m_Clips;

        public override IEnumerable<PlayableBinding> outputs
        {
            get { yield return new PlayableBinding(name, this, null); }
        }

        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner) => new Playable(new PlayableNode());
    }

    [Serializable]
    public class TimelineClip
    {
        [SerializeField] double m_Start, m_Duration;
        [SerializeField] string m_DisplayName;
        [SerializeField] Object m_Asset;

        public double start { get => m_Start; set => m_Start = value; }
        public double duration { get => m_Duration; set => m_Duration = value; }
        public double end => m_Start + m_Duration;
        public string displayName { get => m_DisplayName; set => m_DisplayName = value; }
        public Object asset { get => m_Asset; set => m_Asset = value; }
    }
}
