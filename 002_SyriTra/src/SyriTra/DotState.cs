/*
 * Names two states, Idle (0) and Moving (1), in that order.
 */
namespace SyriTra
{
    public enum DotState
    {
        Idle,
        Moving,
    }
}
