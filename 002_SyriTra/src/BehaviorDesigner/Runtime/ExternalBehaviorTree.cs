/*
 * A serializable external behavior tree that adds nothing to ExternalBehavior.
 */
using System;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class ExternalBehaviorTree : ExternalBehavior
    {
    }
}
