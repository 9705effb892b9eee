namespace SyriTra
{
    /// <summary>
    /// Empty cells can be entered, Full cells block and Interactive cells trigger their NPC or portal.
    /// </summary>
    public enum TileState
    {
        Empty,
        Full,
        Interactive,
    }
}
