using System.Collections.Generic;
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class WordSplitDBModel : DataTableDBModelBase<WordSplitDBModel, WordSplitEntity>
{
    public override string DataTableName => "WordSplit";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordSplitDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }

    private readonly Dictionary<(int, int), WordSplitEntity> m_Result = new Dictionary<(int, int), WordSplitEntity>();

    /// <summary>
    /// Indexes the rows by (level, word); a later row with the same key wins.
    /// </summary>
    public void Init()
    {
        m_Result.Clear();
        foreach (var item in m_List) m_Result[(item.LevelId, item.WordId)] = item;
    }

    /// <summary>
    /// The row that splits wordId into two words in this level, or null.
    /// </summary>
    public WordSplitEntity GetSpliteResult(int levelId, int wordId)
    {
        m_Result.TryGetValue((levelId, wordId), out var result);
        return result;
    }
}
