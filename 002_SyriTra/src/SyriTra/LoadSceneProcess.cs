/*
 * Process that loads a level's scene with Unity's async loader, replacing the loaded scenes. On
 * each execute it reports progress to the loading screen, and it returns Next once the load is
 * done. SetData must supply the level before OnEnter runs.
 */
using GF.Common;
using GF.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SyriTra
{
    public class LoadSceneProcess : ProcessBase
    {
        private AsyncOperation loadScene;
        private LevelEntity _level;
        public override void OnEnter()
        {
            base.OnEnter();
            GameEntry.Context.GetContext<GameContext>().Loading.Init();
            // An empty scene path logs an error and starts no load, so OnExecute keeps returning
            // Running.
            if (string.IsNullOrEmpty(_level.Scene))
            {
                Debug.LogError("场景路径为空");
                return;
            }
            loadScene=SceneManager.LoadSceneAsync(_level.Scene,LoadSceneMode.Single);
        }

        public override ProcessResult OnExecute(float deltaTime)
        {
            if (loadScene == null)
            {
                return ProcessResult.Running;
            }

            if (loadScene.isDone)
            {
                loadScene.allowSceneActivation = true;
                return ProcessResult.Next;
            }
            else
            {
                var baseParams = GameEntry.Event.GetUserData<BaseParams>();
                // Progress arrives in the range 0..1 and is scaled to a percentage, so 0.45
                // becomes 45.
                baseParams.FloatParam1 = loadScene.progress * 100;
                GameEntry.Event.SendImmediately(GameConstant.EventID.RefreshLoadingImage, baseParams);
            }
            
            return ProcessResult.Running;
        }

        public LoadSceneProcess SetData(LevelEntity level)
        {
            _level = level;
            return this;
        }

        public override void OnLeave()
        {
            base.OnLeave();
            
        }
    }
}
