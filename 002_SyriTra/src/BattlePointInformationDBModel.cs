/*
 * Loads the BattlePointInformation table from protobuf bytes, appending each row of
 * BattlePointInformationDB to m_List and indexing it by Id in m_Dic, then announces that this one
 * table has loaded.
 */
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class BattlePointInformationDBModel : DataTableDBModelBase<BattlePointInformationDBModel, BattlePointInformationEntity>
{
    public override string DataTableName => "BattlePointInformation";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in BattlePointInformationDB.Parser.ParseFrom(buffer).List)
        {
            this.m_List.Add(item);
            this.m_Dic[item.Id] = item;
        }
        // Sent only after every row is stored, with this table's name carried in the user data.
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {
    }
}
