/*
 * Adds a behavior tree component under the Behavior Designer menu, with all logic inherited from
 * Behavior.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [AddComponentMenu("Behavior Designer/Behavior Tree")]
    public class BehaviorTree : Behavior
    {
    }
}
