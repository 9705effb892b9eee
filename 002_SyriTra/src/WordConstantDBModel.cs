/*
 * Loads the WordConstant table from protobuf bytes into the list and Id lookup and announces the
 * finished table. Init lets WordConstantTableEx build its lookup afterwards.
 */
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class WordConstantDBModel : DataTableDBModelBase<WordConstantDBModel, WordConstantEntity>
{
    public override string DataTableName => "WordConstant";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordConstantDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    /// <summary>
    /// Empty: this model is filled by the byte overload.
    /// </summary>
    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }

    /// <summary>
    /// Fills the Name to Value lookup of WordConstantTableEx from the loaded rows.
    /// </summary>
    public void Init()
    {
        // Run Init after LoadList; before that, the rows it reads are not yet stored.
        WordConstantTableEx.Instance.Init();
    }
}
