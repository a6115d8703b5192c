using System.Data;
using System.IO;
using EVMETOR.Renbenor.Common.Device;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// 030's DBFUility text files, which the stocktake-terminal and scale screens write and read:
    /// quoted text cut to the column widths, numbers as they are.
    /// </summary>
    public class StocktakeFileTests
    {
        private static DataTable Items()
        {
            var dt = new DataTable();
            dt.Columns.Add("item_no", typeof(string)).MaxLength = 18;
            dt.Columns.Add("item_name", typeof(string)).MaxLength = 40;
            dt.Columns.Add("qty", typeof(decimal));
            return dt;
        }

        [Fact]
        public void ItemsWrittenToTheTerminalFileAreReadBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "pdj_" + Path.GetRandomFileName() + ".txt");
            DataTable items = Items();
            items.Rows.Add("6901234567890", "全麦吐司", 12.5m);
            items.Rows.Add("A01", "Baguette", 3m);
            try
            {
                Assert.True(DBFUility.SetTxtData(items, path, ",", new[] { 13, 8, 8 }));

                Assert.Equal("\"6901234567890\",\"全麦吐司    \",12.5", File.ReadAllLines(path, System.Text.Encoding.GetEncoding("GB2312"))[0]);
                DataTable back = Items();
                DBFUility.GetTextData(back, path, ",");
                Assert.Equal(2, back.Rows.Count);
                Assert.Equal("A01          ", back.Rows[1]["item_no"]);
                Assert.Equal("Baguette", back.Rows[1]["item_name"]);
                Assert.Equal(12.5m, back.Rows[0]["qty"]);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
