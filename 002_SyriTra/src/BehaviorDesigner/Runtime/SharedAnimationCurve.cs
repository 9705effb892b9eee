/*
 * Wraps an AnimationCurve as a shared variable; the implicit conversion lets a plain curve be
 * assigned wherever the shared type is expected.
 */
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime
{
    [Serializable]
    public class SharedAnimationCurve : SharedVariable<AnimationCurve>
    {
        public static implicit operator SharedAnimationCurve(AnimationCurve value) { return new SharedAnimationCurve { mValue = value }; }
    }
}
