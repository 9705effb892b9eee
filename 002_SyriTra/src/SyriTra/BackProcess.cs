/*
 * Ends a fight as one step of the process queue. On entry it closes the pause and fight UI forms,
 * forwards the event system's user data with FightFinish, and starts loading the Scenes_Empty
 * scene asynchronously. OnExecute returns Next once that load is done, or at once if no load was
 * started. On leave, the fight data is cleared and then QuitFight is sent.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SyriTra
{
    public class BackProcess : ProcessBase
    {
        private AsyncOperation loadScene;

        public override void OnEnter()
        {
            base.OnEnter();
            // 关闭暂停窗口
            GameEntry.UI.CloseUIForm(UIFormId.UIPause);
            // 关闭玩家状态栏
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);
            // 关闭倍镜
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);
            // 关闭开火按钮
            GameEntry.UI.CloseUIForm(UIFormId.UIFight);
            
            //获取数据
            CommonEvent data = GameEntry.Event.GetUserData<CommonEvent>();
            GameEntry.Event.SendImmediately((int)CommonEventId.FightFinish, data);
            //异步进入战斗等待回收对象  场景加载
            loadScene = SceneManager.LoadSceneAsync("Scenes_Empty");
        }
        public override void OnLeave()
        {
            base.OnLeave();
            //当关卡加载完成 总线抛出消息 清空关卡数据
            GameEntry.Fight.Clearn();
            // This is sent with null user data after Clearn, so QuitFight listeners run once the
            // fight's player has already been dropped.
            GameEntry.Event.SendImmediately((int)CommonEventId.QuitFight, null);
        }
        public override ProcessResult OnExecute(float deltaTime)
        {
            if (loadScene == null)
            {
                return ProcessResult.Next;
            }

            if (loadScene.isDone)
            {
                loadScene.allowSceneActivation = true;
                return ProcessResult.Next;
            }
            return ProcessResult.Running;
        }
    }
}
