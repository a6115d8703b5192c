using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Enterprise.Tests.Pos;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Xunit;
using FuncMode = EVMETOR.Renbenor.Client.FormBase.FuncMode;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Line A's member-card rows on the shipped database, from the main menu, by clicks and keys:
    /// 换卡 (6205), the points grant (6303), 积分转储值 (6304), 积分兑换 (6302), 储值卡项目维护 (6307) and
    /// 储值卡充值 (6301) with its 充值记录查询 (6402).
    /// Members M001-M003 (card type 01: stored value, points and card items) as 6201 and 6301 leave them.
    /// </summary>
    public class MemberCardTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public MemberCardTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        private static readonly RMVipInfoBll Vip = new RMVipInfoBll();

        private static void Members()
        {
            DBHelper.ExecuteSql("delete from t_rm_vip_info; delete from t_rm_vip_type");
            DBHelper.ExecuteSql("insert into t_rm_vip_type (type_id, type_name, saving_flag, ralvibex_flag, item_flag, limit_times) values ('01', N'储值卡', '1', '1', '1', 0)");
            foreach (var m in new[] { new[] { "M001", "张三", "30" }, new[] { "M002", "李四", "20" }, new[] { "M003", "王五", "0" } })
                DBHelper.ExecuteSql(@"insert into t_rm_vip_info (card_id, card_no, card_type, vip_name, card_status, oper_id, branch_no, vip_start_date, vip_end_date,
                    sav_start_date, sav_end_date, residual_amt, ralvibex_num, dec_num, now_ralvibex_num, use_num) values (@id, @id, '01', @name, '0', '1001', '001',
                    '2020-01-01', '2099-12-31', '2020-01-01', '2099-12-31', @amt, 0, 0, 0, 100)",
                    new System.Data.SqlClient.SqlParameter("@id", m[0]), new System.Data.SqlClient.SqlParameter("@name", m[1]),
                    new System.Data.SqlClient.SqlParameter("@amt", Vip.Encrypt(m[2])));
        }

        private static decimal Balance(string card)
        {
            return Vip.Decrypt(DBHelper.GetSingle("select residual_amt from t_rm_vip_info where card_id = @id", new System.Data.SqlClient.SqlParameter("@id", card)).ToString());
        }

        /// <summary>Opens a menu row's dialog from the main window and works in it; the texts of the message boxes shown.</summary>
        private static string InDialog(FrmMainEx main, string menuId, Func<Form, string> job)
        {
            var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
            string shown = string.Empty;
            Exception failed = null;
            string opened = NewStoreTests.Boxes(() => NewStoreTests.Call(main, "OpenFunction", menu[menuId], ""), f => f.Modal && f.Visible && !(f is FrmMainEx), f =>
            {
                try { shown += job(f); }
                catch (Exception e) { failed = e; }
                finally { f.Close(); }
            });
            if (failed != null) throw new Exception(opened + shown + failed.Message, failed);
            return opened + shown;
        }

        private static Control C(Form form, string name)
        {
            return (Control)TillModuleSession.Field(form, name);
        }

        /// <summary>Clicks a box, clears it and types the text ("\r" for Enter).</summary>
        private static string TypeInto(Control box, string text, string yesTo = null)
        {
            return NewStoreTests.Boxes(() =>
            {
                TillModuleSession.Click(box);
                TillModuleSession.Press("End");
                for (int i = box.Text.Length; i > 0; i--)
                    TillModuleSession.Press("BackSpace", false);
                TillModuleSession.Type(text);
            }, yesTo: yesTo);
        }

        private static string ClickOn(Control control, string yesTo = null)
        {
            return NewStoreTests.Boxes(() => { TillModuleSession.Click(control); TillModuleSession.Pump(1500); }, yesTo: yesTo);
        }

        [Fact]
        public void ACardIsChangedToAnotherMembersCardWhichTakesItsBalanceAndAVoidCardIsRefused()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                Members();
                string shown = InDialog(main, "6205", f =>
                    TypeInto(C(f, "txtCardNo"), "M001\r") + TypeInto(C(f, "txtCardNewNo"), "M002") + ClickOn(C(f, "btnChangeCard"), "换卡成功")
                    // M001 is void now: no card can change from it.
                    + TypeInto(C(f, "txtCardNo"), "M001") + TypeInto(C(f, "txtCardNewNo"), "M003") + ClickOn(C(f, "btnChangeCard")));
                Assert.True(shown.Contains("转移成功") && shown.Contains("原卡状态不正常"), shown);
                Assert.Equal(50m, Balance("M002"));
                Assert.Equal(0m, Balance("M001"));
                Assert.Equal("3", DBHelper.GetSingle("select card_status from t_rm_vip_info where card_id = 'M001'").ToString().Trim());
                Assert.Equal("0", DBHelper.GetSingle("select card_status from t_rm_vip_info where card_id = 'M003'").ToString().Trim());
            });
        }

        [Fact]
        public void GrantedPointsTurnIntoStoredValueAndIntoAGiftWithinItsLimit()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                Members();
                NewStoreTests.HeadOfficeItems();
                // Head office's rate (10 points = 1 yuan) and a gift of 50 points, one a member.
                DBHelper.ExecuteSql("delete from t_sys_system where sys_var_id like 'vip_to_savamt%'; delete from t_rm_vip_good");
                DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'vip_to_savamt_accu', N'积分', '10'), ('000', 'vip_to_savamt_amt', N'金额', '1')");
                DBHelper.ExecuteSql("insert into t_rm_vip_good (vg_no, vg_num, vg_vip_num, vg_bdate, vg_edate, vg_branch_no, vg_limit_num) values ('2001', 1, 50, '2020-01-01', '2099-12-31', '001', 1)");
                string shown = string.Empty;
                foreach (string card in new[] { "M002", "M003" })
                {
                    shown += InDialog(main, "6303", f => TypeInto(C(f, "txtCardId"), card + "\r") + TypeInto(C(f, "txtPointValue"), "200") + ClickOn(C(f, "btnPointPrize")));
                    shown += InDialog(main, "6304", f => TypeInto(C(f, "txtCardId"), card + "\r") + TypeInto(C(f, "txtUseAccnum"), "100") + ClickOn(C(f, "btnConvert"), "是否确认"));
                }
                // 100 points are left on M002: 150 are refused.
                string refused = InDialog(main, "6304", f => TypeInto(C(f, "txtCardId"), "M002\r") + TypeInto(C(f, "txtUseAccnum"), "150") + ClickOn(C(f, "btnConvert"), "是否确认"));
                Assert.True(refused.Contains("不足本次转换"), shown + refused);
                Assert.Equal(30m, Balance("M002"));
                Assert.Equal(10m, Balance("M003"));
                foreach (string card in new[] { "M002", "M003", "M002" })
                    shown += InDialog(main, "6302", f =>
                    {
                        string s = TypeInto(C(f, "txtCardId"), card + "\r") + ClickOn(C(f, "cboSelect"));
                        var grid = (DataGridView)C(f, "dgvList");
                        s += NewStoreTests.Boxes(() => TillModuleSession.ClickCell(grid, grid.Rows[0].Cells["is_select"]));
                        return s + ClickOn(C(f, "btnRalvibexFlow"), "是否确认兑换");
                    });
                Assert.True(shown.Split(new[] { "积分奖励成功" }, StringSplitOptions.None).Length == 3 && shown.Split(new[] { "积分转储值成功" }, StringSplitOptions.None).Length == 3, shown);
                // M002's second gift is over the gift's limit.
                Assert.True(shown.Split(new[] { "[操作成功]" }, StringSplitOptions.None).Length == 3 && shown.Contains("已达兑换限量"), shown);
                DataTable points = DBHelper.GetData("select card_id, ralvibex_num, dec_num, now_ralvibex_num from t_rm_vip_info where card_id in ('M002', 'M003') order by card_id");
                Assert.Equal(new[] { "M002 200 150 50", "M003 200 150 50" }, points.Rows.Cast<DataRow>().Select(r => r[0] + " " + Convert.ToDecimal(r[1]).ToString("0")
                    + " " + Convert.ToDecimal(r[2]).ToString("0") + " " + Convert.ToDecimal(r[3]).ToString("0")));
                Assert.Equal(2, Convert.ToInt32(DBHelper.GetSingle("select count(1) from t_rm_vip_good_flow where item_no = '2001' and item_num = 1")));
            });
        }

        [Fact]
        public void RechargesOfTwoMembersAreListedInTheRechargeReport()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                Members();
                DBHelper.ExecuteSql("delete from t_rm_vip_savelist; delete from t_sys_system where sys_var_id = 'pos_vip_sav'");
                DBHelper.ExecuteSql("insert into t_sys_system (branch_no, sys_var_id, sys_var_name, sys_var_value) values ('000', 'pos_vip_sav', N'储值功能', '1')");
                string shown = string.Empty;
                foreach (var r in new[] { new[] { "M001", "100" }, new[] { "M002", "30" } })
                    shown += InDialog(main, "6301", f => TypeInto(C(f, "txtCardId"), r[0] + "\r") + TypeInto(C(f, "txtReChargeAmt"), r[1])
                        + TypeInto(C(f, "txtPayAmt"), r[1]) + ClickOn(C(f, "btnPointPrize"), "是否确认储值卡充值"));
                Assert.True(shown.Split(new[] { "充值成功" }, StringSplitOptions.None).Length == 3, shown);
                DataGridView report = AccountReportTests.Query(main, "ucModelVip", "6402", "充值记录查询");
                Assert.Equal(new[] { "M001 100.00", "M002 30.00" }, report.Rows.Cast<DataGridViewRow>().Where(r => r.Cells["card_id"].Value != null)
                    .Select(r => r.Cells["card_id"].Value.ToString().Trim() + " " + Convert.ToDecimal(r.Cells["consum_amt"].Value).ToString("0.00")).OrderBy(r => r));
            });
        }

        [Fact]
        public void ACardItemIsMadeForAMemberFoundByItsCardIdOrItsName()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                Members();
                NewStoreTests.HeadOfficeItems();
                // Head office's stored-value item of card type 01.
                DBHelper.ExecuteSql("insert into t_rm_tend_vip_type (type_id, item_no, sale_price) values ('01', '2001', 6)");
                var form = NewStoreTests.Open(main, "6307");
                var box = C(form, "ucSchValue");
                string shown = TypeInto(box.Controls["txtValue"], "M001") + ClickOn(C(form, "btnSearch"));
                var master = (DataGridView)C(form, "dgvMaster");
                Assert.True(TillModuleSession.Shown(master).Single().Contains("M001 M001 张三"), shown);
                // 姓名: 李四 picked in the list the box's button opens, then 张三 typed and 查询.
                TillModuleSession.Click(C(form, "cmbSchType"));
                foreach (string key in new[] { "Down", "Down", "Return" })
                    TillModuleSession.Press(key);
                string listed = null;
                // A list that takes no choice stays open: it is closed after 5 seconds, and the test fails.
                var late = new Timer { Interval = 5000 };
                shown += NewStoreTests.Boxes(() => TillModuleSession.Click((Control)TillModuleSession.Field(box, "btnShow")),
                    f => f is EVMETOR.Renbenor.Client.FormCommon.FrmSearchCode && f.Visible, f =>
                    {
                        var found = (DataGridView)TillModuleSession.Field(f, "dgv");
                        TillModuleSession.PumpUntil(() => found.Rows.Count > 0);
                        listed = string.Join(",", TillModuleSession.Shown(found));
                        TillModuleSession.ClickCell(found, found.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["vip_name"]).Single(c => ("" + c.Value).Trim() == "李四"));
                        TillModuleSession.Click((Control)TillModuleSession.Field(f, "btnOk"), null, false);
                        late.Tick += (s, e) => { late.Stop(); f.Close(); };
                        late.Start();
                    });
                late.Dispose();
                Assert.True(listed != null && listed.Contains("张三") && listed.Contains("李四"), listed + shown);
                Assert.True(TillModuleSession.Shown(master).Single().Contains("M002 M002 李四"), shown);
                shown += TypeInto(box.Controls["txtValue"], "张三") + ClickOn(C(form, "btnSearch"));
                Assert.True(TillModuleSession.Shown(master).Single().Contains("M001 M001 张三"), shown);
                var tools = (ToolStrip)C(form, "tlDetailList");
                var grid = (DataGridView)C(form, "dgvDetail");
                shown += NewStoreTests.Boxes(() =>
                {
                    TillModuleSession.Click(tools.Items["tliNew"]);
                    foreach (var cell in new[] { new[] { "item_no", "2001" }, new[] { "comments", "" } })
                    {
                        TillModuleSession.ClickCell(grid, grid.Rows[0].Cells[cell[0]]);
                        TillModuleSession.Type(cell[1]);
                    }
                });
                shown += NewStoreTests.Boxes(() => TillModuleSession.Click(tools.Items["tliSave"]));
                Assert.True(shown.Contains("保存成功"), shown);
                DataTable items = DBHelper.GetData("select card_id, item_no, sale_price from t_rm_tend_vip_info");
                Assert.Equal(new[] { "M001 2001 6" }, items.Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim() + " " + r[1].ToString().Trim() + " " + Convert.ToDecimal(r[2]).ToString("0")));
            });
        }
    }
}
