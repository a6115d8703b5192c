using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.IO;
using Microsoft.AjaxJsonEx;
using Microsoft.Common;
using Xunit;

namespace Enterprise.Tests.SharedLibs
{
    public class CommonDataTests
    {
        private static SQLiteConnection CreateItems()
        {
            string file = Path.Combine(Path.GetTempPath(), "issue4_items_" + Path.GetRandomFileName() + ".db");
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + file);
            conn.Open();
            using (SQLiteCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = "create table t_item (item_no text primary key, item_name text, price numeric);" +
                    "insert into t_item values ('1001','Tea',5);insert into t_item values ('1002','Rice',2);" +
                    "insert into t_item values ('1003','Soup',8);insert into t_item values ('1004','Fish',30);" +
                    "insert into t_item values ('1005','Beef',40);";
                cmd.ExecuteNonQuery();
            }
            conn.Close();
            return conn;
        }

        [Fact]
        public void SelectThroughComEntitySQLiteReadsRowsWithParameters()
        {
            SQLiteConnection conn = CreateItems();
            List<DbParameter> parameters = new List<DbParameter> { new SQLiteParameter("@price", 6) };
            SQLData data = ComEntitySQLite.Select("select item_no, item_name from t_item where price > @price order by item_no", parameters, conn);
            Assert.Equal(3, data.Table.Rows.Count);
            Assert.Equal("Soup", data.Table.Rows[0]["item_name"]);
            Assert.Equal("t_item", data.Table.TableName);
        }

        /// <summary>IsExist with a transaction tells whether the table holds a row (on the SQL Server stand-in).</summary>
        [Fact]
        public void IsExistInATransactionTellsWhetherTheTableHasRows()
        {
            string folder = Path.Combine(Path.GetTempPath(), "isexist_" + Path.GetRandomFileName());
            try
            {
                using (var server = new SqlServerStandIn.TdsServer(0, folder))
                {
                    server.Start();
                    using (var conn = new SqlConnection("Data Source=127.0.0.1," + server.Port + ";Initial Catalog=isexist;User ID=sa;Password=sa;Pooling=false"))
                    {
                        conn.Open();
                        new SqlCommand("create table t_full (id int); create table t_empty (id int); insert into t_full (id) values (1)", conn).ExecuteNonQuery();
                        using (DbTransaction trans = conn.BeginTransaction())
                        {
                            Assert.True(ComEntityBase.IsExist("t_full", trans));
                            Assert.False(ComEntityBase.IsExist("t_empty", trans));
                        }
                    }
                }
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void SelectPageIsZeroBasedAndCountsAllRows()
        {
            SQLiteConnection conn = CreateItems();
            PaginationData page = ComEntitySQLite.SelectPage("select item_no from t_item order by item_no", null, 1, 2, true, conn);
            Assert.Equal(2, page.Table.Rows.Count);
            Assert.Equal("1003", page.Table.Rows[0]["item_no"]);
            Assert.Equal(5, page.RecNum);
            Assert.Equal(3, page.PageCount);
        }

        public class OrderData
        {
            public string OrderNo { get; set; }
            public int Qty { get; set; }
            public decimal Amount { get; set; }
            public List<LineData> Lines { get; set; }
        }

        public class LineData
        {
            public string Name { get; set; }
        }

        [Fact]
        public void JsonToolDeserializesNestedObjectsAndLists()
        {
            string json = "{\"OrderNo\":\"A01\",\"Qty\":3,\"Amount\":12.5,\"Lines\":[{\"Name\":\"Tea\"},{\"Name\":\"Rice\"}]}";
            OrderData order = JsonTool.Deserialize<OrderData>(json, typeof(OrderData));
            Assert.Equal("A01", order.OrderNo);
            Assert.Equal(3, order.Qty);
            Assert.Equal(12.5M, order.Amount);
            Assert.Equal(2, order.Lines.Count);
            Assert.Equal("Rice", order.Lines[1].Name);
            Assert.Null(JsonTool.Deserialize<OrderData>("", typeof(OrderData)));
        }

        [Fact]
        public void ScriptDataReadsPathsAndLengths()
        {
            ScriptData data = new ScriptData("{\"shop\":{\"items\":[{\"no\":\"1001\"},{\"no\":\"1002\"}]},\"count\":7}");
            Assert.Equal(7, data.GetInt("count"));
            Assert.Equal(2, data.GetInt("shop.items.length"));
            Assert.Equal("1002", data.GetList<LineNo>("shop.items", false)[1].no);
        }

        public class LineNo
        {
            public string no { get; set; }
        }

        [Fact]
        public void SelectPageClosesItsConnectionWhenTheQueryFails()
        {
            SQLiteConnection conn = CreateItems();
            Assert.ThrowsAny<System.Exception>(() => ComEntitySQLite.SelectPage("select no_such_column from t_item", null, 0, 2, true, conn));
            Assert.Equal(System.Data.ConnectionState.Closed, conn.State);
        }

        public class ShopFlags
        {
            public string Name { get; set; }
            public bool Enabled { get; set; }
        }

        [Fact]
        public void EntitySetsABooleanPropertyFromTextAndFromAMissingSourceValue()
        {
            ShopFlags flags = Entity.RefreshObject(new ShopFlags(), new LineData { Name = "Tea" });
            Assert.Equal("Tea", flags.Name);
            Entity.SetProperty(flags, "Enabled", "True");
            Assert.True(flags.Enabled);
        }

        [Fact]
        public void NumericFormatDropsTheCultureGroupSeparator()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                Assert.Equal("1234,50", NumericTool.Format(1234.5m, 2));
                Assert.Equal("1234,50", NumericTool.Format((object)1234.5m, 2));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
