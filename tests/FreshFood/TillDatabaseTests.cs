using System;
using System.Collections.Generic;
using System.IO;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.DalHelper;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    public class TillDatabaseTests
    {
        [Fact]
        public void TillCreatesItemAndSaleDatabasesAndKeepsOnlyTheLastHeldSale()
        {
            string dir = Path.Combine(Path.GetTempPath(), "food-till-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                // GInit.InitSystem: the local connections, then the schema through CreateBll
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                create.CreateSale();
                create.UpdateSale();
                SqliteDal dal = GConn.GetLocalDal();
                var item = new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr() };
                Assert.True(File.Exists(Path.Combine(dir, "item.db")));
                Assert.True(File.Exists(Path.Combine(dir, "sale.db")));

                item.ExecuteSql("insert into t_bd_item_info(item_no,item_name,item_clsno,combine_sta,sale_price) values('2001','Apples','01','0',8.8)");
                Assert.Equal(1, dal.GetItemInfo("2001").Rows.Count);

                var first = new t_rm_saleflow { branch_no = "001", item_no = "2001", item_name = "Apples", last_item_name = "Apples", sale_price = 8.8m, sale_qnty = 1.5m, sale_money = 13.2m, sell_way = "A" };
                var second = new t_rm_saleflow { branch_no = "001", item_no = "2001", item_name = "Apples", last_item_name = "Apples", sale_price = 8.8m, sale_qnty = 2m, sale_money = 17.6m, sell_way = "A" };
                dal.SaveTempSaleRow(new List<t_rm_saleflow> { first });
                dal.SaveTempSaleRow(new List<t_rm_saleflow> { second });

                List<t_rm_saleflow> held = dal.GetTempSaleRow();
                Assert.Single(held);
                Assert.Equal("Apples", held[0].item_name);
                Assert.Equal(17.6m, held[0].sale_money);
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }

        [Fact]
        public void TillFindsASalesmanAndAnItemByItsMnemonicCode()
        {
            string dir = Path.Combine(Path.GetTempPath(), "food-till-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                SqliteDal dal = GConn.GetLocalDal();
                var item = new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr() };
                item.ExecuteSql("insert into t_rm_saleman(branch_no,sale_id,sale_name) values('001','07','Li')");
                item.ExecuteSql("insert into t_bd_item_brand(item_brandno,item_brandname) values('B1','Orchard')");
                item.ExecuteSql("insert into t_bd_item_info(item_no,item_name,item_clsno,item_rem,item_brand,sale_flag,sale_price) values('2001','Apples','01','PG','B1','1',8.8)");

                Assert.Equal("Li", dal.GetSaleManInfo("07").Rows[0]["sale_name"].ToString());
                System.Data.DataTable found = dal.GetItemQureyDataByRem("001", "PG", false, false);
                Assert.Equal("Orchard", found.Rows[0]["item_brandname"].ToString());
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}
