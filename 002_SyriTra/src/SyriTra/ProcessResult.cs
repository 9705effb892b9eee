namespace SyriTra
{
    /// <summary>
    /// What a flow step reports each frame. A step that is done reports Success, and FightProcesser moves on when
    /// it reads Next: the two are one result.
    /// </summary>
    public enum ProcessResult
    {
        Running,
        Fail,
        Next,
        Success = Next,
    }
}
