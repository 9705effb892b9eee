/*
 * Picks the pooled dot class for a grid word type: OnlyCanPush gets PushDot, and every other type
 * gets the plain DotBase.
 */
using Data.PB;
using SyriTra;
/// <summary>
/// 用于创建dot
/// </summary>
public class DotFactory
{
          public static DotBase GetDotByType(LevelGrid.Types.WordType wordType)
          {
                    if (wordType == LevelGrid.Types.WordType.OnlyCanPush)
                    {
                              return GameEntry.ObjPool.Alloc<PushDot>();
                    }
                    return GameEntry.ObjPool.Alloc<DotBase>();
          }
}
