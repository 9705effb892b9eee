/*
 * The side, Left (0) or Right (1), that ShowMonsterIndicatorEvent's arrow uses.
 */
namespace SyriTra
{
    public enum MonsterIndicatorDirect
    {
        Left,
        Right,
    }
}
