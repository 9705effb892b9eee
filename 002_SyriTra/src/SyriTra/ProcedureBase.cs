using GF.Fsm;

namespace SyriTra
{
    /// <summary>
    /// Common base for procedures, each an FSM state driven by ProcedureManager.
    /// </summary>
    public class ProcedureBase : FsmState<ProcedureManager>
    {

    }
}
