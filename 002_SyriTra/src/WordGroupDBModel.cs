using System;
using System.Collections.Generic;
using System.Linq;
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class WordGroupDBModel : DataTableDBModelBase<WordGroupDBModel, WordGroupEntity>
{
    public override string DataTableName => "WordGroup";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordGroupDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }

    private readonly Dictionary<(int, int), List<WordGroupData>> m_Result = new Dictionary<(int, int), List<WordGroupData>>();

    /// <summary>
    /// Indexes every sentence (WordIds "a|b|c") under (its level, each of its words).
    /// </summary>
    public void Init()
    {
        m_Result.Clear();
        foreach (var item in m_List)
        {
            var data = new WordGroupData { idList = new List<int>(Array.ConvertAll(item.WordIds.Split('|'), int.Parse)), entityId = item.Id };
            foreach (var wordId in data.idList.Distinct())
            {
                if (!m_Result.TryGetValue((item.LevelId, wordId), out var list)) m_Result[(item.LevelId, wordId)] = list = new List<WordGroupData>();
                list.Add(data);
            }
        }
    }

    /// <summary>
    /// The sentences of this level that hold wordId, or null.
    /// </summary>
    public List<WordGroupData> GetGroupDataByWordId(int levelId, int wordId)
    {
        m_Result.TryGetValue((levelId, wordId), out var result);
        return result;
    }
}

/// <summary>
/// One sentence of the WordGroup table: its word ids in order and the row id.
/// </summary>
public class WordGroupData
{
    public List<int> idList;
    public int entityId;
}
