// Stand-in for the in-house framework (GF): the event center (int ids, immediate and queued sends, pooled payloads).
using System.Collections.Generic;
using GF.Common.Event;
using GF.Core.Utility;
using GF.Pool;

namespace GF.Core.Event
{
    public delegate void EventFunction(int eventID, bool isImmediately, IUserData userData);

    public interface IUserData { }

    /// <summary>A payload handed out by EventCenter.GetUserData and taken back after its event was delivered.</summary>
    public interface IPoolUserData : IUserData
    {
        void OnAlloc();
        void OnRelease();
    }

    /// <summary>How a queued event is delivered; every value is delivered on the next kernel update.</summary>
    public enum UpdateMethod { WaitUpdate, ManualTrigger }

    public class EventLoadDataTableUserData : IPoolUserData
    {
        public string DataTableName { get; private set; }
        public EventLoadDataTableUserData SetDataTableName(string name) { DataTableName = name; return this; }
        public void OnAlloc() { }
        public void OnRelease() { DataTableName = null; }
    }

    public class EventCenter
    {
        readonly Dictionary<int, EventListeners> m_Listeners = new Dictionary<int, EventListeners>();
        readonly List<KeyValuePair<int, IUserData>> m_Queue = new List<KeyValuePair<int, IUserData>>();
        readonly TypePool m_Pool = new TypePool();
        readonly Dictionary<object, int> m_Lent = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        public void AddListenner(int eventID, EventFunction function)
        {
            if (function == null) return;
            if (!m_Listeners.TryGetValue(eventID, out var list)) m_Listeners[eventID] = list = new EventListeners();
            list.Add(function);
        }

        public void RemoveListenner(int eventID, EventFunction function)
        {
            if (function != null && m_Listeners.TryGetValue(eventID, out var list)) list.Remove(function);
        }

        public void SendImmediately(int eventID) => Send(eventID, true, null);
        public void SendImmediately(int eventID, IUserData userData) => Send(eventID, true, userData);

        /// <summary>Queues the event; the kernel delivers it on its next update.</summary>
        public void SendMajorAsync(int eventID, IUserData userData, UpdateMethod updateMethod = UpdateMethod.WaitUpdate) =>
            m_Queue.Add(new KeyValuePair<int, IUserData>(eventID, userData));

        /// <summary>A pooled payload (OnAlloc called); it goes back to the pool once the event it is sent with was delivered.</summary>
        public T GetUserData<T>() where T : IPoolUserData, new()
        {
            var data = (T)m_Pool.Take(typeof(T), () => new T());
            m_Lent[data] = 0;
            data.OnAlloc();
            return data;
        }

        /// <summary>Delivers the events queued before this call; events queued meanwhile wait for the next one.</summary>
        internal void DispatchQueued()
        {
            if (m_Queue.Count == 0) return;
            var batch = m_Queue.ToArray();
            m_Queue.Clear();
            foreach (var e in batch) Send(e.Key, false, e.Value);
        }

        void Send(int eventID, bool immediately, IUserData userData)
        {
            bool lent = userData != null && m_Lent.ContainsKey(userData);
            if (lent) m_Lent[userData]++;
            try
            {
                if (m_Listeners.TryGetValue(eventID, out var list))
                    foreach (var f in list.Snapshot())
                        if (list.Contains(f)) SafeCall.Run(() => f(eventID, immediately, userData));
            }
            finally
            {
                if (lent && --m_Lent[userData] == 0)
                {
                    m_Lent.Remove(userData);
                    ((IPoolUserData)userData).OnRelease();
                    m_Pool.Put(userData);
                }
            }
        }
    }
}

namespace GF.Common.Event
{
    /// <summary>The listeners of one event id; a send walks a snapshot, so listeners may come and go meanwhile.</summary>
    public sealed class EventListeners
    {
        readonly List<GF.Core.Event.EventFunction> m_List = new List<GF.Core.Event.EventFunction>();
        public void Add(GF.Core.Event.EventFunction f) => m_List.Add(f);
        public void Remove(GF.Core.Event.EventFunction f) => m_List.Remove(f);
        public bool Contains(GF.Core.Event.EventFunction f) => m_List.Contains(f);
        public GF.Core.Event.EventFunction[] Snapshot() => m_List.ToArray();
    }
}
