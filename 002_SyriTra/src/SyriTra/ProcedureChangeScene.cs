/*
 * Prepares the word game after preloading. On entry it makes sure level 1 exists and is saved, and
 * on the first update it opens the loading form. Once that form has finished loading, it hides the
 * loading object, initialises the word data tables and the level selection data, and opens the
 * main word form half a second later.
 */
using GF.Core.Event;
using GF.UI;

namespace SyriTra
{
    public class ProcedureChangeScene : ProcedureBase
    {
        private const string TAG = "ProcedureCheckVersion";

        private bool m_IsFirstOpenUIForm = false;
        private bool _loadingLoaded;
        public override void OnEnter()
        {
            m_IsFirstOpenUIForm = true;
            var levelModel = GameEntry.Model.GetModel<LevelModel>();
            // Seeds level 1 with a zero score on first run. Save writes both its record and the Id
            // list, so a later LoadData finds it.
            if (levelModel.Get(1) == null)
            {
                var level = levelModel.ParseData("{\"Id\":1,\"Score\":0}");
                levelModel.Add(level);
                levelModel.Save(1);
            }
        }

        public override void OnUpdate()
        {
            if (m_IsFirstOpenUIForm)
            {
                m_IsFirstOpenUIForm = false;
                
                GameEntry.UI.OpenUIForm(UIFormId.UILoading);
            }

            // Because _loadingLoaded is never reset, this block runs once per instance even though
            // OnUpdate runs every frame.
            if (!_loadingLoaded && !GameEntry.UI.IsLoading(UIFormId.UILoading))
            {
                _loadingLoaded = true;
                GameEntry.Context.GetContext<GameContext>().Loading.gameObject.SetActive(false);
                GameEntry.DataTable.WordConstantDB.Init();
                GameEntry.DataTable.WordSplitDB.Init();
                GameEntry.DataTable.WordCombineDB.Init();
                GameEntry.SelectLevelManage.InitData();
                GameEntry.DataTable.WordGroupDB.Init();
                GameEntry.DataTable.WordChangeSizeDB.Init();
                GameEntry.DataTable.WordChangeColorDB.Init();
                GameEntry.DataTable.WordChangeWordDB.Init();
                GameEntry.Timer.scheduleOnce(0.5f,(time) =>
                {
                    GameEntry.UI.OpenUIForm(UIFormId.UIWordMain);
                });
            }
        }

        public override void OnLeave()
        {
        }

        public override void OnDestroy()
        {
        }
    }
}
