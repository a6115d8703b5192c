using System;
using System.Collections.Generic;
using System.IO;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Client.POS.Dal.SqliteDal;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    public class TillDatabaseTests
    {
        [Fact]
        public void TillCreatesItemAndSaleDatabasesAndKeepsAHeldSaleWithItsItemData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bakery-till-" + Guid.NewGuid().ToString("N"));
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
                var item = new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr(ItemDbProty.connstr) };
                Assert.Equal(Path.Combine(dir, "item.db"), GConn.GetLocalItemHelperStr(ItemDbProty.dbpath));
                Assert.True(File.Exists(Path.Combine(dir, "item.db")));
                Assert.True(File.Exists(Path.Combine(dir, "sale.db")));

                item.ExecuteSql("insert into t_bd_item_info(item_no,item_name,item_clsno,combine_sta,sale_price,print_1) values('6901','Baguette','01','0',12.5,'1')");
                Assert.Equal(1, dal.GetItemInfo("", " 6901 ").Rows.Count);

                var line = new t_rm_saleflow { branch_no = "001", item_no = "6901", sale_price = 12.5m, sale_qnty = 2, sale_money = 25m, sell_way = "A" };
                dal.SaveTempSaleRow(new List<t_rm_saleflow> { line });
                dal.SaveTempSaleRow(new List<t_rm_saleflow> { line });   // the held sale is replaced, not appended

                List<t_rm_saleflow> held = dal.GetTempSaleRow();
                Assert.Single(held);
                Assert.Equal("Baguette", held[0].item_name);
                Assert.Equal(25m, held[0].sale_money);
                Assert.Equal("1000", held[0].KitchenPrintSetting);
            }
            finally
            {
                System.Data.SQLite.SQLiteConnection.ClearAllPools();
                try { Directory.Delete(dir, true); } catch { }
            }
        }
    }
}
