/*
 * Timeline clip that shows a dialog while it plays. Each playable gets a behaviour carrying the
 * clip's dialog Id. On play, the behaviour asks DialogContext for a new tag and sends ShowDialog
 * for that Id, marked as coming from the timeline. On pause, it sends HideDialog with the same
 * tag.
 */
using System;
using GF.Core.Event;
using UnityEngine;
using UnityEngine.Playables;

namespace SyriTra
{
    [Serializable]
    public class ShowDialog : PlayableAsset
    {
        public int Id;
        public override Playable CreatePlayable(PlayableGraph graph, GameObject owner)
        {
            var template = new ShowDialogBehaviour();
            template.Id = Id;
            return ScriptPlayable<ShowDialogBehaviour>.Create(graph, template);
        }

        private class ShowDialogBehaviour : PlayableBehaviour
        {
            public int Id;
            /// <summary>
            /// Tag from the last play; HideDialog sends it so the hide matches the dialog this
            /// behaviour showed.
            /// </summary>
            private int tagId;
            public override void OnBehaviourPlay(Playable playable, FrameData info)
            {
                var duration = playable.GetDuration();
                // Without the event system nothing is shown, and tagId keeps its previous value.
                if (GameEntry.Event == null)
                {
                    return;
                }
                tagId = GameEntry.Context.GetContext<DialogContext>().GetNewTag();
                var eventData = GameEntry.Event.GetUserData<ShowDialogEvent>()
                    .SetData(new int[] { Id },tagId);
                eventData.FromTimeline = true;
                GameEntry.Event.SendImmediately(GameConstant.EventID.ShowDialog, eventData);
            }

            public override void OnBehaviourPause(Playable playable, FrameData info)
            {
                if (GameEntry.Event == null)
                {
                    return;
                }
                var commmonEvent = GameEntry.Event.GetUserData<CommonEvent>();
                commmonEvent.IntValue = tagId;
                GameEntry.Event.SendImmediately(GameConstant.EventID.HideDialog, commmonEvent);
            }
        }
    }
}
