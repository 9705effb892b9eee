/*
 * Timeline clip asset whose playable carries a behaviour with empty play and pause hooks, so
 * placing it on a timeline triggers no game events.
 */
using System;
using GF.Core.Event;
using UnityEngine;
using UnityEngine.Playables;

namespace SyriTra
{
    [Serializable]
    public class ShowPlayer : PlayableAsset
    {
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            // Each playable is created from a fresh behaviour template that has no fields.
            var template = new ShowPlayerBehaviour();
            return ScriptPlayable<ShowPlayerBehaviour>.Create(graph, template);
        }

        private class ShowPlayerBehaviour : PlayableBehaviour
        {
            public override void OnBehaviourPlay(Playable playable, FrameData info)
            {
            }

            public override void OnBehaviourPause(Playable playable, FrameData info)
            {
            }
        }
    }
}
