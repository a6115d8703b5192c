using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.FOOD.Client.FormBase;
using EVMETOR.FOOD.Client.Modules;
using EVMETOR.Renbenor.DAL;
using Enterprise.Tests.Pos;
using Enterprise.Tests.SqlServer;
using Xunit;
using static Enterprise.Tests.FreshFood.BackOfficeJobsTests;

namespace Enterprise.Tests.FreshFood
{
    /// <summary>
    /// Line B's store sheets on the shipped database, opened from their menu rows after the dongle
    /// check and the login of 1001 (BackOfficeJobsTests' start): code boxes typed, lines entered
    /// through the sheet's table (README, Limits), 保存 clicked and its questions answered Yes
    /// (approve now).
    /// </summary>
    public class StoreSheetTests : IClassFixture<SqlServerFixture>
    {
        public StoreSheetTests(SqlServerFixture fixture)
        {
            new BackOfficeJobsTests(fixture);
        }

        private static List<string> Save(FrmSheet sheet)
        {
            return Answering(() => TillModuleSession.Click(((ToolStrip)Field(sheet, "tlMain")).Items["tliSave"]));
        }

        /// <summary>Opens a sheet from its menu row, works it and closes it.</summary>
        private static void Sheet(string menu, Action<FrmSheet> work)
        {
            var sheet = (FrmSheet)OpenFromMenu(menu);
            try
            {
                work(sheet);
            }
            finally
            {
                sheet.Close();
            }
        }

        [Fact]
        public void AHandInOfTwoPayWaysIsApprovedAndShownAgainstTheTillsTakings()
        {
            // a second pay way of head office's, and 16 taken in cash by 1001 at the till today
            DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate, available, status) values ('ZFB', '0', N'支付宝', 1, '1', '1')");
            DBHelper.ExecuteSql("exec p_payflow_upload 'F1', 1, 16, '001006', 'RMB', 'A', '', '', '', 'RMB', 1, 16, @day, '1001', '', '1001', '', '', 1, ''",
                new System.Data.SqlClient.SqlParameter("@day", DateTime.Today.AddHours(10)));
            Sheet("4107", sheet =>
            {
                Enter(sheet, 0, "pay_way", "RMB");
                Enter(sheet, 0, "par_value", "100");
                Enter(sheet, 1, "pay_way", "ZFB");
                Enter(sheet, 1, "par_value", "30");
                Assert.Equal(130m, sheet.dgvDetail.DtSource.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["rmb_value"])));
                List<string> shown = Save(sheet);
                Assert.Contains("保存成功!", shown);
                Assert.Equal("审核成功！", shown.Last());
            });
            DataTable saved = DBHelper.GetData("select m.approve_flag, m.sheet_amt, d.pay_way, d.par_value from t_rm_payin_master m join t_rm_payin_detail d on d.sheet_no = m.sheet_no order by d.pay_way");
            Assert.Equal(new[] { "1|130|RMB|100", "1|130|ZFB|30" }, saved.Rows.Cast<DataRow>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0.##") + "|" + r[2] + "|" + Convert.ToDecimal(r[3]).ToString("0.##")));
            // 4205 长短款报表 → 长短款日报表: the cash handed in is 84 over the till's takings
            var rpts = (FrmRpts)OpenFromMenu("4205");
            try
            {
                Assert.Equal(new[] { "人民币现金|16|100|84", "支付宝|0|30|30" }, Search(rpts, "长短款日报表")
                    .Select(r => r.Cells["pay_name"].Value + "|" + Convert.ToDecimal(r.Cells["sale_amount"].Value).ToString("0.##") + "|" + Convert.ToDecimal(r.Cells["payin_amount"].Value).ToString("0.##") + "|" + Convert.ToDecimal(r.Cells["c_diff"].Value).ToString("0.##")).OrderBy(x => x));
            }
            finally
            {
                rpts.Close();
            }
        }

        [Fact]
        public void TransferDifferenceFeeAndPriceSheetsOfTwoLinesAreSavedAndApproved()
        {
            // head office's fee codes, and the store's prices of its two goods
            DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate) values ('F01', '5', N'房租', 1), ('F02', '5', N'电费', 1)");
            DBHelper.ExecuteSql(@"insert into t_pc_branch_price (branch_no, item_no, price, base_price, sale_price, vip_price, scheme_price, sale_min_price) values
                ('001006', '200001', 12, 13, 16, 15, 13, 10), ('001006', '200002', 4, 4.5, 5.5, 5.2, 4.5, 0)");
            Sheet("7107", sheet =>
            {
                Assert.IsType<FrmSheetMD>(sheet);
                TillModuleSession.Click((Control)Field(Field(sheet, "ucOutBranch"), "txtValue"));
                TillModuleSession.Type("001007\r");
                Enter(sheet, 0, "item_no", "200001");
                Enter(sheet, 0, "real_qty", "2");
                Enter(sheet, 1, "item_no", "200002");
                Enter(sheet, 1, "real_qty", "3");
                List<string> shown = Save(sheet);
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            });
            DataTable md = DBHelper.GetData("select sheet_no, branch_no, d_branch_no, approve_flag, sheet_amt from t_im_sheet_master where trans_no = 'MD'");
            Assert.Equal("001007|001006|1", md.Rows[0]["branch_no"] + "|" + md.Rows[0]["d_branch_no"] + "|" + md.Rows[0]["approve_flag"]);
            Assert.Equal(md.Rows[0]["sheet_amt"], DBHelper.GetSingle("select sum(sub_amt) from t_im_sheet_detail where sheet_no = '" + md.Rows[0]["sheet_no"] + "'"));
            Assert.Equal(new[] { 2m, 3m }, DBHelper.GetData("select real_qty from t_im_sheet_detail where sheet_no = '" + md.Rows[0]["sheet_no"] + "' order by item_no").Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[0])));

            Sheet("8104", sheet =>
            {
                Assert.Equal(new[] { "请选择一条记录" }, Save(sheet));   // no fee yet
                Enter(sheet, 0, "pay_way", "F01");
                Enter(sheet, 0, "fee_amount", "100");
                Enter(sheet, 1, "pay_way", "F02");
                Enter(sheet, 1, "fee_amount", "20.5");
                List<string> shown = Save(sheet);
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            });
            DataTable bo = DBHelper.GetData("select sheet_no, approve_flag, sheet_amount from t_fm_cash_master where trans_no = 'BO'");
            Assert.Equal("1|120.5", bo.Rows[0]["approve_flag"] + "|" + Convert.ToDecimal(bo.Rows[0]["sheet_amount"]).ToString("0.##"));
            Assert.Equal(2, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_fm_cash_detail where sheet_no = '" + bo.Rows[0]["sheet_no"] + "'")));

            Sheet("B105", sheet =>
            {
                TillModuleSession.Click((Control)Field(sheet, "cbSalePrice"));   // 零售价 is adjusted
                Enter(sheet, 0, "item_no", "200001");
                Enter(sheet, 0, "new_price3", "17");
                Enter(sheet, 1, "item_no", "200002");
                Enter(sheet, 1, "new_price3", "6");
                List<string> shown = Save(sheet);
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            });
            DataTable px = DBHelper.GetData("select m.approve_flag, d.item_no, d.old_price3, d.new_price3 from t_pc_price_flow_master m join t_pc_price_flow_detail d on d.sheet_no = m.sheet_no order by d.item_no");
            Assert.Equal(new[] { "1|200001|16|17", "1|200002|5.5|6" }, px.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + Convert.ToDecimal(r[2]).ToString("0.##") + "|" + Convert.ToDecimal(r[3]).ToString("0.##")));
        }

        /// <summary>Runs work on the first shown form of type T, once one shows (a modal dialog opened by a click).</summary>
        private static Timer OnShown<T>(Action<T> work) where T : Form
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                work(form);
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void APromotionPlanOfTwoItemsIsSaved()
        {
            var plans = OpenFromMenu("4208");
            List<string> shown = null;
            // An exception of the list's reload (raised in the message loop) is what the program's
            // error screen would show.
            string raised = string.Empty;
            System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
            Application.ThreadException += onError;
            try
            {
                // 新增 opens the plan's steps: its name, a discount on chosen goods, both goods picked
                // in the item chooser (one row, 选择, the other, 确定) and their discounts typed, 保存, 退出
                using (OnShown<EVMETOR.FOOD.Client.Modules.Plan.FrmPlanInput>(input => shown = Answering(() =>
                {
                    TillModuleSession.Click((Control)Field(input, "txtPlanName"));
                    TillModuleSession.Type("tejia");
                    TillModuleSession.Click((Control)Field(input, "btnDowm"));
                    TillModuleSession.Click((Control)Field(input, "rdoRuleItem"));
                    TillModuleSession.Click((Control)Field(input, "btnDowm"));
                    using (OnShown<EVMETOR.FOOD.Client.FormCommon.FrmItemSelect>(chooser =>
                    {
                        var found = (DataGridView)Field(chooser, "dgvItem");
                        Assert.True(TillModuleSession.PumpUntil(() => found.Rows.Count >= 2));
                        Func<string, DataGridViewCell> cell = item => found.Rows.Cast<DataGridViewRow>().Single(r => ("" + r.Cells["item_no"].Value).Trim() == item).Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        TillModuleSession.ClickCell(found, cell("200001"));
                        TillModuleSession.Click((Control)Field(chooser, "buttonEx1"));   // 选择: taken, the chooser stays
                        TillModuleSession.ClickCell(found, cell("200002"));
                        TillModuleSession.Click((Control)Field(chooser, "btnConfirm"), null, false);
                    }))
                        TillModuleSession.Click((Control)Field(input, "btnSelect"));
                    var grid = (DataGridView)Field(input, "dgvDetail");
                    TillModuleSession.ClickCell(grid, grid["discount", 0]);
                    TillModuleSession.Type("0.9");
                    TillModuleSession.ClickCell(grid, grid["discount", 1]);
                    TillModuleSession.Type("0.8");
                    TillModuleSession.ClickCell(grid, grid["item_name", 0]);
                    TillModuleSession.Click((Control)Field(input, "btnSave"));
                    TillModuleSession.Click((Control)Field(input, "btnExit"), null, false);
                })))
                    TillModuleSession.Click(((ToolStrip)Field(plans, "toolStrip1")).Items["tsbAdd"]);
                Assert.Equal(new[] { "保存成功！" }, shown);
                DataTable plan = DBHelper.GetData("select m.plan_name, f.rule_no, f.item_no, f.rate from t_rm_plan_master m join t_rm_plan_flow f on f.plan_no = m.plan_no order by f.item_no");
                Assert.Equal(new[] { "tejia|DDI|200001|0.9", "tejia|DDI|200002|0.8" }, plan.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1] + "|" + r[2] + "|" + Convert.ToDecimal(r[3]).ToString("0.##")));

                // the reloaded list's plan row clicked: 编辑 opens it, 删单 deletes it
                var list = (DataGridView)Field(plans, "dgvMaster");
                TillModuleSession.ClickCell(list, list.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible));
                string name = null;
                using (OnShown<EVMETOR.FOOD.Client.Modules.Plan.FrmPlanInput>(input =>
                {
                    name = ((Control)Field(input, "txtPlanName")).Text;
                    TillModuleSession.Click((Control)Field(input, "btnExit"), null, false);
                }))
                    Assert.Empty(Answering(() => TillModuleSession.Click(((ToolStrip)Field(plans, "toolStrip1")).Items["tsbEdit"])));
                Assert.Equal("tejia", name);
                Assert.Equal("删除成功！", Answering(() => TillModuleSession.Click(((ToolStrip)Field(plans, "toolStrip1")).Items["tsbDel"])).Last());
                Assert.Equal(0, Convert.ToInt32(DBHelper.GetSingle("select count(*) from t_rm_plan_master")));
            }
            finally
            {
                Application.ThreadException -= onError;
                plans.Close();
            }
            Assert.True(raised == string.Empty, raised);
        }

        [Fact]
        public void ASplitOfACombinedItemIsSavedAndApproved()
        {
            // head office's platter of one 五花肉 and two 鸡蛋, split at the store
            DBHelper.ExecuteSql(@"insert into t_bd_item_info (item_no, item_name, item_subno, item_clsno, item_brand, unit_no, price, base_price, sale_price, vip_price,
                measure_flag, main_supcust, status, display_flag, item_stock, sale_flag, combine_sta) values
                ('200003', N'拼盘', '2003', '01', '01', N'份', 20, 22, 26, 25, '0', '0001', '1', '1', '0', '0', '2')");
            DBHelper.ExecuteSql("insert into t_bd_item_combsplit (comb_item_no, item_no, item_qty) values ('200003', '200001', 1), ('200003', '200002', 2)");
            Sheet("7106", sheet =>
            {
                Assert.Equal("拆分", ((Control)Field(sheet, "cbbDealType")).Text);
                // the quantity, then the item, whose recipe comes in for it
                Assert.Empty(Answering(() =>
                {
                    TillModuleSession.Click((Control)Field(sheet, "txtQty"));
                    foreach (char c in "0.00")
                        TillModuleSession.Press("BackSpace");
                    TillModuleSession.Type("3");
                    TillModuleSession.Click((Control)Field(sheet, "txtItemNo"));
                    TillModuleSession.Type("200003\r");
                }));
                Assert.Equal(new[] { 3m, 6m }, sheet.dgvDetail.DtSource.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["qty"])));
                List<string> shown = Save(sheet);
                Assert.Equal("保存成功!", shown[0]);
                Assert.Equal("审核成功！", shown.Last());
            });
            DataTable lines = DBHelper.GetData("select d.item_no, d.qty from t_im_comb_split_master m join t_im_comb_split_detail d on d.sheet_no = m.sheet_no where m.item_no = '200003' order by d.item_no");
            Assert.Equal(new[] { "200001|3", "200002|6" }, lines.Rows.Cast<DataRow>().Select(r => r[0] + "|" + Convert.ToDecimal(r[1]).ToString("0.##")));
        }
    }
}
