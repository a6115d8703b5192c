using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Enterprise.Tests.Bakery;
using Enterprise.Tests.Pos;
using EVMETOR.FOOD.Client;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.SqlServer;
using Xunit;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's member-card rows on the shipped database, by clicks and keys, each screen made from its
    /// menu row as FrmMenu makes it after the login of 1001: 6208 换卡, 6307 储值卡项目维护 with 6306
    /// 储值卡项目充值, 6301 积分兑换. Members V11, V12 (card type 01) and the goods as head office's data.
    /// </summary>
    public class MemberCardTests : IClassFixture<SqlServerFixture>
    {
        private const string Database = "isszmbalv3";
        private static readonly EVMETOR.FOOD.BLL.RMVipInfoBll Vip = new EVMETOR.FOOD.BLL.RMVipInfoBll();

        public MemberCardTests(SqlServerFixture fixture)
        {
            if (!File.Exists(Path.Combine(fixture.DataDirectory, Database + ".db")))
            {
                string repo = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(MemberCardTests).Assembly.Location), "..", "..", "..", ".."));
                SqlServerStandIn.Program.LoadScript(fixture.DataDirectory, Database, Path.Combine(repo, "059_EVMETORFOODDAL", "Database", Database + ".sql"));
                DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests");
                DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                    measure_flag, main_supcust, status, display_flag, item_stock, sale_flag) values ('200101', N'牛腩', '2001', '01', '01', N'斤', 30, 32, 40, 38, '1', '0001', '1', '1', '0', '0')");
                DBHelper.ExecuteSql("update t_rm_vip_type set item_flag = '1' where type_id = '01'");
                DBHelper.ExecuteSql("insert into t_rm_tend_vip_type (type_id, item_no, sale_price) values ('01', '200101', 40)");
                DBHelper.ExecuteSql("insert into t_rm_vip_good (vg_no, vg_num, vg_vip_num, vg_bdate, vg_edate, vg_branch_no, vg_limit_num) values ('200101', 1, 50, '2020-01-01', '2099-12-31', '001006', 1)");
                foreach (var m in new[] { new[] { "V11", "30", "吴一" }, new[] { "V12", "20", "会员" } })
                    DBHelper.ExecuteSql(@"insert into t_rm_vip_info (card_id, card_no, card_type, vip_name, card_status, oper_id, branch_no, vip_start_date, vip_end_date,
                        sav_start_date, sav_end_date, residual_amt, ralvibex_num, dec_num, now_ralvibex_num, use_num) values (@id, @id, '01', @name, '0', '1001', '001006',
                        '2020-01-01', '2099-12-31', '2020-01-01', '2099-12-31', @amt, 100, 0, 100, 100)",
                        new System.Data.SqlClient.SqlParameter("@id", m[0]), new System.Data.SqlClient.SqlParameter("@amt", Vip.Encrypt(m[1])), new System.Data.SqlClient.SqlParameter("@name", m[2]));
            }
            Assert.True(DBHelper.SetSqlConn("127.0.0.1", fixture.Port, Database, "sa", "sa", "tests"));
            AppInfo.InitDefualtAppInfo();
            foreach (var setting in new[] { new[] { "_serverName", "127.0.0.1" }, new[] { "_serverPort", fixture.Port }, new[] { "_dbLoginID", "sa" }, new[] { "_dbLoginPwd", "sa" }, new[] { "_branchNo", "001006" }, new[] { "_branchType", "1" } })
                typeof(AppInfo).GetField(setting[0], BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, setting[1]);
            using (var background = new FrmBackground())
                Assert.True((bool)TillModuleSession.Call(background, "SetSysInfo"));
            GOper.OperId = "1001";
            GOper.FuncGrantData = null;
        }

        /// <summary>The screen of a menu row, made and shown as FrmMenu.OpenFunction makes it; the job works in it, then it closes.</summary>
        private static string InScreen(string menuId, Func<FrmBase, string> job)
        {
            FuncMode func;
            using (var menu = new FrmMenu())
            {
                menu.Show();
                func = (FuncMode)TillModuleSession.Call(menu, "GetFuncMode", menuId);
                Assert.True((bool)TillModuleSession.Call(menu, "OpenGrant", func));
                menu.Hide();
            }
            string name = func.FuncFrm.ToUpper() == "FRMSHEET" ? "FrmSheet" + func.FuncParam.Replace("TransNo=", string.Empty) : func.FuncFrm;
            var form = (FrmBase)Activator.CreateInstance(typeof(FrmMenu).Assembly.GetType("EVMETOR.FOOD.Client.Modules." + name));
            form.MenuModel = func;
            form.Show();
            try { return job(form); }
            finally { form.Close(); form.Dispose(); }
        }

        private static Control C(Control form, string name)
        {
            return (Control)TillModuleSession.Field(form, name);
        }

        /// <summary>Clicks a box, clears it and types the text ("\r" for Enter).</summary>
        private static string TypeInto(Control box, string text)
        {
            return NewStoreTests.Boxes(() =>
            {
                TillModuleSession.Click(box);
                TillModuleSession.Press("End");
                for (int i = box.Text.Length; i > 0; i--)
                    TillModuleSession.Press("BackSpace", false);
                TillModuleSession.Type(text);
            });
        }

        private static string ClickOn(Control control, string yesTo = null)
        {
            return NewStoreTests.Boxes(() => { TillModuleSession.Click(control); TillModuleSession.Pump(1500); }, yesTo: yesTo);
        }

        private static decimal Balance(string card)
        {
            return Vip.Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = @id", new System.Data.SqlClient.SqlParameter("@id", card)).ToString());
        }

        [Fact]
        public void CardV11IsChangedToV12WhichTakesItsBalanceAndHolder()
        {
            string shown = InScreen("6208", f => TypeInto(C(f, "txtCardNo"), "V11\r") + TypeInto(C(f, "txtCardNewNo"), "V12") + ClickOn(C(f, "btnChangeCard"), "旧卡资料复制"));
            Assert.True(shown.Contains("换卡成功") && shown.Contains("资料复制成功"), shown);
            Assert.Equal("吴一", DBHelper.GetSingle("select vip_name from t_rm_vip_info where card_id = 'V12'").ToString());
            Assert.Equal(50m, Balance("V12"));
            Assert.Equal(0m, Balance("V11"));
            Assert.Equal("3", DBHelper.GetSingle("select card_status from t_rm_vip_info where card_id = 'V11'").ToString().Trim());
        }

        [Fact]
        public void ACardItemIsMadeForV12AndToppedUp()
        {
            string shown = InScreen("6307", f =>
            {
                string s = TypeInto(C(C(f, "ucSchValue"), "txtValue"), "V12") + ClickOn(C(f, "btnSearch"));
                var tools = (ToolStrip)C(f, "tlDetailList");
                var grid = (DataGridView)C(f, "dgvDetail");
                s += NewStoreTests.Boxes(() =>
                {
                    TillModuleSession.Click(tools.Items["tliNew"]);
                    foreach (var cell in new[] { new[] { "item_no", "200101" }, new[] { "comments", "" } })
                    {
                        TillModuleSession.ClickCell(grid, grid.Rows[0].Cells[cell[0]]);
                        TillModuleSession.Type(cell[1]);
                    }
                });
                return s + NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliSave"]));
            });
            Assert.True(shown.Contains("保存成功"), shown);
            Assert.Equal("V12 200101", string.Join(",", DBHelper.GetData("select card_id, item_no from t_rm_tend_vip_info").Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim() + " " + r[1].ToString().Trim())));

            shown = InScreen("6306", f =>
            {
                var card = C(f, "ucCardId");
                // The card is picked from the member list of the box's ▼.
                string s = NewStoreTests.Boxes(() => TillModuleSession.Click(C(card, "btnShow")), d => d is EVMETOR.FOOD.Client.FormCommon.FrmSearchCode && d.Visible, d =>
                {
                    var list = (DataGridView)TillModuleSession.Field(d, "dgvData");
                    TillModuleSession.ClickCell(list, list.Rows.Cast<DataGridViewRow>().First(r => r.Cells.Cast<DataGridViewCell>().Any(c => ("" + c.Value).Trim() == "V12")).Cells[0]);
                    TillModuleSession.Click((Control)TillModuleSession.Field(d, "btnOK"), null, false);
                });
                TillModuleSession.Pump(1000);
                // The sheet is the active window again once the list closes, as a window manager makes it.
                TillModuleSession.Activate(f);
                var grid = ((FrmSheet)f).dgvDetail;
                s += NewStoreTests.Boxes(() =>
                {
                    TillModuleSession.ClickCell(grid, grid.Rows[0].Cells["real_qty"]);
                    TillModuleSession.Type("2");
                    TillModuleSession.ClickCell(grid, grid.Rows[0].Cells["comments"]);
                });
                return s + NewStoreTests.Boxes(() => { TillModuleSession.Click(((ToolStrip)C(f, "tlMain")).Items["tliSave"]); TillModuleSession.Pump(1500); });
            });
            DataTable sheet = DBHelper.GetData("select m.card_id, d.item_no, d.real_qty, d.num1 from t_rm_tend_vip_conver_master m join t_rm_tend_vip_conver_detail d on d.sheet_no = m.sheet_no");
            Assert.True(1 == sheet.Rows.Count, shown);
            Assert.Equal("V12 200101 2 80", sheet.Rows[0][0].ToString().Trim() + " " + sheet.Rows[0][1].ToString().Trim() + " "
                + Convert.ToDecimal(sheet.Rows[0][2]).ToString("0") + " " + Convert.ToDecimal(sheet.Rows[0][3]).ToString("0"));
        }

        [Fact]
        public void AGiftIsExchangedForPoints()
        {
            string shown = InScreen("6301", f =>
            {
                string s = TypeInto(C(f, "txtCardId"), "V12\r") + ClickOn(C(f, "cboSelect"));
                var grid = (DataGridView)C(f, "dgvList");
                s += NewStoreTests.Boxes(() => TillModuleSession.ClickCell(grid, grid.Rows[0].Cells["is_select"]));
                return s + ClickOn(C(f, "btnRalvibexFlow"), "是否确认兑换");
            });
            Assert.True(shown.Contains("[操作成功]"), shown);
            Assert.Equal(50m, Convert.ToDecimal(DBHelper.GetSingle("select now_ralvibex_num from t_rm_vip_info where card_id = 'V12'")));
            Assert.Equal(1, Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_good_flow where card_id = 'V12' and item_no = '200101'")));
        }
    }
}
