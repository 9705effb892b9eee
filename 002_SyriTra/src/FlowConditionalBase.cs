/*
 * Conditional counterpart of FlowActionBase: on awake it caches the owner's FightFlowComponent in
 * FightContext, and by default it reports success immediately.
 */
using BehaviorDesigner.Runtime.Tasks;
using SyriTra;
using UnityEngine;

[TaskCategory("战斗流程")]
public abstract class FlowConditionalBase : Conditional
{
    protected FightFlowComponent FightContext;

    public override void OnAwake()
    {
        base.OnAwake();
        FightContext = Owner.gameObject.GetComponent<FightFlowComponent>();
    }

    public override TaskStatus OnUpdate()
    {
        return TaskStatus.Success;
    }
}
