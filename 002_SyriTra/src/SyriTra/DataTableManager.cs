/*
 * Creates and holds the game's data table models. Each model is exposed through its own typed
 * property and is also registered in a list, so loading and clearing can walk all of them. The
 * constructor registers the models through InitDBModel. LoadDataTable first asks the system data
 * table component to load all tables, then adds the list size to TotalTableCount and calls
 * LoadData on each model. Clear calls Clear on each model, and OnRelease runs Clear.
 * AlreadyLoadTable is a set of names that callers record through AddToAlreadyLoadTable.
 */
using System.Collections.Generic;
using GF.Core.Behaviour;
using GF.DataTable;

namespace SyriTra
{
    public class DataTableManager : GF.Core.Behaviour.BaseBehaviour
    {
        /// <summary>
        /// This class never writes CurrLoadTableCount. TotalTableCount grows by the list size on
        /// each LoadDataTable call rather than being reset, so two calls with 10 registered entries
        /// leave it at 20.
        /// </summary>
        public int CurrLoadTableCount;
        public int TotalTableCount;

        /// <summary>
        /// Being a set, it ignores a name that is added a second time.
        /// </summary>
        public HashSet<string> AlreadyLoadTable { get; private set; }


        /// <summary>
        /// The models are created here in the constructor, so every DB property is set as soon as
        /// the manager exists, before any data has been loaded into it.
        /// </summary>
        public DataTableManager() : base("DataTableManager", -9978, BehaviourGroup.Default.ToString())
        {
            AlreadyLoadTable = new HashSet<string>();
            InitDBModel();
        }

        /// <summary>
        /// These properties are set only inside InitDBModel. Their contents are filled later, when
        /// LoadDataTable calls LoadData on the same objects through _tableList.
        /// </summary>
        public TestItemsDBModel TestItemsDB { get; private set; }

        public DialogsDBModel DialogsDB { get; private set; }

        public WeaponsDBModel WeaponsDB { get; private set; }

        public BulletsDBModel BulletsDB { get; private set; }
        public GenerateEffectUnitDBModel GenerateEffectUnitDB { get; private set; }
        public PhoneShakeUnitDBModel PhoneShakeUnitDB { get; private set; }
        public ScreenShakeUnitDBModel ScreenShakeUnitDB { get; private set; }
        public ShootAudioUnitDBModel ShootAudioUnitDB { get; private set; }
        public UnitTypeDBModel UnitTypeDB { get; private set; }
        public SkillDBModel SkillDB { get; private set; }
        public EnemyDBModel EnemyDB { get; private set; }
        public DelayDirectHurtDBModel DelayDirectHurtDB { get; private set; }

        public LevelDBModel LevelDB { get; private set; }
        public DropDBModel DropDB { get; private set; }
        public RoleDBModel RoleDB { get; private set; }

        public AnimationDBModel AnimationDB { get; private set; }
        public LevelFlowDBModel LevelFlowDB { get; private set; }
        public BattleDBModel BattleDB { get; private set; }
        public BattlePointInformationDBModel BattlePointInformationDB { get; private set; }
        public RefreshPointDBModel RefreshPointDB { get; private set; }
        public ConstantDBModel ConstantDB { get; private set; }
        public PlayerDBModel PlayerDB { get; private set; }
        public BuffDBModel BuffDB { get; private set; }

        public HitableObjectDBModel HitableObjectDB { get; private set; }

        public WordDBModel WordDB { get; private set; }
        public WordDialogueDBModel WordDialogueDB { get; private set; }
        public WordLevelDBModel WordLevelDB { get; private set; }
        public WordLevelFlowDBModel WordLevelFlowDB { get; private set; }
        public WordMapDBModel WordMapDB { get; private set; }
        public WordMonsterDBModel WordMonsterDB { get; private set; }
        public WordNpcDBModel WordNpcDB { get; private set; }
        public WordPlayerDBModel WordPlayerDB { get; private set; }
        public WordPortalDBModel WordPortalDB { get; private set; }
        public WordTaskDBModel WordTaskDB { get; private set; }
        public WordCartoonDBModel WordCartoonDB { get; private set; }
        public WordDropItemDBModel WordDropItemDB { get; private set; }
        public WordItemDBModel WordItemDB { get; private set; }
        public WordDialogueGroupDBModel WordDialogueGroupDB { get; private set; }
        public WordConstantDBModel WordConstantDB { get; private set; }
        public WordSoundDBModel WordSoundDB { get; private set; }
        public WordPushDBModel WordPushDB { get; private set; }
        public WordLevelGroupDBModel WordLevelGroupDB { get; private set; }
        public WordCombineDBModel WordCombineDB { get; private set; }
        public WordSplitDBModel WordSplitDB { get; private set; }
        public WordGroupDBModel WordGroupDB { get; private set; }
        public WordChangeColorDBModel WordChangeColorDB { get; private set; }
        public WordChangeSizeDBModel WordChangeSizeDB { get; private set; }
        public WordChangeWordDBModel WordChangeWordDB { get; private set; }


        /// <summary>
        /// Holds the models in registration order. Loading and clearing walk this list from the
        /// last entry to the first.
        /// </summary>
        private List<IDataTableDBModel> _tableList = new List<IDataTableDBModel>();
        /// <summary>
        /// A model is loaded and cleared only if it goes through AddTable here. A new table
        /// therefore needs both a property and a line in this method.
        /// </summary>
        private void InitDBModel()
        {
            TestItemsDB = AddTable(new TestItemsDBModel());
            DialogsDB = AddTable(new DialogsDBModel());
            WeaponsDB = AddTable(new WeaponsDBModel());
            BulletsDB = AddTable(new BulletsDBModel());
            GenerateEffectUnitDB = AddTable(new GenerateEffectUnitDBModel());
            PhoneShakeUnitDB = AddTable(new PhoneShakeUnitDBModel());
            ScreenShakeUnitDB = AddTable(new ScreenShakeUnitDBModel());
            ShootAudioUnitDB = AddTable(new ShootAudioUnitDBModel());
            UnitTypeDB = AddTable(new UnitTypeDBModel());
            EnemyDB = AddTable(new EnemyDBModel());
            SkillDB = AddTable(new SkillDBModel());
            DelayDirectHurtDB = AddTable(new DelayDirectHurtDBModel());
            LevelDB = AddTable(new LevelDBModel());
            DialogsDB = AddTable(new DialogsDBModel());
            DropDB = AddTable(new DropDBModel());

            RoleDB = AddTable(new RoleDBModel());

            AnimationDB = AddTable(new AnimationDBModel());
            LevelFlowDB = AddTable(new LevelFlowDBModel());
            BattleDB = AddTable(new BattleDBModel());
            BattlePointInformationDB = AddTable(new BattlePointInformationDBModel());
            RefreshPointDB = AddTable(new RefreshPointDBModel());
            PlayerDB = AddTable(new PlayerDBModel());
            ConstantDB = AddTable(new ConstantDBModel());
            BuffDB = AddTable(new BuffDBModel());
            HitableObjectDB = AddTable(new HitableObjectDBModel());

            
            WordDB = AddTable(new WordDBModel());
            WordDialogueDB = AddTable(new WordDialogueDBModel());
            WordLevelDB = AddTable(new WordLevelDBModel());
            WordLevelFlowDB = AddTable(new WordLevelFlowDBModel());
            WordMapDB = AddTable(new WordMapDBModel());
            WordMonsterDB = AddTable(new WordMonsterDBModel());
            WordNpcDB = AddTable(new WordNpcDBModel());
            WordPlayerDB = AddTable(new WordPlayerDBModel());
            WordPortalDB = AddTable(new WordPortalDBModel());
            WordTaskDB = AddTable(new WordTaskDBModel());
            WordCartoonDB = AddTable(new WordCartoonDBModel());
            WordItemDB = AddTable(new WordItemDBModel());
            WordDropItemDB = AddTable(new WordDropItemDBModel());
            WordItemDB = AddTable(new WordItemDBModel());
            WordDialogueGroupDB = AddTable(new WordDialogueGroupDBModel());
            WordConstantDB = AddTable(new WordConstantDBModel());
            WordSoundDB = AddTable(new WordSoundDBModel());
            WordPushDB = AddTable(new WordPushDBModel());
            
            WordCombineDB = AddTable(new WordCombineDBModel());

            WordSplitDB = AddTable(new WordSplitDBModel());
            
            WordGroupDB = AddTable(new WordGroupDBModel());
            WordLevelGroupDB = AddTable(new WordLevelGroupDBModel());
            WordChangeColorDB = AddTable(new WordChangeColorDBModel());
            WordChangeSizeDB = AddTable(new WordChangeSizeDBModel());
            WordChangeWordDB = AddTable(new WordChangeWordDBModel());
        }

        /// <summary>
        /// Values must implement IDataTableDBModel, because the 'as' cast stores null otherwise.
        /// Returning the same value lets each property be assigned in the same statement that
        /// registers the model.
        /// </summary>
        private T AddTable<T>(T value)
        {
            _tableList.Add(value as IDataTableDBModel);
            return value;
        }

        /// <summary>
        ///     加载数据表
        /// </summary>
        public void LoadDataTable()
        {
            // The framework's tables are requested before any model's LoadData runs.
            GameEntry.SysDataTable.LoadAllDataTables();
            
            // idx starts at Count, and the post-decrement test runs the body for Count-1 down to
            // 0. With 3 models it loads indices 2, 1 and 0. An empty list loads nothing.
            int idx = _tableList.Count;
            TotalTableCount += idx;
            while (idx-- > 0) _tableList[idx].LoadData();
        }

        public void AddToAlreadyLoadTable(string tableName)
        {
            AlreadyLoadTable.Add(tableName);
        }

        public void Clear()
        {
            // Uses the same reverse walk as LoadDataTable. The list and the properties are kept,
            // so only each model's own Clear is called.
            int idx = _tableList.Count;
            while (idx-- > 0) _tableList[idx].Clear();
        }

        public override void OnRelease()
        {
            // Releasing the behaviour clears the models' data but leaves them registered.
            this.Clear();
        }
    }
}
