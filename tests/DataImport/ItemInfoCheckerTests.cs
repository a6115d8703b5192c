using System.Collections.Generic;
using System.Data;
using System.IO;
using EVMETOR.DataImport.Checkers;
using EVMETOR.DataImport.Utils;
using NPOI.HSSF.UserModel;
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

        // A sheet's cell that holds a formula is imported with the value the sheet shows.
        [Fact]
        public void FormulaCellsAreReadByTheirComputedValue()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            var book = new HSSFWorkbook();
            var sheet = book.CreateSheet("商品");
            var header = sheet.CreateRow(0);
            header.CreateCell(0).SetCellValue("货号");
            header.CreateCell(1).SetCellValue("零售价");
            var line = sheet.CreateRow(1);
            line.CreateCell(0).SetCellValue("1001");
            var price = line.CreateCell(1);
            price.SetCellFormula("2*6");
            book.GetCreationHelper().CreateFormulaEvaluator().EvaluateFormulaCell(price);
            using (var stream = File.Create(file))
            {
                book.Write(stream);
            }
            try
            {
                var data = new ExcelHelper().ReadData(file, new List<ExcelColumnMapping>
                {
                    new ExcelColumnMapping { Caption = "货号", ColumnName = "item_no" },
                    new ExcelColumnMapping { Caption = "零售价", ColumnName = "sale_price" }
                });

                Assert.Equal("12", data.Rows[0]["sale_price"]);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
