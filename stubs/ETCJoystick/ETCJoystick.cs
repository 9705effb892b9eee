// Stand-in for Easy Touch Controls' ETCJoystick: a plain component whose move events the host raises
// (onMoveStart, then onMove with the direction every frame the stick is held, then onMoveEnd).
using System;
using UnityEngine;
using UnityEngine.Events;

public class ETCJoystick : MonoBehaviour
{
    [Serializable] public class OnMoveStartHandler : UnityEvent { }
    [Serializable] public class OnMoveHandler : UnityEvent<Vector2> { }
    [Serializable] public class OnMoveEndHandler : UnityEvent { }

    public OnMoveStartHandler onMoveStart = new OnMoveStartHandler();
    public OnMoveHandler onMove = new OnMoveHandler();
    public OnMoveEndHandler onMoveEnd = new OnMoveEndHandler();
}
