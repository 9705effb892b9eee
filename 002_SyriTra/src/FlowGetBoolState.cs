/*
 * Reports Running until the shared flag Name, stored by FlowSetBoolState, equals Value. A name
 * that was never set reads as false.
 */
using SyriTra;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class FlowGetBoolState : Conditional
{
    public string Name;
    public bool Value;

    public override TaskStatus OnUpdate()
    {
        var state = FlowSetBoolState.GetBoolValue(Name);
        return Value != state ? TaskStatus.Running : TaskStatus.Success;
    }
}
