/*
 * Loads the WordItem data table from a protobuf buffer. LoadList parses the bytes as a WordItemDB,
 * copies all fourteen fields of each row into a new entity, and stores that entity in both m_List
 * and m_Dic. Once every row is stored, it sends a completion event.
 */
using GF;
using GF.Core.Event;
using GF.DataTable;
using SyriTra;
using UnityEngine;

public class WordItemDBModel : DataTableDBModelBase<WordItemDBModel, WordItemEntity>
{
    public override string DataTableName => "WordItem";

    public override DataTableBytesType DataTableBinaryType => DataTableBytesType.Protobuf;

    protected override void LoadList(byte[] buffer)
    {
        foreach (var item in WordItemDB.Parser.ParseFrom(buffer).List)
        {
            WordItemEntity wordEntity = new WordItemEntity();
            wordEntity.Id = item.Id;
            wordEntity.IconPath = item.IconPath;
            wordEntity.ItemType = item.ItemType;
            wordEntity.ItemName = item.ItemName;
            wordEntity.WordID = item.WordID;
            wordEntity.ItemEff = item.ItemEff;
            wordEntity.SuperpositionType = item.SuperpositionType;
            wordEntity.SuperpositionUP = item.SuperpositionUP;
            wordEntity.UseNum = item.UseNum;
            wordEntity.DelayTime = item.DelayTime;
            wordEntity.StartPos = item.StartPos;
            wordEntity.EndPos = item.EndPos;
            wordEntity.LevelID = item.LevelID;
            wordEntity.WordType = item.WordType;
            // m_List keeps the rows in buffer order, while m_Dic is keyed by Id through its
            // indexer, so a repeated Id leaves the dictionary holding the later row.
            this.m_List.Add(wordEntity);
            this.m_Dic[wordEntity.Id] = wordEntity;
        }

        // Sent once, after every row is stored, with user data carrying this table's
        // DataTableName.
        GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete, GameEntry.Event.GetUserData<EventLoadDataTableUserData>().SetDataTableName(this.DataTableName));
    }

    protected override void LoadList(GF.Common.IO.BetterMemoryStream ms)
    {

    }
}
