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
        Vector2 viewAngle= gameCtx.GetViewAngle();
        // The left-right total is the range plus view angle x plus 5, at least 60. For example, 25
        // + 20 + 5 = 50 becomes 60, giving leftRightRatio ≈ 0.42.
        float leftRightTotal=CameraRotationRangeLeftRight + viewAngle.x + 5;
        if (leftRightTotal < 60)
        {
            leftRightTotal = 60;
        }
        float leftRightRatio=CameraRotationRangeLeftRight/ leftRightTotal;

        float  upDownTotal =CameraRotationRangeUpDown + viewAngle.y ;
        // An up-down total below 60 is replaced by 300. For example, 60 - 10 = 50 becomes 300,
        // giving upDownRatio = 0.2.
        if (upDownTotal < 60)
        {
            upDownTotal = 300;
        }
        
        float upDownRatio=CameraRotationRangeUpDown/ upDownTotal;
    }

    public override TaskStatus OnUpdate()
    { 
        return TaskStatus.Success;
    }
}
