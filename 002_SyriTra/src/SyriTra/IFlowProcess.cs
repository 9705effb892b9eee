namespace SyriTra
{
    /// <summary>
    /// A step that can be initialised from a level flow row.
    /// </summary>
    public interface IFlowProcess
    {
        void InitData(WordLevelFlowEntity data);
    }
}
