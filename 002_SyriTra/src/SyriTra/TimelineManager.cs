/*
 * Keeps a list of the timeline objects that registered with an Id of zero or more, hiding each one
 * as it is added. It plays or skips them by Id. Play binds the main camera's Cinemachine brain
 * before it activates and starts the timeline. Skip acts only when the data table row for that Id
 * allows skipping. Lookup by Id falls back to loading the timeline's asset through the object
 * pool.
 */
using System.Collections.Generic;
using GF.Core;
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// Timeline管理器
    /// </summary>
    public class TimelineManager : GF.Core.Behaviour.BaseBehaviour
    {
        private List<TimelineBehaviour> _list;

        public TimelineManager() : base("TimelineManager")
        {
        }

        public override void OnInitialize()
        {
            base.OnInitialize();
            _list = new List<TimelineBehaviour>();
        }

        public void CheckId()
        {
        }

        public void Reset()
        {
            foreach (var data in _list)
            {
                data.gameObject.SetActive(false);
            }
        }

        public void Clear()
        {
            _list.Clear();
        }
        /// <summary>
        /// 添加Timeline
        /// </summary>
        /// <param name="target"></param>
        public void Add(TimelineBehaviour target)
        {
            //没有ID的不管理
            if (target.Id < 0)
            {
                return;
            }

            if (_list.Contains(target))
            {
                return;
            }
            
            _list.Add(target);

            // Registration happens in the timeline's Awake, so each tracked timeline stays hidden
            // until Play shows it.
            target.gameObject.SetActive(false);
        }

        
        public TimelineBehaviour GetTimelineBehaviour()
        {
            // Returns the most recently registered timeline, or null if none has registered.
            if (_list.Count > 0)
            {
                return _list[_list.Count-1];
            }

            return null;
        }

        /// <summary>
        /// 通过ID查找Timeline
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TimelineBehaviour GetTimelineBehaviour(int id)
        {
            TimelineBehaviour ret = null;
            foreach (var data in _list)
            {
                if (data.Id == id)
                {
                    return data;
                }
            }

            WordCartoonEntity e = GameEntry.DataTable.WordCartoonDB.GetEntity(id);
            // ret is non-null only if the pool calls this callback before LoadAssetTrans returns;
            // a later callback leaves the caller with null.
            GameEntry.ObjectPoolHelper.LoadAssetTrans(PoolGrade.Normal,e.AssetPath, (transform) =>
            {
                transform.gameObject.SetActive(true);
                ret = transform.GetComponent<TimelineBehaviour>();
            });
            return ret;
        }

        /// <summary>
        /// 通过Id播放指定Timeline
        /// </summary>
        public void Play(int id)
        {
            TimelineBehaviour targetTimeline = null;
            // The loop does not stop at a match, so if several timelines share the Id, the last
            // one in the list is played.
            foreach (var data in _list)
            {
                if (data.Id == id)
                {
                    targetTimeline = data;
                }
            }

            if (targetTimeline != null)
            {
                targetTimeline.BindCinemachine(GameEntry.Context.GetContext<GameContext>().MainCamera.GetComponent<Cinemachine.CinemachineBrain>());
                targetTimeline.gameObject.SetActive(true);
                targetTimeline.Play();
            }
        }

        public void Skip(int id)
        {
            TimelineBehaviour targetTimeline = null;
            foreach (var data in _list)
            {
                if (data.Id == id)
                {
                    targetTimeline = data;
                }
            }

            // The table row's Skip must equal 1; any other value leaves the timeline playing.
            if (targetTimeline != null && GameEntry.DataTable.WordCartoonDB.GetEntity(id).Skip == 1)
            {
                targetTimeline.Skip();
            }
        }
    }
}
