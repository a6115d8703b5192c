using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using EShopService;
using EVMETOR.ElectronicScale;
using DBHelper = EVMETOR.Renbenor.DAL.DBHelper;
using EVMETOR.Renbenor.Util;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.Scale
{
    /// <summary>
    /// The scale tool's head-office calls (052 WebApiBLL, through its server address setting) on the
    /// head-office service stand-in, which answers from line B's shipped database on the SQL Server
    /// stand-in: connection test, stores and tills for the set-up, the operator for the login and
    /// the weighed goods at the store's price for the download.
    /// </summary>
    public class ScaleServerTests : IClassFixture<SqlServerFixture>
    {
        private readonly SqlServerFixture fixture;

        public ScaleServerTests(SqlServerFixture fixture)
        {
            this.fixture = fixture;
            if (!File.Exists(Path.Combine(fixture.DataDirectory, "isszmbalv3.db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(ScaleServerTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, "isszmbalv3", Path.Combine(repo, "059_EVMETORFOODDAL", "Database", "isszmbalv3.sql"));
                Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, "isszmbalv3", "sa", "sa", "tests"));
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, unit_no, measure_flag, price, sale_price, base_price, status, sale_flag)
                    values ('200001', N'红富士苹果', '0001', N'公斤', '1', 6, 9.8, 9.8, '1', '0'), ('200002', N'香蕉', '0002', N'公斤', '1', 3, 5.6, 5.6, '1', '0'),
                           ('300001', N'矿泉水', '', N'瓶', '0', 1, 2, 2, '1', '0')");
                DBHelper.ExecuteSql("insert into t_pc_branch_price (branch_no, item_no, price, sale_price, base_price, sale_flag) values ('001006', '200002', 3, 4.9, 5.6, '0')");
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, "isszmbalv3", "sa", "sa", "tests"));
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void SetUpLoginAndWeighedGoodsComeFromHeadOffice()
        {
            string address = "http://127.0.0.1:" + FreePort() + "/";
            using (var server = new EShopServer(address, "Data Source=127.0.0.1," + fixture.Port + ";Initial Catalog=isszmbalv3;User ID=sa;Password=sa"))
            {
                server.Start();
                GParam.ServerUrl = address;
                GParam.PosId = "0101";   // the till chosen at set-up, which the calls name
                var bll = GParam.ServerBll;

                Assert.True(bll.TestConnection());
                Assert.Contains("001006", bll.GetBranchList().Rows.Cast<DataRow>().Select(r => r["branch_no"].ToString()));
                DataRow pos = bll.GetPosList().Rows.Cast<DataRow>().Single();
                Assert.Equal("001006", pos["branch_no"]);
                Assert.Equal("0101", pos["pos_id"]);
                Assert.Equal("001006", bll.GetStore(GParam.PosId));

                DataRow oper = bll.GetCashierInfo("1001", "001006").Rows[0];
                Assert.Equal("1001", SIEncrypt.Decrypt(oper["oper_pw"].ToString().Trim()));

                var goods = bll.GetItemInfoByAllWeight("001006").Rows.Cast<DataRow>().ToDictionary(r => r["item_no"].ToString(), r => System.Convert.ToDecimal(r["sale_price"]));
                Assert.Equal(new[] { "200001", "200002" }, goods.Keys.OrderBy(k => k));
                Assert.Equal(9.8m, goods["200001"]);
                Assert.Equal(4.9m, goods["200002"]);   // the store's own price

                // the item picker hands head office its own conditions: one item asked for, or a keyword
                DataRow picked = new MainBLL().GetItemInfoByBas("001006", new t_bd_item_info_select { IsSelectSingle = true, IsSelectTop = true, StrWhere = "200002" }).Rows.Cast<DataRow>().Single();
                Assert.Equal("香蕉", picked["item_name"]);
                Assert.Equal(4.9m, System.Convert.ToDecimal(picked["sale_price"]));
                var found = new MainBLL().GetItemInfoByBas("001006", new t_bd_item_info_select { IsSelectWhere = true, StrWhere = "苹果" });
                Assert.Equal(new[] { "200001" }, found.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString()));
            }
        }

        [Fact]
        public void TwoItemsAreDownloadedToTheScaleAtItsAddress()
        {
            string received = Path.Combine(Environment.CurrentDirectory, "scale_127.0.0.1_7061.plu");   // what the scale stand-in received
            File.Delete(received);
            string address = "http://127.0.0.1:" + FreePort() + "/";
            using (var server = new EShopServer(address, "Data Source=127.0.0.1," + fixture.Port + ";Initial Catalog=isszmbalv3;User ID=sa;Password=sa"))
            {
                server.Start();
                GParam.ServerUrl = address;
                GParam.BranchNo = "001006";
                GParam.PosId = "0101";
                // the scale's items in the till's item.db, as the store picked them
                using (var db = new DalBase()) db.dbOpen();
                var local = new MainDLL().dbPosItem;
                local.ExecuteSql("delete from t_rm_balance");
                local.ExecuteSql("insert into t_rm_balance (flow, partno, id, item_no, usedate, tare, packweight) values ('1', '01', '1', '200001', '3', 0, 0), ('2', '01', '2', '200002', '3', 0, 0)");
                try
                {
                    using (var form = new FrmElectronicWeigher())
                    {
                        form.Show();
                        var scales = (DataTable)typeof(FrmElectronicWeigher).GetField("weighterSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        scales.Clear();
                        DataRow scale = scales.NewRow();   // a scale at this machine, model B
                        scale["id"] = 1;
                        scale["ip"] = "127.0.0.1";
                        scale["port"] = "7061";
                        scale["type_id"] = "B";
                        scales.Rows.Add(scale);
                        var grid = (DataGridView)typeof(FrmElectronicWeigher).GetField("dgv1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                        grid.CurrentCell = grid.Rows[0].Cells["check"];   // ticked as a click on its box does
                        typeof(DataGridViewCell).GetMethod("OnContentClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid.CurrentCell, new object[] { new DataGridViewCellEventArgs(0, 0) });
                        Assert.Equal(new[] { "下传结束！全部下传成功！" }, Answering(() => typeof(FrmElectronicWeigher).GetMethod("btnDownload_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty })));
                        scales.Clear();
                        form.Close();
                    }
                    string[] plu = File.ReadAllLines(received);
                    Assert.Equal(2, plu.Length);
                    Assert.StartsWith("1,0,980,", plu[0]);
                    Assert.EndsWith(",红富士苹果", plu[0].TrimEnd());
                    Assert.StartsWith("2,0,490,", plu[1]);   // the store's own price
                    Assert.EndsWith(",香蕉", plu[1].TrimEnd());
                }
                finally
                {
                    local.ExecuteSql("delete from t_rm_balance");
                    local.CloseLite();
                    File.Delete(received);
                }
            }
        }

        /// <summary>Runs a handler and closes each message box it shows; returns their texts.</summary>
        private static List<string> Answering(Action handler)
        {
            var shown = new List<string>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
                {
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (box.Visible && text != null)
                    {
                        shown.Add((string)text.GetValue(box));
                        box.Close();
                    }
                }
            };
            timer.Start();
            try
            {
                handler();
            }
            finally
            {
                timer.Dispose();
            }
            return shown;
        }
    }
}
