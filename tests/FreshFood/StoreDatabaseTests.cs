using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using EVMETOR.Renbenor.Util;
using Enterprise.Tests.SqlServer;
using Xunit;
using ButtonForPos = EVMETOR.Win.Controls.ButtonForPos;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's shipped database script (059 Database/isszmbalv3.sql) loaded into the SQL Server
    /// stand-in as the README loads it: a new store registers on it, and the main menu opens on it as
    /// the program opens it right after the dongle check and the login.
    /// </summary>
    public class StoreDatabaseTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private readonly SqlServerFixture fixture;

        public StoreDatabaseTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(StoreDatabaseTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
        }

        private static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        [Fact]
        public void FirstRunRegistersTheShippedStoreAndItsSettingsReadBack()
        {
            AppInfo.InitDefualtAppInfo();
            string regPath = AppInfo.RegPath;
            if (SIRegEditor.CheckRegistryPath(regPath))
            {
                return; // a real installation on this machine: leave its settings alone
            }
            try
            {
                using (var form = new FrmRegister())
                {
                    Field<TextBox>(form, "txtServer").Text = "127.0.0.1";
                    Field<TextBox>(form, "txtPort").Text = fixture.Port;
                    Field<TextBox>(form, "txtDbName").Text = Database;
                    Field<TextBox>(form, "txtPass").Text = "store-pw";
                    Field<TextBox>(form, "txtBranch").Text = "001006";
                    Assert.Contains("保存成功", FirstRunRegisterTests.PressOk(form));
                    Assert.True(form.IsRegisterSuccess);
                }
                string error = string.Empty;
                Assert.True(AppInfo.GetAppInfo(ref error), error);
                Assert.Equal("001006", AppInfo.BranchNo);
                Assert.Equal(Database, AppInfo.DbName);
                Assert.Equal(fixture.Port, AppInfo.ServerPort);
                Assert.Equal("store-pw", AppInfo.GetDBDecryptStr(SIRegEditor.GetRegistryKey(regPath, "LogPass", string.Empty)));
            }
            finally
            {
                int pos = regPath.IndexOf('\\');
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(regPath.Substring(pos + 1), false);
                AppInfo.InitDefualtAppInfo();
            }
        }

        [Fact]
        public void MenuOpensWithTheStoresAreasDesktopAndCaptions()
        {
            // FrmBackground after the dongle check: the store's settings, then FrmLogin for 1001
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(background, null));
            }
            Assert.Equal("生鲜一店", GVar.BranchName);
            DataRow oper = new SYSOperatorBll().GetOperInfo("1001").Rows[0];
            Assert.Equal("1001", SIEncrypt.Decrypt(oper["oper_pw"].ToString().Trim()));
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;

            using (var menu = new FrmMenu())
            {
                menu.Show();
                try
                {
                    // the eight desktop menus in the shortcut column, in their branch order
                    var shortcuts = Field<TableLayoutPanel>(menu, "tblRightMenu").Controls.OfType<ButtonForPos>().Reverse().Select(b => b.MyText).ToList();
                    Assert.Equal(new[] { "采购收货单", "调出单", "商品档案", "会员档案", "储值卡充值", "销售流水查询", "系统设置", "数据重传" }, shortcuts);

                    // the stock area's functions on the sub menu
                    typeof(FrmMenu).GetMethod("SetSubMenu", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, new object[] { "7" });
                    var stock = Field<TableLayoutPanel>(menu, "tlpSubMenu").Controls.OfType<ButtonForPos>().Select(b => b.MyText).Where(t => t.Length > 0).ToList();
                    Assert.Contains("采购收货单", stock);
                    Assert.Contains("存货盘点单", stock);

                    // an area tile draws its caption in its text colour over the blank art
                    ButtonForPos tile = Field<ButtonForPos>(menu, "btnSYSsys");
                    using (var bitmap = new Bitmap(tile.Width, tile.Height))
                    {
                        tile.DrawToBitmap(bitmap, new Rectangle(0, 0, tile.Width, tile.Height));
                        bool caption = false;
                        for (int x = 0; x < bitmap.Width && !caption; x++)
                            for (int y = 0; y < bitmap.Height && !caption; y++)
                                caption = bitmap.GetPixel(x, y).ToArgb() == tile.ForeColor.ToArgb();
                        Assert.True(caption);
                    }
                }
                finally
                {
                    menu.Hide();
                }
            }
        }

        [Fact]
        public void OperatorSignsInWithTheBrandGrantsOfTheirGrantType()
        {
            // FrmBackground after the dongle check: the store's settings, then FrmLogin
            typeof(AppInfo).GetField("_branchNo", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "001006");
            typeof(AppInfo).GetField("_branchType", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, "1");
            using (var background = new FrmBackground())
            {
                Assert.True((bool)typeof(FrmBackground).GetMethod("SetSysInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(background, null));
            }
            // a clerk of every branch whose data grants are by brand (grant_type 1), with one brand
            DBHelper.ExecuteSql(@"insert into t_sys_operator (oper_id, oper_name, oper_pw, oper_status, branch_no, charge, price_grant, grant_type, area_manager, limit_discount)
                values ('0002', N'李四', @pw, N'正常', N'全部', '1', '1111111111', '1', '0', 1)", new System.Data.SqlClient.SqlParameter("@pw", SIEncrypt.Encrypt("1234")));
            DBHelper.ExecuteSql("insert into t_sys_oper_data_grant (oper_id, item_no, grant_type) values ('0002', 'B01', '1')");
            // what the sign-in of 0002 changes, given back to the later tests' operator
            string operName = GOper.OperName, grantType = GOper.DataGrantType, clsGrant = GOper.ItemClsDataGrant, brandGrant = GOper.ItemBrandDataGrant;
            decimal discount = GOper.RightDiscountRate;
            try
            {
                Form menu = null;
                using (var login = new FrmLogin())
                {
                    Field<TextBox>(login, "txtUser").Text = "0002";
                    Field<TextBox>(login, "txtPwd").Text = "1234";
                    string boxes = Bakery.NewStoreTests.Boxes(() => typeof(FrmLogin).GetMethod("LoginProcess", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(login, null),
                        f => f is FrmMenu, f => { menu = f; f.Close(); });
                    // a dialog ended by Close is not disposed, so the menu is disposed here
                    if (menu != null) menu.Dispose();
                    Assert.True(menu != null, boxes);
                }
                Assert.Equal("0002", GOper.OperId);
                Assert.Equal("1", GOper.DataGrantType);
                Assert.Equal("'B01'", GOper.ItemBrandDataGrant);
                Assert.Equal("", GOper.ItemClsDataGrant);
            }
            finally
            {
                DBHelper.ExecuteSql("delete from t_sys_oper_data_grant where oper_id = '0002'");
                DBHelper.ExecuteSql("delete from t_sys_operator where oper_id = '0002'");
                GOper.OperId = "1001";
                GOper.FuncGrantData = null;
                GOper.OperName = operName;
                GOper.DataGrantType = grantType;
                GOper.ItemClsDataGrant = clsGrant;
                GOper.ItemBrandDataGrant = brandGrant;
                GOper.RightDiscountRate = discount;
            }
        }
    }
}
