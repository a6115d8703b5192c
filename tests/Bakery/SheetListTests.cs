using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.FormBase;
using EVMETOR.Renbenor.Model;
using Enterprise.Tests.Pos;
using Xunit;

namespace Enterprise.Tests.Bakery
{
    /// <summary>
    /// Every sheet list of the shipped menu (frmsheet rows, TransNo=kind), opened as the main
    /// window opens it: 新建 opens the sheet form of the list's kind (FrmSheet + kind), which
    /// writes the trans_no the list queries.
    /// </summary>
    public class SheetListTests : IClassFixture<NewStoreDatabaseFixture>
    {
        private readonly NewStoreDatabaseFixture fixture;

        public SheetListTests(NewStoreDatabaseFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>Runs the action, closing every message box it shows (answering Yes to those whose
        /// text holds yesTo); returns their texts.</summary>
        private static string CloseDialogs(Action action, string yesTo = null)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            string shown = string.Empty;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !before.Contains(f)).ToList())
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    shown += "[" + (text != null ? text.GetValue(f) : f.GetType().Name) + "]";
                    if (yesTo != null && text != null && ("" + text.GetValue(f)).Contains(yesTo))
                        f.DialogResult = DialogResult.Yes;
                    else
                        f.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return shown;
        }

        [Fact]
        public void EverySheetListOfTheMenuOpensANewSheetOfItsKind()
        {
            FieldInfo kindField = typeof(FrmSheetList).GetField("_transNo", BindingFlags.Instance | BindingFlags.NonPublic);
            // The flow diagrams name the module a list stands in (UCFlowForMivotor gives Mivotor).
            string[] flows = new[] { "" }.Concat(typeof(FrmMainEx).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("UCFlowFor")).Select(t => t.Name.Replace("UCFlowFor", ""))).Distinct().ToArray();
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                var before = tabs.TabPages.Cast<TabPage>().ToList();
                var rows = menu.Values.Where(m => string.Equals(m.FuncFrm, "frmsheet", StringComparison.OrdinalIgnoreCase)
                    && m.FuncParam != null && m.FuncParam.StartsWith("TransNo=") && m.FuncParam.Length > "TransNo=".Length
                    && m.FuncParam != "TransNo=PD").ToList();   // the count's list has no 新建: a count opens from its batch
                Assert.True(rows.Count >= 19, string.Join(",", rows.Select(r => r.FuncParam)));
                string failed = string.Empty;
                // An exception of a form's load (raised in the message loop) is written down as the
                // kind's failure, not left to the toolkit.
                string raised = string.Empty;
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
                Application.ThreadException += onError;
                try
                {
                    foreach (FuncMode row in rows)
                    {
                        raised = string.Empty;
                        string kind = row.FuncParam.Substring("TransNo=".Length);
                        var transNo = (SheetTransNo)Enum.Parse(typeof(SheetTransNo), kind);
                        string shown = string.Empty;
                        FrmSheetList list = null;
                        foreach (string flow in flows)
                        {
                            shown += CloseDialogs(() => NewStoreTests.Call(main, "OpenFunction", row, flow));
                            list = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                            if (list != null) break;
                        }
                        FrmSheet sheet = null;
                        if (list != null)
                        {
                            shown += CloseDialogs(() => TillModuleSession.Click(((ToolStrip)TillModuleSession.Field(list, "tlMain")).Items["tliNew"]));
                            sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheet>()).FirstOrDefault();
                        }
                        if (raised != string.Empty || list == null || (SheetTransNo)kindField.GetValue(list) != transNo || sheet == null || sheet.GetType().Name != "FrmSheet" + kind || sheet.TransNo != transNo)
                            failed += row.FuncId + " " + kind + ": " + (list == null ? "no list" : sheet == null ? "no sheet" : sheet.GetType().Name + " " + sheet.TransNo) + " " + shown + raised + "\n";
                        CloseDialogs(() =>
                        {
                            tabs.SelectedTab = before[0];
                            foreach (TabPage open in tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).ToList())
                            {
                                tabs.TabPages.Remove(open);
                                foreach (Control c in open.Controls.Cast<Control>().ToList())
                                    c.Dispose();
                                open.Dispose();
                            }
                            Application.DoEvents();
                        });
                    }
                }
                finally { Application.ThreadException -= onError; }
                Assert.True(failed == string.Empty, failed);
            });
        }

        /// <summary>The master fields a new sheet asks for, by the name of their control: the
        /// customer (C001) or supplier (S001), the other store's warehouse (002001), the store
        /// (001) and its second warehouse (001002), the way of receiving (CSH), the member's card (V001).</summary>
        private static readonly Dictionary<string, string> Masters = new Dictionary<string, string>
        {
            { "ucunSupcut", "S001" }, { "ucCustom", "C001" }, { "ucDBranchNO", "002001" }, { "ucOutBranch", "002001" },
            { "ucInBranch", "001" }, { "ucInBranchNO", "001002" }, { "ucPayway", "CSH" }, { "ucCardId", "V001" }, { "ucPayWay", "CSH" },
        };

        /// <summary>The two lines typed into a kind's grid, column by column: items and their
        /// quantities, or the kind's own lines (prices, payments, fees).</summary>
        private static string[][] LinesOf(string kind, DataGridView grid)
        {
            switch (kind)
            {
                case "PX": return new[] { new[] { "item_no", "2001", "new_price", "5" }, new[] { "item_no", "2002", "new_price", "4" } };
                case "JK": return new[] { new[] { "casher_id", "1001", "pay_way", "RMB", "par_value", "100" }, new[] { "casher_id", "1001", "pay_way", "CRD", "par_value", "50" } };
                case "BO": return new[] { new[] { "pay_way", "F01", "fee_amount", "100" }, new[] { "pay_way", "F02", "fee_amount", "200" } };
                case "QS": return new[] { new[] { "giftcert_no", "Q001" }, new[] { "giftcert_no", "Q002" } };
            }
            string qty = new[] { "real_qty", "check_qty", "c_qty", "order_qty" }.FirstOrDefault(c => grid.Columns.Contains(c)) ?? "real_qty";
            return new[] { new[] { "item_no", "2001", qty, "2" }, new[] { "item_no", "2002", qty, "3" } };
        }

        /// <summary>Types a line into a row of the sheet's grid (its last if none is given): each cell
        /// is clicked and its value typed; the click on the row's first cell ends the last edit.</summary>
        private static string TypeLine(FrmSheet sheet, string[] cells, int row = -1)
        {
            var grid = sheet.dgvDetail;
            return CloseDialogs(() =>
            {
                if (row < 0)
                    row = grid.Rows.Count - 1;
                for (int i = 0; i < cells.Length; i += 2)
                {
                    // A column right of the grid's edge is scrolled to with the scroll bar's arrow.
                    var bar = grid.Controls.OfType<HScrollBar>().FirstOrDefault(b => b.Visible);
                    for (int n = 0; n < 30 && bar != null && grid.GetCellDisplayRectangle(grid.Columns[cells[i]].Index, row, false).Width < grid.Columns[cells[i]].Width; n++)
                        TillModuleSession.Click(bar, new System.Drawing.Point(bar.Width - 6, bar.Height / 2));
                    // Mono's drop-down cell lists the items of the grid's first drop-down column in each
                    // of them and keeps the name it shows (.NET the value behind it), so no pick of a
                    // cashier or pay way can be made there: the value is put in the cell, as the pick
                    // would, and its end of edit run.
                    if (grid.Columns[cells[i]] is DataGridViewComboBoxColumn)
                    {
                        grid.CurrentCell = grid[cells[i], row];
                        sheet.dgvDetail_CellBeginEdit(grid, new DataGridViewCellCancelEventArgs(grid.CurrentCell.ColumnIndex, row));
                        grid.CurrentCell.Value = cells[i + 1];
                        sheet.dgvDetail_CellEndEdit(grid, new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row));
                        continue;
                    }
                    TillModuleSession.ClickCell(grid, grid[cells[i], row]);
                    TillModuleSession.Type(cells[i + 1]);
                }
                TillModuleSession.ClickCell(grid, grid.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.Visible));
            });
        }

        /// <summary>Clicks a control, or a tool strip's item by its name, closing the message boxes it shows.</summary>
        private static string Press(object control, string yesTo = null)
        {
            return CloseDialogs(() =>
            {
                if (control is ToolStripItem item)
                    TillModuleSession.Click(item);
                else
                    TillModuleSession.Click((Control)control);
            }, yesTo);
        }

        /// <summary>Picks the record of a code box's code in the list its button opens (a box that takes no typing).</summary>
        private static string Pick(object box, string code)
        {
            // The box left as the button is pressed may answer first (a return's customer box asks
            // for the order), which takes the click: the button is pressed again.
            string shown = string.Empty;
            for (int i = 0; i < 2 && ((Control)TillModuleSession.Field(box, "txtValue")).Text.Trim() != code; i++)
                shown += NewStoreTests.Boxes(() => TillModuleSession.Click((Control)TillModuleSession.Field(box, "btnShow")),
                f => f is EVMETOR.Renbenor.Client.FormCommon.FrmSearchCode && f.Visible, f =>
                {
                    var found = (DataGridView)TillModuleSession.Field(f, "dgv");
                    TillModuleSession.PumpUntil(() => found.Rows.Count > 0);
                    TillModuleSession.ClickCell(found, found.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => c.Visible && ("" + c.Value).Trim() == code));
                    TillModuleSession.Click((Control)TillModuleSession.Field(f, "btnOk"), null, false);
                });
            return shown;
        }

        private static ToolStripItem Item(Control form, string strip, string name)
        {
            return ((ToolStrip)TillModuleSession.Field(form, strip)).Items[name];
        }

        /// <summary>Opens the menu's list of a kind, as a flow diagram's tile does.</summary>
        private static FrmSheetList OpenList(FrmMainEx main, string kind)
        {
            var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
            var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
            FuncMode row = menu.Values.First(m => string.Equals(m.FuncFrm, "frmsheet", StringComparison.OrdinalIgnoreCase) && m.FuncParam == "TransNo=" + kind);
            FrmSheetList list = null;
            foreach (string flow in new[] { "" }.Concat(typeof(FrmMainEx).Assembly.GetTypes().Where(t => t.Name.StartsWith("UCFlowFor")).Select(t => t.Name.Replace("UCFlowFor", ""))).Distinct())
            {
                CloseDialogs(() => NewStoreTests.Call(main, "OpenFunction", row, flow));
                list = tabs.TabPages.Cast<TabPage>().SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                if (list != null) break;
            }
            return list;
        }

        /// <summary>总部商品买赠方案执行单's new sheet holds each of its boxes once: the one its code reads.</summary>
        [Fact]
        public void GiftSheetHoldsEachOfItsBoxesOnce()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                string shown = Press(Item(OpenList(main, "QB"), "tlMain", "tliNew"));
                FrmSheet sheet = NewStoreTests.Field<TabControl>(main, "tpMain").SelectedTab.Controls.OfType<FrmSheet>().First();
                Assert.True(sheet.Controls.Find("ucOrder", true).Length == 1 && sheet.Controls.Find("ucOrder", true)[0] == TillModuleSession.Field(sheet, "ucOrder"), shown);
            });
        }

        /// <summary>客户结算单's list: its 客户 box lists the customer file, where a customer is picked.</summary>
        [Fact]
        public void SettlementListPicksItsCustomerFromTheCustomerFile()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();   // the supplier S001
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag, branch_no, pay_flag) values ('C091', 'C', N'结算客户', '1', '000', '0')");
                var box = TillModuleSession.Field(OpenList(main, "RP"), "ucCustom");
                string listed = string.Empty;
                string shown = NewStoreTests.Boxes(() => TillModuleSession.Click((Control)TillModuleSession.Field(box, "btnShow")),
                    f => f is EVMETOR.Renbenor.Client.FormCommon.FrmSearchCode && f.Visible, f =>
                    {
                        var found = (DataGridView)TillModuleSession.Field(f, "dgv");
                        TillModuleSession.PumpUntil(() => found.Rows.Count > 0);
                        listed = string.Join(",", found.Rows.Cast<DataGridViewRow>().Select(r => ("" + r.Cells["supcust_no"].Value).Trim()));
                        var c091 = found.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ("" + r.Cells["supcust_no"].Value).Trim() == "C091");
                        if (c091 != null)
                            TillModuleSession.ClickCell(found, c091.Cells.Cast<DataGridViewCell>().First(c => c.Visible));
                        TillModuleSession.Click((Control)TillModuleSession.Field(f, c091 != null ? "btnOk" : "btnCancel"), null, false);
                    });
                Assert.True(((Control)TillModuleSession.Field(box, "txtValue")).Text.Trim() == "C091", listed + " " + shown);
            });
        }

        /// <summary>客户结算单 of a customer the store owes (a return's 50.00 still open): 20 typed as received
        /// is refused, and the return's line takes nothing.</summary>
        [Fact]
        public void SettlementRefusesAnAmountReceivedFromACustomerTheStoreOwes()
        {
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag, branch_no, pay_flag) values ('C092', 'C', N'退货客户', '1', '000', '0')");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate) values ('CS2', '2', N'现金二', 1)");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_fm_recpay_flow (flow_id, voucher_no, trans_no, should_amt, already_amt, other_amt, supcust_no, branch_no, oper_date, ralvibex_date)"
                    + " values (1, 'RI00026121500092', 'RI', -50, 0, 0, 'C092', '001', getdate(), getdate())");
                string shown = Press(Item(OpenList(main, "RP"), "tlMain", "tliNew"));
                FrmSheet sheet = NewStoreTests.Field<TabControl>(main, "tpMain").SelectedTab.Controls.OfType<FrmSheet>().First();
                foreach (var master in new[] { new[] { "ucCustom", "C092" }, new[] { "ucPayWay", "CS2" } })
                {
                    shown += Press(TillModuleSession.Field(TillModuleSession.Field(sheet, master[0]), "txtValue"));
                    TillModuleSession.Type(master[1]);
                }
                shown += Press(TillModuleSession.Field(sheet, "txtAmt"));
                var grid = sheet.dgvDetail;
                shown += CloseDialogs(() =>
                {
                    TillModuleSession.Press("End");
                    for (int i = 0; i < 8; i++)
                        TillModuleSession.Press("BackSpace");
                    TillModuleSession.Type("20\r");
                });
                Assert.True(grid.Rows.Count == 1 && shown.Contains("应向客户付款"), shown);
                Assert.Equal(0m, Convert.ToDecimal(grid["sheet_amt", 0].Value));
            });
        }

        [Fact]
        public void EverySheetKindSavesAndApprovesTwoItemsTypedIntoItsGrid()
        {
            string[] flows = new[] { "" }.Concat(typeof(FrmMainEx).Assembly.GetTypes()
                .Where(t => t.Name.StartsWith("UCFlowFor")).Select(t => t.Name.Replace("UCFlowFor", ""))).Distinct().ToArray();
            new NewStoreTests(fixture).InMainWindow(main =>
            {
                NewStoreTests.HeadOfficeItems();
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_branch_info (branch_no, branch_name, property, trade_type, status) values ('002', N'二号店', '0', '1', '0'), ('002001', N'二号店仓库', '3', '3', '0'), ('001002', N'一号店二仓', '3', '3', '0')");
                // Head office's pay ways (a second one for payments in), fee codes (pay_flag 6), a
                // way of receiving (pay_flag 2) and two gift certificates of the store (class 01).
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_payment_info (pay_way, pay_flag, pay_name, rate) values ('CRD', '0', N'银行卡', 1), ('F01', '6', N'水电费', 100), ('F02', '6', N'房租', 200), ('CSH', '2', N'现金', 1)");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_rm_gift_cls (gift_cls_no, gift_cls_name, face_amount) values ('01', N'蛋糕券', 50)");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_rm_gift_certificate (giftcert_no, gift_type, gift_money, status, send_branch, oper_date) values ('Q001', '01', 50, '0', '001001', getdate()), ('Q002', '01', 50, '0', '001001', getdate())");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_bd_supcust_info (supcust_no, supcust_flag, sup_name, display_flag, branch_no) values ('C001', 'C', N'华夏公司', '1', '000')");
                // A member's card of a project card type (item_flag 1) with two projects (items 2001
                // and 2002, 10.00 and 8.00 a time).
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_rm_vip_type (type_id, type_name, item_flag) values ('02', N'次卡', '1')");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_rm_vip_info (card_id, card_no, card_type, card_status, branch_no, residual_amt, save_amt, sav_end_date) values ('V001', 'V001', '02', '0', '001', '0', 0, dateadd(year, 1, getdate()))");
                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_rm_tend_vip_info (card_id, card_no, item_no, limit_qty, real_qty, sale_price, limit_amt) values ('V001', 'V001', '2001', 0, 0, 10, 0), ('V001', 'V001', '2002', 0, 0, 8, 0)");
                var menu = NewStoreTests.Field<Dictionary<string, FuncMode>>(main, "_dicCurFuncsList");
                var tabs = NewStoreTests.Field<TabControl>(main, "tpMain");
                var before = tabs.TabPages.Cast<TabPage>().ToList();
                var rows = menu.Values.Where(m => string.Equals(m.FuncFrm, "frmsheet", StringComparison.OrdinalIgnoreCase)
                    && m.FuncParam != null && m.FuncParam.StartsWith("TransNo=") && m.FuncParam.Length > "TransNo=".Length
                    && !m.FuncId.StartsWith("J"))   // 门店加工's sheets: ProductionSheetTests
                    .OrderBy(m => m.FuncParam == "TransNo=RI" || m.FuncParam == "TransNo=QB" ? 1 : m.FuncParam == "TransNo=RP" ? 2 : 0).ToList();
                string failed = string.Empty;
                string raised = string.Empty;
                System.Threading.ThreadExceptionEventHandler onError = (s, e) => raised += e.Exception + " ";
                Application.ThreadException += onError;
                try
                {
                    foreach (FuncMode row in rows)
                    {
                        raised = string.Empty;
                        string kind = row.FuncParam.Substring("TransNo=".Length);
                        string shown = string.Empty;
                        FrmSheetList list = null;
                        foreach (string flow in flows)
                        {
                            shown += CloseDialogs(() => NewStoreTests.Call(main, "OpenFunction", row, flow));
                            list = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheetList>()).FirstOrDefault();
                            if (list != null) break;
                        }
                        FrmSheet sheet = null;
                        try
                        {
                            if (kind == "MM")
                            {
                                // 调拨差异单 comes from head office (to be received in the store's warehouse,
                                // db_no '-'): the store's list shows it and its read-only form its lines.
                                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_im_sheet_master (sheet_no, trans_no, db_no, branch_no, d_branch_no, approve_flag, in_flag, sheet_amt, oper_id, oper_date, confirm_man, work_date) values ('MM00026121500001', 'MM', '-', '002001', '001001', '1', '0', 26, '1001', getdate(), '1001', getdate())");
                                EVMETOR.Renbenor.DAL.DBHelper.ExecuteSql("insert into t_im_sheet_detail (flow_id, sheet_no, item_no, real_qty, valid_price, sub_amt) values (1, 'MM00026121500001', '2001', 2, 5, 10), (2, 'MM00026121500001', '2002', 2, 8, 16)");
                            }
                            if (kind == "PD")
                            {
                                // 盘点号申请 starts the stocktaking batch of the store's warehouse (新建, the
                                // warehouse, 保存), which the count's list then opens.
                                var batch = new Timer { Interval = 100 };
                                batch.Tick += (s, e) =>
                                {
                                    var init = Application.OpenForms.OfType<EVMETOR.Renbenor.Client.Modules.FrmStmPDInit>().FirstOrDefault(f => f.Visible);
                                    if (init == null)
                                        return;
                                    batch.Stop();
                                    shown += Press(TillModuleSession.Field(init, "btnNew"));
                                    shown += Pick(TillModuleSession.Field(init, "ucclBranchNO"), "001001");
                                    shown += Press(TillModuleSession.Field(init, "btnSave"), "是否继续保存");
                                    TillModuleSession.Click((Control)TillModuleSession.Field(init, "btnClose"), null, false);
                                };
                                batch.Start();
                                try { NewStoreTests.Call(main, "OpenFunction", menu.Values.First(m => m.FuncFrm == "FrmStmPDInit"), ""); }
                                finally { batch.Dispose(); }
                            }
                            if (kind == "PD" || kind == "MM")
                            {
                                shown += Press(TillModuleSession.Field(list, "btnQuery"));
                                // The sheet is opened by a double click on its row.
                                var listGrid = NewStoreTests.Field<DataGridView>(list, "dgvMaster");
                                var cell = listGrid.GetCellDisplayRectangle(1, 0, false);
                                var at = new System.Drawing.Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2);
                                shown += CloseDialogs(() =>
                                {
                                    TillModuleSession.Click(listGrid, at, false);
                                    TillModuleSession.Click(listGrid, at);
                                });
                            }
                            else
                                shown += Press(Item(list, "tlMain", "tliNew"));
                            sheet = tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).SelectMany(p => p.Controls.OfType<FrmSheet>()).First();
                            // Returns by sheet (rtn_by_sheet 1): the sale picked as the order, whose two
                            // lines are then returned one each; the certificates' return takes the
                            // certificate sale's lines.
                            if (kind == "QB")
                                shown += Pick(TillModuleSession.Field(sheet, "ucOrder"), EVMETOR.Renbenor.DAL.DBHelper.GetSingle("select max(sheet_no) from t_rm_gift_sheet_master where trans_no = 'QS'").ToString());
                            if (kind == "RI")
                            {
                                shown += Pick(TillModuleSession.Field(sheet, "ucOrder"), EVMETOR.Renbenor.DAL.DBHelper.GetSingle("select max(sheet_no) from t_wm_sheet_master where trans_no = 'SO'").ToString());
                                // Under Mono the picker's closing leaves no control of the form with the keys
                                // (a click on the grid does not take them): a click into 备注 gives them back.
                                shown += Press(TillModuleSession.Field(sheet, "txtMemo"));
                            }
                            foreach (var master in Masters)
                            {
                                var field = sheet.GetType().GetField(master.Key, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                                if (field != null && field.GetValue(sheet) is EVMETOR.Renbenor.Client.UControls.UCSearchCodeName uc && uc.Visible && string.IsNullOrEmpty(uc.Value))
                                {
                                    // Typed into the code box, which looks it up as the box is left (the next click).
                                    shown += Press(TillModuleSession.Field(uc, "txtValue"));
                                    TillModuleSession.Type(kind == "SO" || kind == "RI" || kind == "QS" || kind == "QB" ? master.Value.Replace("S001", "C001") : master.Value);
                                }
                            }
                            // 商品调价单: the purchase price is the price changed.
                            if (kind == "PX")
                                shown += Press(TillModuleSession.Field(sheet, "cbInPrice"));
                            string[][] lines = LinesOf(kind, sheet.dgvDetail);
                            // Returns and card recharges: the lines the sale or the card's projects gave.
                            if (kind == "RI" || kind == "CF")
                            {
                                shown += TypeLine(sheet, new[] { "real_qty", "1" }, 0) + TypeLine(sheet, new[] { "real_qty", "1" }, 1);
                            }
                            // The count: the batch's lines all taken into it (全选). Its counted quantities
                            // are read-only here (盘点录入 gives them, whose form is not in the tree).
                            else if (kind == "PD")
                                shown += Press(Item(sheet, "tlDetailList", "detail_add"));
                            // The customer's settlement: the sale's and the return's open amounts received in full.
                            else if (kind == "RP")
                            {
                                for (int i = 0; i < 2; i++)
                                    shown += TypeLine(sheet, new[] { "sheet_amt", sheet.dgvDetail["not_amt", i].Value.ToString() }, i);
                            }
                            else if (kind != "MM" && kind != "QB")
                            {
                                shown += TypeLine(sheet, lines[0]);
                                shown += Press(Item(sheet, "tlDetailList", "detail_add"));
                                shown += TypeLine(sheet, lines[1]);
                            }
                            if (kind != "MM")
                                shown += Press(Item(sheet, "tlMain", "tliSave"), "是否现在审核");
                            // A kind whose save does not offer to approve is approved from the toolbar (审核);
                            // 预盘单's form has no 审核.
                            if (kind != "MM" && kind != "YP" && !shown.Contains("审核成功"))
                                shown += Press(Item(sheet, "tlMain", "tliApprove"), "审核");
                        }
                        catch (Exception e) { shown += (e.InnerException ?? e).ToString(); }
                        // The list, queried again, shows the sheet approved.
                        string listed = "no list";
                        if (list != null)
                        {
                            var tab = tabs.GetTabRect(tabs.TabPages.IndexOf(tabs.TabPages.Cast<TabPage>().First(p => p.Controls.Contains(list))));
                            shown += CloseDialogs(() => TillModuleSession.Click(tabs, new System.Drawing.Point(tab.X + tab.Width / 2, tab.Y + tab.Height / 2)));
                            Func<Control, IEnumerable<Control>> all = null;
                            all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                            foreach (RadioButton approvedOnly in all(list).OfType<RadioButton>().Where(r => r.Text.Contains("已审")))
                                shown += Press(approvedOnly);
                            shown += Press(TillModuleSession.Field(list, "btnQuery"));
                            var grid = NewStoreTests.Field<DataGridView>(list, "dgvMaster");
                            listed = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem is System.Data.DataRowView v
                                && v.Row.Table.Columns.Contains("approve_flag") ? v.Row["approve_flag"].ToString() : "?"));
                        }
                        // 预盘单's list holds the sheets still to approve: it shows the one saved.
                        // The difference sheet opens with its two lines.
                        if (kind == "MM")
                            listed += "|" + (sheet == null ? 0 : sheet.dgvDetail.Rows.Count);
                        // The approved count holds the batch's two items.
                        if (kind == "PD")
                            listed += "|" + EVMETOR.Renbenor.DAL.DBHelper.GetSingle("select count(1) from t_im_check_sum");
                        // The settlement leaves the customer nothing owing (the sale's amount less the return's).
                        if (kind == "RP")
                            listed += "|" + Convert.ToDecimal(EVMETOR.Renbenor.DAL.DBHelper.GetSingle("select sum(should_amt - already_amt - other_amt) from t_fm_recpay_flow where supcust_no = 'C001'")).ToString("0.00");
                        // 8109 应收帐款(明细) lists the customer's sale and, negative, its return (one of each of the sale's lines: 11.00).
                        if (kind == "RI")
                            listed += "|" + string.Join(",", AccountReportTests.Query(main, "ucModelWsm", "8109", "应收帐款(明细)").Rows.Cast<DataGridViewRow>().Where(r => r.Cells["voucher_no"].Value != null)
                                .Select(r => r.Cells["voucher_no"].Value.ToString().Substring(0, 2) + Convert.ToDecimal(r.Cells["should_amt"].Value).ToString("0.00")).OrderBy(x => x));
                        if (raised != string.Empty || listed != (kind == "YP" ? "0" : kind == "RP" ? "1|0.00" : kind == "PD" ? "1|2" : kind == "MM" ? "1|2" : kind == "RI" ? "1|RI-11.00,SO27.00" : "1"))
                            failed += row.FuncId + " " + kind + ": " + listed + " " + shown + raised + "\n";
                        CloseDialogs(() =>
                        {
                            tabs.SelectedTab = before[0];
                            foreach (TabPage open in tabs.TabPages.Cast<TabPage>().Where(p => !before.Contains(p)).ToList())
                            {
                                tabs.TabPages.Remove(open);
                                foreach (Control c in open.Controls.Cast<Control>().ToList())
                                    c.Dispose();
                                open.Dispose();
                            }
                            Application.DoEvents();
                        });
                    }
                }
                finally { Application.ThreadException -= onError; }
                Assert.True(failed == string.Empty, failed);
            });
        }
    }
}
