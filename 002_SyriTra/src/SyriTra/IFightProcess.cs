namespace SyriTra
{
    /// <summary>
    /// A step of a level's flow, run by FightProcesser.
    /// </summary>
    public interface IFightProcess
    {
        void OnEnter();
        ProcessResult OnExecute(float deltaTime);
        void OnLeave();
        bool HasReady();
        bool IsParallel();
    }
}
