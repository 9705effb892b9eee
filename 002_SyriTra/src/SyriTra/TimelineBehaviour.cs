/*
 * Wraps a PlayableDirector on a timeline object. On Awake it registers itself with the game's
 * timeline manager and sets the director to not play on awake and to hold its last frame. The
 * first binding or lookup call indexes the timeline's outputs by stream name and each track's
 * clips by display name, and later calls reuse those tables. Play and Skip start or stop the
 * director and send the displayed or done event. Update sends the done event once the play time
 * reaches the duration.
 */
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.Timeline;
using System.Collections.Generic;


namespace SyriTra
{
    [RequireComponent(typeof(PlayableDirector))]
    [RequireComponent(typeof(Animator))]
    public class TimelineBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The manager matches this Id in Play, Skip and lookups, and a negative Id keeps the
        /// manager from tracking this object.
        /// </summary>
        public int Id;
        /// <summary>
        /// When false, reaching the end still sends the done event but leaves the director running
        /// and the object active.
        /// </summary>
        [System.NonSerialized]
        public bool AutoStop = true;
        private PlayableDirector _dirctor;
        /// <summary>
        /// Maps stream name to output binding, filled by initBinding; it stays null while the
        /// director or its asset is missing.
        /// </summary>
        private Dictionary<string,PlayableBinding> _bindings;
        /// <summary>
        /// 主轨道：子轨道:Item
        /// </summary>
        private Dictionary <string,Dictionary<string,PlayableAsset>> _clips;
        public TimelineBehaviour()
        {
        }

        void Awake()
        {
            Init();
        }
        
        private void Init()
        {
            GameEntry.Timeline.Add(this);
            if (_dirctor == null)
            {
                _dirctor = GetComponent<PlayableDirector>();
                // The manager starts playback, and extrapolation Hold keeps the timeline at its
                // last frame so Update's end check can fire.
                _dirctor.playOnAwake = false;
                _dirctor.extrapolationMode = DirectorWrapMode.Hold;
            }
        }
        
        
        
        /// <summary>
        /// Binds the brain to each output whose target type is exactly the brain's runtime type,
        /// and does nothing if the bindings could not be built.
        /// </summary>
        public void BindCinemachine(Cinemachine.CinemachineBrain brain)
        {
            initBinding();
            if (_bindings == null)
            {
                return;
            }
            var vType = brain.GetType();
            foreach (var data in _bindings)
            {
                if (data.Value.outputTargetType == vType)
                {
                    _dirctor.SetGenericBinding(data.Value.sourceObject, brain);
                }
            }
        }

        public PlayableDirector GetDirector()
        {
            return _dirctor;
        }
        
        public void Play()
        {
            if (_dirctor == null)
            {
                return;
            }
            _dirctor.enabled = true;
            _dirctor.Play();

            CommonEvent d = GameEntry.Event.GetUserData<CommonEvent>();
            GameEntry.Event.SendImmediately((int)Constant.EventID.WordCartoonDisplayed, d);
            Debug.LogWarningFormat("Timeline Id{0}播放", this.Id);
        }

        public void Skip()
        {
            if (null == _dirctor)
            {
                return;
            }
            
            _dirctor.Stop();
            _dirctor.enabled = false;
            gameObject.SetActive(false);
            
            CommonEvent d = GameEntry.Event.GetUserData<CommonEvent>();
            GameEntry.Event.SendImmediately((int)Constant.EventID.WordCartoonPlayDone, d);
        }

        private void Update()
        {
            if (null == _dirctor)
            {
                return;
            }

            // While the time stays at or past the end, the done event goes out on each Update;
            // with AutoStop the object is switched off, which stops further Updates.
            if (_dirctor.time >= _dirctor.duration)
            {
                if (AutoStop)
                {
                    _dirctor.Stop();
                    _dirctor.enabled = false;
                    gameObject.SetActive (false);
                }

                CommonEvent d = GameEntry.Event.GetUserData<CommonEvent>();
                GameEntry.Event.SendImmediately((int)Constant.EventID.WordCartoonPlayDone, d);
            }
        }

        void initBinding()
        {
            if (_bindings!=null)
            {
                return;
            }
            
            // Returning here leaves _bindings null, so a later call can build the tables once an
            // asset is set.
            if (_dirctor == null || _dirctor.playableAsset == null)
            {
                return;
            }
            GetDirector();

            _bindings = new Dictionary<string, PlayableBinding>();
            _clips = new Dictionary<string, Dictionary<string, PlayableAsset>>();
            foreach (var output in _dirctor.playableAsset.outputs)
            {
                string name = output.streamName;
                // If two outputs share a stream name, the last one is kept.
                if (_bindings.ContainsKey(name))
                {
                    _bindings.Remove(name);
                }
                _bindings.Add(name,output);

                TrackAsset ta = output.sourceObject as TrackAsset;
                // Outputs that are not tracks stay in _bindings but get no clip table.
                if (ta == null)
                {
                    continue;
                }

                Dictionary<string, PlayableAsset> trackClips = new Dictionary<string, PlayableAsset>();
                if (_clips.ContainsKey(name))
                {
                    _clips.Remove(name);
                }
                _clips.Add(name,trackClips);
                var clips = ta.GetClips();
                foreach (TimelineClip tc in clips)
                {
                    string clipName = tc.displayName;
                    // When clips on one track share a display name, only the first is kept.
                    if (!trackClips.ContainsKey(clipName))
                    {
                        trackClips.Add(clipName, tc.asset as PlayableAsset);
                    }
                }
            }
        }

        public void BindingTrack(string trackName,Object target)
        {
            initBinding();
            // An unknown track name leaves every binding as it was.
            if (_bindings.TryGetValue(trackName, out var track))
            {
                _dirctor.SetGenericBinding(track.sourceObject, target);
            }
        }
        public T GetTrack<T>(string trackName) where T:TrackAsset
        {
            initBinding();
            if (_bindings.TryGetValue(trackName, out var track))
            {
                return track.sourceObject as T;
            }

            return null;
        }

        public T GetClip<T>(string trackName, string clipName) where T : PlayableAsset
        {
            initBinding();
            // Returns null when the track name or the clip name is unknown, or when the clip asset
            // is not a T.
            if (_clips.ContainsKey(trackName))
            {
                if (_clips[trackName].ContainsKey(clipName))
                {
                    return _clips[trackName][clipName] as T;
                }
            }

            return null;

        }
    }
}
