using SyriTra;
using UnityEngine;
using BehaviorDesigner.Runtime.Tasks;

public class SetPlayerPosition : FlowActionBase
{
    [Header("BattleHangingPoint的Id")]
    public int Id;
    [Header("是否显示玩家")]
    public bool ShowPlayer;

    [Header("摄像机旋转范围左右")]
    public float CameraRotationRangeLeftRight = 25;
    [Header("摄像机旋转范围上下")]
    public float CameraRotationRangeUpDown = 60;

    public override void OnAwake()
    {
        base.OnAwake();
    }

    public override void OnStart()
    {
        base.OnStart();

        var gameCtx= GameEntry.Context.GetContext<GameContext>();
        Vector2 rsValue= gameCtx.GetViewAngle();
        // The left-right total is the range plus view angle x plus 5, at least 60. For example, 25
        // + 20 + 5 = 50 becomes 60, giving p1 ≈ 0.42.
        float value1=CameraRotationRangeLeftRight + rsValue.x + 5;
        if (value1 < 60)
        {
            value1 = 60;
        }
        float p1=CameraRotationRangeLeftRight/ value1;

        float  value2 =CameraRotationRangeUpDown + rsValue.y ;
        // An up-down total below 60 is replaced by 300. For example, 60 - 10 = 50 becomes 300,
        // giving p2 = 0.2.
        if (value2 < 60)
        {
            value2 = 300;
        }
        
        float p2=CameraRotationRangeUpDown/ value2;
    }

    public override TaskStatus OnUpdate()
    { 
        return TaskStatus.Success;
    }
}
