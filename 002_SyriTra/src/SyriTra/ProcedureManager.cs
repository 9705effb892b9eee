/*
 * Owns the game's procedure state machine. The constructor builds an FSM from one instance of each
 * procedure class, OnInitialize runs the current state's OnEnter, and OnUpdate ticks the FSM each
 * frame. ChangeState and CurrProcedureState convert between ProcedureState and the FSM's numeric
 * ids by plain casts, so the enum values must match those ids.
 */
using GF;
using GF.Core.Behaviour;
using GF.Core.Kernel;
using GF.Fsm;

namespace SyriTra
{
    public class ProcedureManager:BaseBehaviour
    {

        private const string TAG = "ProcedureManager";

        private Fsm<ProcedureManager> m_ProcedureFsm;
        
        public ProcedureState CurrProcedureState
        {
            get
            {
                return (ProcedureState)m_ProcedureFsm.CurrFsmState;
            }
        }
        
        #region 生命周期

        public ProcedureManager() : base("ProcedureManager", -9979, BehaviourGroup.Default.ToString())
        {
            Init();
        }

        public void Init()
        {
            FsmState<ProcedureManager>[] states = new FsmState<ProcedureManager>[]
            {
                new ProcedureLaunch(),
                new ProcedureCheckVersion(),
                new ProcedurePreload(),
                new ProcedureChangeScene(),
                new ProcedureEnterGame(),
                new ProcedureWorldMap(),
                 new ProcedureGameLevel()
            };

            m_ProcedureFsm = FsmManager.CreateFsm(this, states);
        }

        #endregion

        public override void OnInitialize()
        {
            // The current state's OnEnter runs here rather than in the constructor, so its
            // start-up work waits until the behaviour is initialised.
            m_ProcedureFsm.CurrState.OnEnter();
        }

        public FsmState<ProcedureManager> GetCurrState()
        {
            if (m_ProcedureFsm != null)
            {
                return m_ProcedureFsm.GetState(m_ProcedureFsm.CurrFsmState);
            }
            return null;
        }

        public override void OnUpdate(float deltaTime)
        {
            m_ProcedureFsm?.OnUpdate();
        }



        public void ChangeState(ProcedureState procedureState)
        {
            m_ProcedureFsm?.ChangeState((byte)procedureState);
        }

        public override void OnRelease()
        {
            // After release, the null checks make OnUpdate and ChangeState do nothing, and
            // GetCurrState returns null.
            m_ProcedureFsm = null;
        }
    }
}
