using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class WordPortalDBModel : DataTableDBModelBase<WordPortalDBModel, WordPortalEntity>
{
    public override string DataTableName => "WordPortal";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordPortalDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            // For two rows that both have Id 5, m_List holds both entries and m_Dic[5] holds the
            // second.
            this.m_Dic[item.Id] = item;
        }
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }
}
