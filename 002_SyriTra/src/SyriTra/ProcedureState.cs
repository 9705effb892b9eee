namespace SyriTra
{
    /// <summary>
    /// Procedure ids: the index of each state in ProcedureManager.Init.
    /// </summary>
    public enum ProcedureState : byte
    {
        Launch,
        CheckVersion,
        Preload,
        ChangeScene,
        EnterGame,
        WorldMap,
        GameLevel,
    }
}
