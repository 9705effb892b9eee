namespace SyriTra
{
    /// <summary>
    /// WordTask.TaskType values: 1 reach a cell, 2 reach a map, 3 talk to an NPC, 4 hold items, 5 NPC and items.
    /// </summary>
    public static class WordTaskType
    {
        public const int UnFinishTile = 1;
    }
}
