/*
 * Builds a POS reconciliation form that fills a list box with statement lines for the current
 * cashier and can print them and save the reconciliation. The constructor clears cashier pay-flow
 * data, syncs the clock, sets the date range, then checks the cashier radio button, whose handler
 * runs the first query. Each of the three radio modes (cashier, item, class) has a query method
 * that clears the list box and refills it from AccountBll. Printing and saving read from the list
 * box and the two date pickers, so they act on whatever the last query or date setting left there.
 */
using PrintString = EVMETOR.Hardware.Printer.PrintString;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Device;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmAccount : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// One business object serves all queries, the save and the range lookup for the whole life
        /// of the form.
        /// </summary>
        private AccountBll _accountbll = new AccountBll();
        public FrmAccount()
        {
            InitializeComponent();
            // Runs before RefreshScreen, so the first query sees the cashier pay-flow data only
            // after this clean-up.
            _accountbll.DeleteCashierPayflow();
            RefreshScreen();
            // This must come after RefreshScreen. Checking rbRalvibex fires rbRalvibex_CheckedChanged, which
            // queries with dtpFrom and dtpTo, so both dates have to be set first.
            rbRalvibex.Checked = true;
            // When this flag is set, saving a reconciliation is disabled from the start; the F4
            // shortcut checks Enabled, so it is blocked too.
            if (GParam.IsNotSaveAcctime)
            {
                btnAccount.Enabled = false;
            }
        }

        /// <summary>
        /// Shortcuts reuse the click handlers with null arguments. F3 queries in any mode. F4 needs
        /// the save button both enabled and visible, and it is visible only in cashier mode. F2
        /// needs printing enabled, and F5 only flips the cash-drawer box.
        /// </summary>
        void FrmAccount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                btnQuery_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                if (btnAccount.Enabled && btnAccount.Visible)
                {
                    btnAccount_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.F5)
            {
                chkCashBox.Checked = !chkCashBox.Checked;
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (btnPrint.Enabled)
                {
                    btnPrint_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc_Click(null, null);
            }
        }

        private void btnCance_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Dispatches on the checked radio button; if none is checked, nothing is queried.
        /// </summary>
        private void btnQuery_Click(object sender, EventArgs e)
        {
            if (rbRalvibex.Checked)
            {
                QueryAccount();
            }
            else if (rbItem.Checked)
            {
                QueryItemRalvibex();
            }
            else if (rbClassType.Checked)
            {
                QueryClassTypeRalvibex();
            }
        }

        private void dtpFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F4)
            {
                e.Handled = true;
            }
        }

        private void dtpTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F4)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Prints the list box contents, not a fresh query, except in item mode where the
        /// amount-free statement is loaded first.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            // With no printer the method returns before the cash drawer step, so the drawer does
            // not open either.
            if (GDevice.PosPrinter == null) { return; }
            if (chkCashBox.Checked)
            {
                GDevice.OpenCash(GSale.CashierNo);
            }

            // 打印对账单
            List<PrintString> lstPrtString = new List<PrintString>();
            // Reloads the list box with the amount-free item statement, so the screen also shows
            // the printed version afterwards.
            if (rbItem.Checked && GParam.Ispos_PrintAmt)
            {
                QueryItemRalvibexNoAmt();
            }
            // Every item is a string because the query methods add only strings, including the two
            // trailing blank lines, which also print.
            foreach (string l in listBox.Items)
            {
                // In cashier mode with amounts hidden, a line is cut just after its 3-character
                // label and gets " ***". Example: "现金金额:120.00" has the label at index 2, so
                // Substring(0, 5) gives "现金金额:" and the line prints as "现金金额: ***".
                int iJe = l.IndexOf("金额:");
                if (iJe > -1 && GParam.Ispos_PrintAmt && rbRalvibex.Checked)
                {
                    lstPrtString.Add(new PrintString(l.Substring(0, iJe + 3) + " ***"));
                }
                else
                {
                    lstPrtString.Add(new PrintString(l));
                }
            }
            // A default printer whose name contains this marker is driven through the
            // scale-printer API instead of the generic POS printer.
            if (!String.IsNullOrEmpty(GParam.DefaultPrinterName) && GParam.DefaultPrinterName.Contains("托利多ISMART"))
            {
                global::EVMETOR.Hardware.Balance.TLDISMART.OpenPrinter_stdcall();
                foreach (PrintString prt in lstPrtString)
                {
                    // Each line is sent with its own newline at size 24; the text is only buffered
                    // until BeginPrint_stdcall is called.
                    string prtstr = prt.PrtSrt + "\n";
                    global::EVMETOR.Hardware.Balance.TLDISMART.PrintText_stdcall(new System.Text.StringBuilder(prtstr), 24);
                }
                // Builds one "  \n" per configured footer line, e.g. 3 gives "  \n  \n  \n", so
                // the paper feeds past the cutter.
                string FootEmptyLine = "";
                for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
                {
                    FootEmptyLine += "  \n";
                }
                global::EVMETOR.Hardware.Balance.TLDISMART.PrintText_stdcall(new System.Text.StringBuilder(FootEmptyLine), 24);
                global::EVMETOR.Hardware.Balance.TLDISMART.BeginPrint_stdcall();
                global::EVMETOR.Hardware.Balance.TLDISMART.ClosePrinterEx_stdcall();
            }
            else
            {
                // Open, print, cut and close run in that order; GFunc.AddListPrt appends the
                // footer blank lines and the full list is logged before it is sent.
                GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
                PrintPaper PrtFont = new PrintPaper(GDevice.PosPrinter);
                GFunc.AddListPrt(lstPrtString, PrtFont.PrintFooterEmptyLine());
                GLog.WritePrintInfo(lstPrtString);
                GDevice.PosPrinter.PrintOut(lstPrtString);
                GDevice.PosPrinter.PrintCut();
                GDevice.PosPrinter.ClosePrinter();
            }
        }

        /// <summary>
        /// Saves a reconciliation for the cashier, then on success disables saving and prints the
        /// statement.
        /// </summary>
        private void btnAccount_Click(object sender, EventArgs e)
        {
            //挂单不允许对账
            if (GParam.IsExitHangBill)
            {
                HungBillBll hungbll = new HungBillBll();
                if (hungbll.CheckOperIdHungFlow(GSale.CashierNo) > 0)
                {
                    MsgBox.Show("有挂单不允许对账！");
                    return;
                }
            }
            // Builds a quoted, comma-separated pay-way list starting with 'RMB'. Example: pay ways
            // CRD and WX give "'RMB','CRD','WX'"; with a null or empty list it stays "'RMB'".
            System.Text.StringBuilder sbPayType = new System.Text.StringBuilder();
            sbPayType.AppendFormat("'{0}'", "RMB");
            PayBll bllpay = new PayBll();
            List<t_bd_payment_info> lstPayWay = bllpay.GetPayWayInfoPrilevo();
            if (lstPayWay != null && lstPayWay.Count > 0)
            {
                foreach (t_bd_payment_info p in lstPayWay)
                {
                    sbPayType.AppendFormat(",'{0}'", p.pay_way);
                }
            }

            Decimal rmbpay = _accountbll.GetPayWayAmountForRMB(GSale.StoreNo, GSale.CashierNo, sbPayType.ToString(), dtpFrom.Value, dtpTo.Value);
            // Stored-value card recharge paid in the same range is added to the RMB total; only
            // the first row is read, and an unparsable payAmount adds 0.
            System.Data.DataTable dt = _accountbll.GetValueCardRechargeAccount(GSale.StoreNo, GSale.CashierNo, dtpFrom.Value, dtpTo.Value, "0", GSale.PosId);
            if (dt != null && dt.Rows.Count > 0)
            {
                Decimal tempAmount = 0;
                Decimal.TryParse(dt.Rows[0]["payAmount"].ToString(), out tempAmount);
                rmbpay += tempAmount;
            }
            System.Data.DataTable dtcashier = _accountbll.GetAccountCashierInfo(GSale.BranchNo, GSale.CashierNo, dtpFrom.Value, dtpTo.Value, GSale.PosId);

            // The saved range starts as the picker range. Each cashier-info row overwrites both
            // bounds, so the last row wins, and a null or unparsable date falls back to the picker
            // value.
            DateTime dtMin = dtpFrom.Value;
            DateTime dtMax = dtpTo.Value;
            foreach (System.Data.DataRow dr in dtcashier.Rows)
            {
                dtMin = SIString.TryDateTime(dr["min_date"]) ?? dtpFrom.Value;
                dtMax = SIString.TryDateTime(dr["max_date"]) ?? dtpTo.Value;
            }
            // A later online pay-flow date extends the upper bound so those payments fall inside
            // the saved range; an earlier or null date changes nothing.
            DateTime? onlineMaxDt = _accountbll.GetOnlinePayflowDate(GSale.BranchNo, GSale.CashierNo, dtpFrom.Value, dtpTo.Value);
            if (onlineMaxDt != null && onlineMaxDt.Value > dtMax)
            {
                dtMax = onlineMaxDt.Value;
            }
            if (_accountbll.DoAccountReport(GSale.BranchNo, GSale.CashierNo, GSale.PosId, dtMin, dtMax, rmbpay))
            {
                MsgBox.Show("收银对账成功！");
                btnAccount.Enabled = false;
                btnPrint_Click(null, null);
            }
            else
            {
                MsgBox.Show("对账失败！");
            }
        }

        /// <summary>
        /// Syncs the clock with the server, then sets the date range; the sync comes first so dtpTo
        /// takes the corrected DateTime.Now.
        /// </summary>
        private void RefreshScreen()
        {
            #region 同步服务器时间到本机

            //如果连接上服务器先进行同步服务器时间
            try
            {
                if (GConn.IsConnectServer)
                {
                    EVMETOR.Renbenor.Client.POS.Bll.Base.OtherBll otherBll = new EVMETOR.Renbenor.Client.POS.Bll.Base.OtherBll();
                    DateTime dtNet = otherBll.GetServerTime();
                    DateTime dtNow = DateTime.Now;
                    TimeSpan ts = dtNow.Subtract(dtNet);
                    bool isChangeTime = false;
                    //日期不一样
                    if (dtNow.ToString("yyyy-MM-dd") != dtNet.ToString("yyyy-MM-dd"))
                    {
                        isChangeTime = true;
                    }
                    //时间与服务器相差30秒以上的修改时间
                    else if (Math.Abs(ts.TotalSeconds) > 30)
                    {
                        isChangeTime = true;
                    }
                    //时间有问题才更新时间
                    if (isChangeTime)
                    {
                        SIUpdateSysTime.SynchroTime(dtNet);
                    }
                }

            }
            catch (Exception ex)
            {
                GLog.WriteErrorLog("收银对账前，同步服务器时间至WINDOWS时出错：" + ex.Message);
            }
            #endregion
            // Whether the range can be edited is a parameter; the designer also starts dtpTo
            // disabled, and this line overrides that.
            dtpFrom.Enabled = GParam.IsModifyRalvibexTime;
            dtpTo.Enabled = GParam.IsModifyRalvibexTime;
            // The start comes from the business layer for this branch, POS and cashier; it must
            // not be earlier than the picker's designer MinDate of 2001-01-01, or setting Value
            // throws.
            dtpFrom.Value = _accountbll.GetEndDataTime(GSale.BranchNo, GSale.PosId, GSale.CashierNo);
            dtpTo.Value = DateTime.Now;
        }

        /// <summary>
        /// CheckedChanged fires on both check and uncheck, so each handler acts only for the button
        /// that became checked.
        /// </summary>
        private void rbRalvibex_CheckedChanged(object sender, EventArgs e)
        {
            if (rbRalvibex.Checked)
            {
                // The save button is shown only in cashier mode, which also gates F4.
                this.btnAccount.Visible = true;
                QueryAccount();
            }
        }

        private void rbItem_CheckedChanged(object sender, EventArgs e)
        {
            if (rbItem.Checked)
            {
                this.btnAccount.Visible = false;
                QueryItemRalvibex();
            }
        }

        private void rbClassType_CheckedChanged(object sender, EventArgs e)
        {
            if (rbClassType.Checked)
            {
                this.btnAccount.Visible = false;
                QueryClassTypeRalvibex();
            }
        }

        /// <summary>
        /// Cashier statement; the parameter chooses the amount-free or full server report, both
        /// laid out to the configured print width.
        /// </summary>
        void QueryAccount()
        {
            try
            {
                listBox.Items.Clear();
                DateTime startTime = dtpFrom.Value;
                DateTime endTime = dtpTo.Value;
                List<string> accountList = new List<string>();
                if (GParam.Ispos_PrintAmt)
                {
                    accountList = _accountbll.AccountNoAmtReportFromServer(
                     GSale.StoreNo, GSale.StoreName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name,
                     startTime, endTime, PrintInfo.PrtLen, GParam.FormatMoney);
                }
                else
                {
                    accountList = _accountbll.AccountReportFromServer(
                      GSale.StoreNo, GSale.StoreName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name,
                      startTime, endTime, PrintInfo.PrtLen, GParam.FormatMoney);
                }
                foreach (string str in accountList)
                {
                    listBox.Items.Add(str);
                }
                //多加空白行
                listBox.Items.Add("");
                listBox.Items.Add("");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 按商品统计收银对账
        /// </summary>
        void QueryItemRalvibex()
        {
            try
            {
                listBox.Items.Clear();
                DateTime startTime = dtpFrom.Value;
                DateTime endTime = dtpTo.Value;
                List<string> accountList = new List<string>();
                if (GParam.Ispos_PrintAmt)
                {
                    accountList = _accountbll.ItemAccountStatementNoAmt(GSale.BranchNo, GSale.BranchName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, startTime, endTime, GParam.FormatMoney, GParam.IsJbdzCtr);//简版对账单
                }
                else
                {
                    accountList = _accountbll.ItemAccountStatement(GSale.BranchNo, GSale.BranchName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, startTime, endTime, GParam.FormatMoney, GParam.IsJbdzCtr);
                }
                foreach (string str in accountList)
                {
                    listBox.Items.Add(str);
                }
                //多加空白行
                listBox.Items.Add("");
                listBox.Items.Add("");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 按类别统计
        /// </summary>
        void QueryClassTypeRalvibex()
        {
            try
            {
                listBox.Items.Clear();
                DateTime startTime = dtpFrom.Value;
                DateTime endTime = dtpTo.Value;
                List<string> accountList = new List<string>();

                // Unlike the other modes, the amount flag is passed to the business layer instead
                // of choosing a separate method.
                accountList = _accountbll.ClassTypeAccountStatement(GSale.BranchNo, GSale.BranchName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, startTime, endTime, GParam.FormatMoney, GParam.Ispos_PrintAmt);

                foreach (string str in accountList)
                {
                    listBox.Items.Add(str);
                }
                //多加空白行
                listBox.Items.Add("");
                listBox.Items.Add("");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Always loads the amount-free item statement; called by printing in item mode when
        /// amounts are hidden.
        /// </summary>
        void QueryItemRalvibexNoAmt()
        {
            try
            {
                listBox.Items.Clear();
                DateTime startTime = dtpFrom.Value;
                DateTime endTime = dtpTo.Value;
                List<string> accountList = new List<string>();
                accountList = _accountbll.ItemAccountStatementNoAmt(GSale.BranchNo, GSale.BranchName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, startTime, endTime, GParam.FormatMoney, GParam.IsJbdzCtr);//简版对账单

                foreach (string str in accountList)
                {
                    listBox.Items.Add(str);
                }
                //多加空白行
                listBox.Items.Add("");
                listBox.Items.Add("");
            }
            catch (Exception ex)
            {
                MsgBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// When offline the clock was not synced, so a start date not on today's date asks the user
        /// to check it.
        /// </summary>
        private void FrmAccount_Shown(object sender, EventArgs e)
        {
            if (!GConn.IsConnectServer)
            {
                DateTime date = dtpFrom.Value;
                if (date.Date != DateTime.Now.Date)
                {
                    MessageBox.Show("请确认对账的开始时间！");
                }
            }
        }
    }
}
