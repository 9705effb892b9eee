/*
 * Turns each configured word-level group into a SelectLevelData that holds its parsed level IDs
 * and a cursor, and lets SelectLevelManage step through groups and levels. InitData must run
 * first. It loads the group table if it is empty, builds one data object per row, and puts group
 * 0's cursor at its first level. A group that has never been entered keeps a cursor of -1, which
 * ChangeLevelGroup and CheckIsHasNext use to tell visited groups apart.
 */
using System;
using System.Collections.Generic;
using SyriTra;

namespace GFScripts.WordGame
{
    public class SelectLevelData
    {
        public WordLevelGroupEntity LevelGroupCfg;
        public int CurrentLevelIndex;
        public int[] LevelIds;

        public string[] LevelNumber = new string[]
        {
            "第一关",
            "第二关",
            "第三关",
            "第四关",
            "第五关",
            "第六关",
            "第七关",
            "第八关",
            "第九关",
            "第十关",
            "第十一关",
            "第十二关",
            "第十三关",
            "第十四关",
            "第十五关",
            "第十六关",
        };

        /// <summary>
        /// Splits LevelFlowId on '|' and parses each piece, so "101|102|103" gives LevelIds [101,
        /// 102, 103]; a non-numeric piece makes int.Parse throw. An index of -1 marks a group not
        /// yet entered.
        /// </summary>
        public void Create(WordLevelGroupEntity cfg, int index)
        {
            LevelGroupCfg = cfg;
            string[] levelArr = cfg.LevelFlowId.Split('|');
            int length = levelArr.Length;
            CurrentLevelIndex = index;
            LevelIds = new int[length];
            for (int i = 0; i < length; i++)
            {
                int levelId = int.Parse(levelArr[i]);
                LevelIds[i] = levelId;
            }
        }

        public int GetLevelIdWithIndex(int index)
        {
            return LevelIds[index];
        }

        /// <summary>
        /// Returns 0 once the cursor has moved past the last level instead of throwing; for
        /// example, index 3 in a three-level group gives 0.
        /// </summary>
        public int GetCurrentLevelId()
        {
            if (CurrentLevelIndex >= LevelIds.Length)
            {
                return 0;
            }

            return LevelIds[CurrentLevelIndex];
        }

        public string GetLevelName(int index)
        {
            int levelId = LevelIds[index];
            return GameEntry.DataTable.WordLevelDB.GetEntity(levelId).Name;
        }

        /// <summary>
        /// Only 16 labels exist, so an index of 16 or more throws.
        /// </summary>
        public string GetLevelNumberText(int index)
        {
            return LevelNumber[index];
        }
    }

    public class SelectLevelManage
    {
        public SelectLevelData CurrentLevelGroupData;
        private int _selectLevelGroupIndex;
        private List<SelectLevelData> _levelGroupDatas;

        public void InitData()
        {
            if (GameEntry.DataTable.WordLevelGroupDB.GetList().Count == 0)
            {
                GameEntry.DataTable.WordLevelGroupDB.LoadData();
            }

            GameEntry.DataTable.WordLevelGroupDB.GetEntity(1);
            int count = GameEntry.DataTable.WordLevelGroupDB.GetList().Count;
            _levelGroupDatas = new List<SelectLevelData>(count);

            for (int i = 0; i < count; i++)
            {
                var wordLevelGroupEntity = GameEntry.DataTable.WordLevelGroupDB.GetList()[i];
                SelectLevelData data = new SelectLevelData();
                data.Create(wordLevelGroupEntity, -1);

                _levelGroupDatas.Add(data);
            }

            _selectLevelGroupIndex = 0;
            CurrentLevelGroupData = _levelGroupDatas[_selectLevelGroupIndex];
            CurrentLevelGroupData.CurrentLevelIndex = 0;
        }

        public void ChangeLevel()
        {
            CurrentLevelGroupData.CurrentLevelIndex++;
        }

        public void ChangeLevelGroup(int step)
        {
            // Step is not bounds-checked, so moving outside the list throws
            // ArgumentOutOfRangeException. A group entered for the first time moves from -1 to its
            // first level, while a revisited group keeps its cursor.
            _selectLevelGroupIndex += step;
            CurrentLevelGroupData = _levelGroupDatas[_selectLevelGroupIndex];
            CurrentLevelGroupData.CurrentLevelIndex =
                CurrentLevelGroupData.CurrentLevelIndex == -1 ? 0 : CurrentLevelGroupData.CurrentLevelIndex;
        }

        public bool CheckIsHasLast()
        {
            if (_selectLevelGroupIndex > 0)
            {
                return true;
            }

            return false;
        }
        public bool CheckIsHasNext()
        {
            if (_selectLevelGroupIndex < _levelGroupDatas.Count - 1)
            {
                // Moving on is allowed when the next group has already been entered, or when the
                // current group's cursor has run past its end.
                if (_levelGroupDatas[_selectLevelGroupIndex + 1].CurrentLevelIndex != -1)
                {
                    return true;
                }

                if (CurrentLevelGroupData.GetCurrentLevelId() == 0)
                {
                    // 进入下一个关卡组 关卡没解锁 但走的是通关流程
                    return true;
                }

                return false;
            }

            return false;
        }
    }
}
