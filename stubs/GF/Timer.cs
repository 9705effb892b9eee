// Stand-in for the in-house framework (GF): timers advanced by TimerManager.OnUpdate (the kernel calls it every frame).
using System;
using System.Collections.Generic;

namespace GF.Timer
{
    public class TimerManager
    {
        class Entry
        {
            public int Id, Left;
            public float Interval, Elapsed;
            public Action<float> OnFire, OnTick;
        }

        readonly List<Entry> m_Timers = new List<Entry>();
        int m_NextId = 1;

        public int scheduleOnce(float delay, Action<float> onFire) => schedule(delay, onFire, null, 1);

        /// <summary>Fires onFire every interval seconds, repeat times (-1: until stopped); onUpdate gets every tick
        /// meanwhile. onUpdate receives the tick's delta time, onFire the seconds since the timer started or last fired.
        /// Returns the timer's id (from 1).</summary>
        public int schedule(float interval, Action<float> onFire, Action<float> onUpdate, int repeat)
        {
            var e = new Entry { Id = m_NextId++, Interval = interval, OnFire = onFire, OnTick = onUpdate, Left = repeat == 0 ? 1 : repeat };
            m_Timers.Add(e);
            return e.Id;
        }

        public void StopById(int id) => m_Timers.RemoveAll(e => e.Id == id);

        /// <summary>Advances every timer by deltaTime; a timer fires at most once per call.</summary>
        public void OnUpdate(float deltaTime)
        {
            foreach (var e in m_Timers.ToArray())
            {
                if (!m_Timers.Contains(e)) continue;
                e.Elapsed += deltaTime;
                if (e.OnTick != null) GF.Core.Utility.SafeCall.Run(() => e.OnTick(deltaTime));
                if (e.Elapsed + 1e-4f < e.Interval || !m_Timers.Contains(e)) continue;
                float elapsed = e.Elapsed;
                e.Elapsed = 0;
                if (e.Left > 0 && --e.Left == 0) m_Timers.Remove(e);
                if (e.OnFire != null) GF.Core.Utility.SafeCall.Run(() => e.OnFire(elapsed));
            }
        }
    }
}
