using GF.Core;

namespace SyriTra
{
    /// <summary>
    /// The pool the word effects (fly-to-bag words, combine bars) are spawned in.
    /// </summary>
    public static class PoolName
    {
        public const PoolGrade DuckGameObject = PoolGrade.Battle;
    }
}
