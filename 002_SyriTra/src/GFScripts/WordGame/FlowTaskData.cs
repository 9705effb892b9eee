using UnityEngine;

namespace GFScripts.WordGame
{
    /// <summary>
    /// The current task, copied from its WordTask row; a struct, so an unset task reads as empty.
    /// </summary>
    public struct FlowTaskData
    {
        public bool IsComplete;
        public bool TempComplete;
        public int TaskID;
        public string TaskName;
        public string TaskDesc;
        public string TaskAwardIds;
        public int TaskType;
        public int Compare;
        public Vector2Int PosParam;
        public int MapID;
        public int DoorID;
        public int NpcID;
        public int ItemID;
        public int ItemValue;
    }
}
