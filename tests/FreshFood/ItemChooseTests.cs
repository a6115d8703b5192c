using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.SqlServer;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.FormCommon;
using EVMETOR.Renbenor.DAL;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// A code typed into a sheet that several items match (057 GPubClass.CheckInput) opens the item
    /// chooser (FrmItemChoose, on line B's FrmPopup/FrmBase); the row picked there is the item.
    /// </summary>
    public class ItemChooseTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ItemChooseTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SeveralMatchesOpenTheChooserAndTheRowPickedThereIsTheItem()
        {
            Assert.True(fixture.Connected);
            DBHelper.ExecuteSql("create table t_bd_item_info (item_no varchar(20), item_subno varchar(20), item_name nvarchar(40), unit_no nvarchar(8), item_size nvarchar(20), item_rem varchar(20), price decimal(16,4), sale_price decimal(16,4))");
            DBHelper.ExecuteSql("create table t_pc_branch_price (branch_no varchar(6), item_no varchar(20), price decimal(16,4), sale_price decimal(16,4))");
            DBHelper.ExecuteSql("insert into t_bd_item_info (item_no, item_name, unit_no, price, sale_price) values ('7101', N'草莓', N'kg', 20, 32), ('7102', N'蓝莓', N'盒', 12, 19), ('8101', N'樱桃', N'kg', 40, 60)");

            int listed = -1;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                FrmItemChoose chooser = Application.OpenForms.OfType<FrmItemChoose>().FirstOrDefault(f => f.Visible);
                if (chooser == null) return;
                timer.Stop();
                var grid = (DataGridView)typeof(FrmItemChoose).GetField("dgvItem", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chooser);
                listed = grid.Rows.Count;
                grid.ClearSelection();
                grid.Rows[1].Selected = true;
                // a double click on the row, as the user picks it
                typeof(FrmItemChoose).GetMethod("dgvItem_CellDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(chooser, new object[] { grid, new DataGridViewCellEventArgs(0, 1) });
                if (chooser.Visible) chooser.Close();
            };
            timer.Start();
            string itemNo;
            bool found;
            try
            {
                found = GPubClass.CheckInput("71", "PI", out itemNo);
            }
            finally
            {
                timer.Dispose();
            }

            Assert.Equal(2, listed);
            Assert.True(found);
            Assert.Equal("7102", itemNo);
        }
    }
}
