// Stand-in for the in-house framework (GF): finite state machines whose state id is the index in their state array.
using System.Collections.Generic;
using GF.Core.FSM;

namespace GF.Core.FSM
{
    public interface IFsm
    {
        byte CurrFsmState { get; }
        void OnUpdate();
        void Destroy();
    }
}

namespace GF.Fsm
{
    public class FsmState<T> where T : class
    {
        public virtual void OnEnter() { }
        public virtual void OnUpdate() { }
        public virtual void OnLeave() { }
        public virtual void OnDestroy() { }
    }

    public class Fsm<T> : IFsm where T : class
    {
        readonly FsmState<T>[] m_States;
        byte m_Current;

        internal Fsm(FsmState<T>[] states) { m_States = states; }

        public byte CurrFsmState => m_Current;
        public FsmState<T> CurrState => GetState(m_Current);
        public FsmState<T> GetState(byte stateId) => stateId < m_States.Length ? m_States[stateId] : null;

        public void OnUpdate() => CurrState?.OnUpdate();

        /// <summary>The new state becomes current first, then the old one leaves and the new one enters.</summary>
        public void ChangeState(byte stateId)
        {
            var old = CurrState;
            m_Current = stateId;
            old?.OnLeave();
            CurrState?.OnEnter();
        }

        public void Destroy() { foreach (var s in m_States) s?.OnDestroy(); }
    }

    public class FsmManager
    {
        static readonly List<IFsm> s_Fsms = new List<IFsm>();

        /// <summary>A machine on state 0; no state is entered (the owner enters CurrState itself).</summary>
        public static Fsm<T> CreateFsm<T>(T owner, FsmState<T>[] states) where T : class
        {
            var fsm = new Fsm<T>(states);
            s_Fsms.Add(fsm);
            return fsm;
        }

        /// <summary>When the kernel goes away: every state of every machine gets OnDestroy.</summary>
        internal static void DestroyAll()
        {
            var list = s_Fsms.ToArray();
            s_Fsms.Clear();
            foreach (var f in list) GF.Core.Utility.SafeCall.Run(f.Destroy);
        }
    }
}
