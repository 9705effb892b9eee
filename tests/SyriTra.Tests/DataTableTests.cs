using SyriTra;
using Xunit;

namespace SyriTra.Tests
{
    /// <summary>The shipped tables as the game loads them at boot, and the rule lookups over them.</summary>
    public class DataTableTests
    {
        [Fact]
        public void ShippedTablesLoadTheirRowsAndRuleLookupsMatchLevelAndWords()
        {
            var play = new Play("game").Do("wait 3");
            var tables = GameEntry.DataTable;
            Assert.Equal("初入小村", tables.WordLevelDB.GetEntity(1).Name);
            Assert.Equal("1|2", tables.WordLevelGroupDB.GetList()[0].LevelFlowId);
            Assert.Equal("GridData/map_1", tables.WordMapDB.GetEntity(1).AssetPath);
            Assert.Equal(5, tables.WordItemDB.GetEntity(1).SuperpositionUP);
            Assert.Null(tables.WordLevelDB.GetEntity(99));

            Assert.Equal(22, tables.WordCombineDB.GetCombineResult(3, 20, 21).CombineWordId);
            Assert.Null(tables.WordCombineDB.GetCombineResult(3, 21, 20));
            Assert.Null(tables.WordCombineDB.GetCombineResult(1, 20, 21));
            Assert.Equal("5|2", tables.WordSplitDB.GetSpliteResult(3, 23).DropPos2);
            Assert.Null(tables.WordSplitDB.GetSpliteResult(3, 24));
            Assert.Equal("255|0|0", tables.WordChangeColorDB.GetColorResultByWordId(3, 28).ToColor);
            Assert.Null(tables.WordChangeColorDB.GetColorResultByWordId(2, 28));
            Assert.Equal("2", tables.WordChangeSizeDB.GetSizeResultByWordId(3, 33).ChangedSize);
            Assert.Null(tables.WordChangeSizeDB.GetSizeResultByWordId(3, 35));
            Assert.Equal(32, tables.WordChangeWordDB.GetChangeWordResultByWordId(3, 30).Word1Id);
            Assert.Null(tables.WordChangeWordDB.GetChangeWordResultByWordId(3, 31));
            var groups = tables.WordGroupDB.GetGroupDataByWordId(3, 37);
            Assert.Equal(new[] { 36, 37, 38 }, Assert.Single(groups).idList);
            Assert.True(tables.WordGroupDB.GetGroupDataByWordId(3, 20) == null || tables.WordGroupDB.GetGroupDataByWordId(3, 20).Count == 0);
            play.NoScriptFailed();
        }
    }
}
