using System;
using System.Data;
using System.IO;
using System.Reflection;
using EVMETOR.FOOD.DalHelper;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Model;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Line A's till item query (029 POS.FrmQueryItem) searches line A's till data (029 GConn,
    /// which line A's start sets up), offline from the local item file.
    /// </summary>
    public class TillItemQueryTests
    {
        [Fact]
        public void FindsTheItemInLineAsLocalItemFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), "bakery-itemquery-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldBranch = GSale.BranchNo;
            try
            {
                GConn.InitLocalDal(Path.Combine(dir, "item.db"), Path.Combine(dir, "sale.db"));
                var create = new CreateBll();
                create.CreateItem();
                create.UpdateItem();
                new SqliteHelper { ConnectString = GConn.GetLocalItemHelperStr(ItemDbProty.connstr) }
                    .ExecuteSql("insert into t_bd_item_info(item_no,item_name,item_clsno,combine_sta,sale_price) values('6901','Baguette','01','0',12.5)");
                GSale.BranchNo = "0001";
                using (var form = new FrmQueryItem("6901"))
                {
                    typeof(FrmQueryItem).GetMethod("FrmQueryItem_Load", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { form, EventArgs.Empty });   // the query runs on open
                    var grid = (EVMETOR.ExControls.DataGridViewEx)typeof(FrmQueryItem)
                        .GetField("dgvItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                    DataTable rows = grid.DtSource;
                    Assert.Equal(1, rows.Rows.Count);
                    Assert.Equal("Baguette", rows.Rows[0]["item_name"]);
                }
            }
            finally
            {
                GSale.BranchNo = oldBranch;
            }
        }
    }
}
