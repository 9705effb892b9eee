/*
 * Loads the Level table from protobuf bytes, appending each row of LevelDB to m_List and indexing
 * it by Id in m_Dic, then announces the table as loaded.
 */
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class LevelDBModel : DataTableDBModelBase<LevelDBModel, LevelEntity>
{
    public override string DataTableName => "Level";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in LevelDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        // Sent only after every row is stored, with the table name as user data.
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }
}
