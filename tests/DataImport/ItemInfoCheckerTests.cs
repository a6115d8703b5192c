using System.Data;
using EVMETOR.DataImport.Checkers;
using Xunit;

namespace Enterprise.Tests.DataImport
{
    public class ItemInfoCheckerTests
    {
        // The item import's check: item codes keep only letters, digits and hyphens; other
        // columns are left as read from the sheet.
        [Fact]
        public void ItemCodesLoseSpecialCharactersOtherColumnsStay()
        {
            var table = new DataTable("t_bd_item_info");
            table.Columns.Add("item_no");
            table.Columns.Add("item_name");
            var row = table.Rows.Add("A-01 可乐_", "可乐 330ml");
            var checker = new ItemInfoChecker();

            foreach (DataColumn dc in table.Columns)
            {
                checker.CheckData(row, dc);
            }

            Assert.Equal("A-01", row["item_no"]);
            Assert.Equal("可乐 330ml", row["item_name"]);
        }
    }
}
