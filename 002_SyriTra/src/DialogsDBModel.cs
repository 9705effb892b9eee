/*
 * Loads the Dialogs table from protobuf bytes, appending each row of DialogsDB to m_List and
 * indexing it by Id in m_Dic, then announces that this one table has loaded.
 */
using GF.Core.Event;
using GF.DataTable;
using SyriTra;

public class DialogsDBModel : DataTableDBModelBase<DialogsDBModel, DialogsEntity>
{
    public override string DataTableName => "Dialogs";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in DialogsDB.Parser.ParseFrom(buffer).List)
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
