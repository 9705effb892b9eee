/*
 * Maps a numeric process type from level-flow data to a pooled ProcessBase subclass: 1 is the
 * monologue, 2 the timeline, 3 the task, 4 the player move and 5 the map change. Any other number
 * yields null, so the caller gets no process for it.
 */
using SyriTra;
using UnityEngine;

public class ProcessFactory
{
    private enum ProcessEnum
    {
        Dialogue = 1,//独白
        Cartoon = 2,//播放时间线
        Task = 3,//添加教学
        MoveToDestPos = 4,//移动到指定位置
        ChangeMap = 5,//切换地图
    }


    /// <summary>
    /// 根据类型获取流程
    /// </summary>
    public static ProcessBase GetProcessByType(int typeId)
    {
        // Casting an out-of-range int to the enum is legal in C#, and such a value falls through
        // to the default case.
        ProcessEnum type = (ProcessEnum)typeId;
        switch (type)
        {
            case ProcessEnum.Dialogue:
                return GameEntry.ObjPool.Alloc<WordMonologue>();
            case ProcessEnum.Cartoon:
                return GameEntry.ObjPool.Alloc<WordPlayTimeLine>();
            case ProcessEnum.Task:
                return GameEntry.ObjPool.Alloc<WordAddTask>();
            case ProcessEnum.MoveToDestPos:
                return GameEntry.ObjPool.Alloc<WordPlayerMoveToDestPos>();
            case ProcessEnum.ChangeMap:
                return GameEntry.ObjPool.Alloc<WordLoadChunkProcess>();
            default:
                return null;
        }
    }

}
