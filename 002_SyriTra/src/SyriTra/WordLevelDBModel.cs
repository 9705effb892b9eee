/*
 * Loads the WordLevel data table from a protobuf byte buffer into the base class's list and
 * Id-keyed dictionary, then raises an event whose user data carries the table's name.
 */
using System.Collections.Generic;
using UnityEngine;
using GF.Common.IO;
using Google.Protobuf.Reflection;

namespace SyriTra
{
    public class WordLevelDBModel: GF.DataTable.DataTableDBModelBase<WordLevelDBModel,WordLevelEntity>
    {
        public override string DataTableName
        {
            get
            {
                return "WordLevel";
            }
        }
        public override GF.DataTable.DataTableBytesType DataTableBinaryType
        {
            get
            {
                return GF.DataTable.DataTableBytesType.Protobuf;
            }
        }
        protected override void LoadList(byte[] buffer)
        {
            var data = WordLevelDB.Parser.ParseFrom(buffer);
            foreach (var item in data.List)
            {
                WordLevelEntity dataRow = new WordLevelEntity();
                dataRow.Id = item.Id;
                dataRow.Name = item.Name;
                dataRow.PlayerId = item.PlayerId;
                dataRow.LevelFlowId = item.LevelFlowId;

                dataRow.CanGroupSentence = item.CanGroupSentence;

                m_List.Add(dataRow);
                // The indexer overwrites on a repeated Id, so the dictionary keeps the last such
                // row while m_List keeps every row.
                m_Dic[dataRow.Id] = dataRow;
            }
            // Sent once, after every row has been added, with user data naming this table.
            SyriTra.GameEntry.Event.SendMajorAsync(GameConstant.EventID.OnLoadOneDataTableComplete,
            SyriTra.GameEntry.Event.GetUserData<GF.Core.Event.EventLoadDataTableUserData>().SetDataTableName(DataTableName));
        }
        protected override void LoadList(BetterMemoryStream ms)
        {

        }
    }
}
