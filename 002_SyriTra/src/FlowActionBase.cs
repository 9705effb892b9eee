/*
 * Base class for level-flow action tasks: OnAwake caches the owner GameObject's FightFlowComponent
 * in FightContext for subclasses to use, and the default OnUpdate succeeds at once.
 */
using BehaviorDesigner.Runtime.Tasks;
using SyriTra;
using UnityEngine;

[TaskCategory("战斗流程")]
public abstract class FlowActionBase : Action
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
