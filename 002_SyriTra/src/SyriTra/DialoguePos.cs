namespace SyriTra
{
    /// <summary>
    /// WordDialogue.Position: the speaker's side.
    /// </summary>
    public enum DialoguePos
    {
        left = 1,
        right = 2,
    }
}
