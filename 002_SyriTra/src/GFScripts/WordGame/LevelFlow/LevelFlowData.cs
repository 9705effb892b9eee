namespace GFScripts.WordGame.LevelFlow
{
    /// <summary>
    /// One step of a level's flow as FlowManage reads it from WordLevelFlow.
    /// </summary>
    public struct LevelFlowData
    {
        public int FlowID;
        public int FlowType;
        public string FlowParam;
    }
}
