using System.Collections.Generic;
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class WordCombineDBModel : DataTableDBModelBase<WordCombineDBModel, WordCombineEntity>
{
    public override string DataTableName => "WordCombine";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordCombineDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }

    private readonly Dictionary<(int, int, int), WordCombineEntity> m_Result = new Dictionary<(int, int, int), WordCombineEntity>();

    /// <summary>
    /// Indexes the rows by (level, pushed word, target word); a later row with the same key wins.
    /// </summary>
    public void Init()
    {
        m_Result.Clear();
        foreach (var item in m_List) m_Result[(item.LevelId, item.WordId, item.OtherWordId)] = item;
    }

    /// <summary>
    /// The row that turns wordId pushed onto otherWordId in this level into one word, or null.
    /// </summary>
    public WordCombineEntity GetCombineResult(int levelId, int wordId, int otherWordId)
    {
        m_Result.TryGetValue((levelId, wordId, otherWordId), out var result);
        return result;
    }
}
