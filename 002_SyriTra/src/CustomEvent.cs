/*
 * Sends an SDK custom event under the level-flow ID with key "tag" and the inspector Tag when the
 * task starts, then succeeds on its first update.
 */
using SyriTra;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class CustomEvent : FlowActionBase
{
    [Header("事件说明")]
    public string Tag;

    public override void OnStart()
    {
        base.OnStart();
        GameEntry.Sdk.SendCustomEvent(SDKEventID.LevelFlow, "tag", Tag);
    }

    public override TaskStatus OnUpdate()
    {
        return TaskStatus.Success;
    }
}
