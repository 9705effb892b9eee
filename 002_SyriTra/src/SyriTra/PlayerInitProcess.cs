using GF.Core.Kernel;
using UnityEngine;

namespace SyriTra
{
    /// <summary>
    /// 玩家初始化流程
    /// </summary>
    public class PlayerInitProcess : ProcessBase
    {
        private bool _loaded;
        public override void OnEnter()
        {
            base.OnEnter();
            _loaded = false;
        }

        public override ProcessResult OnExecute(float deltaTime)
        {
            // Stays Running until FightProcesser's asset callback has set the player; OnEnter
            // clears _loaded on every entry.
            _loaded = GameEntry.Fight.Player != null;
            if (!_loaded)
            {
                return ProcessResult.Running;
            }
            return ProcessResult.Next;
        }

        public override void OnLeave()
        {
            base.OnLeave();
            // Hides the loading view after 0.1 seconds once the player setup step leaves.
            GameEntry.Context.GetContext<GameContext>().Loading.Hide(0.1f);
        }
    }
}
