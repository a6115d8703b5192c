/*
 * Lets a cashier build, settle and print a reconciliation statement for a time range. The
 * constructor clears the cashier pay flow, loads the range and checks the cashier radio button,
 * whose handler fills the list box. The query button (F3) may widen the range to cover local
 * records, then rebuilds either the cashier statement or the item statement. Reconciling (F4) adds
 * up the payment-method, stored-value recharge and credit-repayment amounts and posts them with
 * the first and last sale times that the last cashier query captured, then enables printing.
 * Printing sends the list box lines to the scale API's PC printer or to a device chosen by scale
 * type.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using EVMETOR.Balance;

using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.FOOD.Device.Balance;
using EVMETOR.FOOD.Transfer;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    using TLDISMART = EVMETOR.Hardware.Balance.TLDISMART;
    using ZKYT = EVMETOR.Hardware.Balance.ZKYT;
    using ZKYT_ACS_S313 = EVMETOR.Hardware.Balance.ZKYT_ACS_S313;
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
	public partial class FrmAccount : FrmChild
	{
		/// <summary>
		/// Null when the parameterless constructor is used; btnPrint_Click and btnAccount_Click
		/// both check for null before using it.
		/// </summary>
		private FrmMain _frmMain;

		/// <summary>销售服务操作</summary>
		private AccountBll _accountbll = new AccountBll();

		/// <summary>第一笔销售时间</summary>
		private DateTime _firstSellTime;

		/// <summary>最后一笔销售时间</summary>
		private DateTime _lastSellTime;
		/// <summary>
		/// One-shot timer: its Tick handler stops it first, so it fires once about 600 ms after
		/// construction.
		/// </summary>
		Timer tmToMsg;
		public FrmAccount()
		{
			InitializeComponent();
            // Runs on every open, before the first query.
            _accountbll.DeleteCashierPayflow();

			RefreshScreen();
            // Checking rbRalvibex fires rbRalvibex_CheckedChanged, which runs QueryAccount. RefreshScreen
            // must run first so the query uses the loaded range.
            rbRalvibex.Checked = true;
            tmToMsg = new Timer();
            tmToMsg.Interval = 600;
            tmToMsg.Tick += new EventHandler(tmToMsg_Tick);
            tmToMsg.Start();
		}

		/// <summary>构造函数</summary>
		public FrmAccount(FrmMain frmMain)
		{
			InitializeComponent();
            _accountbll.DeleteCashierPayflow();

			RefreshScreen();
            rbRalvibex.Checked = true;
            tmToMsg = new Timer();
            tmToMsg.Interval = 600;
            tmToMsg.Tick += new EventHandler(tmToMsg_Tick);
            tmToMsg.Start();
            // Assigned only after the initial query has run; that query path does not read it.
            this._frmMain = frmMain;
		}

		#region 函数
		/// <summary>获取销售各种金额</summary>
		private void RefreshScreen()
		{
			#region 时间
			// The range is editable only when GParam.IsModifyRalvibexTime is set; this overrides the
			// designer setting.
			this.dtpFrom.Enabled = GParam.IsModifyRalvibexTime;
			this.dtpTo.Enabled = GParam.IsModifyRalvibexTime;
            // Branch "000" keys the lookup by store number instead of branch number.
            // CheckAccountTime uses the same rule, while QueryAccount and btnAccount_Click always
            // pass StoreNo.
            if (GSale.BranchNo == "000")
            {
                // A returned value earlier than the designer's MinDate of 2001-01-01 makes
                // DateTimePicker throw ArgumentOutOfRangeException.
                this.dtpFrom.Value = this._accountbll.GetEndDataTime(GSale.StoreNo, GSale.PosId, GSale.CashierNo);
            }
            else
            {
                this.dtpFrom.Value = this._accountbll.GetEndDataTime(GSale.BranchNo, GSale.PosId, GSale.CashierNo);
            }
			// The end stays at the moment the form opened unless the user edits it.
			this.dtpTo.Value = DateTime.Now;
			#endregion
		}

		/// <summary>判断是否修改时间为更完整的时间</summary>
		/// <remarks>包含持有商品的时间</remarks>
		private void CheckAccountTime()
		{
			#region 判断是否修改时间为更完整的时间
			// Nullable bounds of the local records for this cashier; a null side is never
			// compared.
			DateTime? minDateTime; DateTime? maxDateTime;
            if (GSale.BranchNo == "000")
            {
                this._accountbll.GetLocalTime(GSale.StoreNo, GSale.PosId, GSale.CashierNo, out minDateTime, out maxDateTime);
            }
            else
            {
                this._accountbll.GetLocalTime(GSale.BranchNo, GSale.PosId, GSale.CashierNo, out minDateTime, out maxDateTime);
            }

			// Prompts only when local data falls outside the range. Example: range 08:00–18:00
			// with local records 07:30–17:50 gives a prompt, and Yes moves the start to 07:30 and
			// leaves the end at 18:00. The range is only widened, never narrowed.
			if ((minDateTime.HasValue && this.dtpFrom.Value > minDateTime) || (maxDateTime.HasValue && this.dtpTo.Value < maxDateTime))
			{
				// Answering No keeps the range, and the caller queries anyway.
				if (DialogResult.Yes == MsgBox.ShowYesNo("按当前时间对账有可能发生数据遗漏，是否修改?"))
				{
					this.dtpFrom.Value = (minDateTime.HasValue && this.dtpFrom.Value > minDateTime) ? minDateTime.Value : this.dtpFrom.Value;
					this.dtpTo.Value = (maxDateTime.HasValue && this.dtpTo.Value < maxDateTime) ? maxDateTime.Value : this.dtpTo.Value;
				}
			}
			#endregion
		}

		/// <summary>查询服务器上已上传的销售数据</summary>
		private void QueryAccount()
		{
			try
			{
				// Cleared first, so a failed query leaves an empty list and the error message.
				this.listBox.Items.Clear();
				DateTime start = this.dtpFrom.Value;
				DateTime end = this.dtpTo.Value;

				// The out arguments overwrite _firstSellTime and _lastSellTime. btnAccount_Click
				// later posts these values, not the picker range, so reconciliation uses the times
				// from the most recent cashier query.
				List<string> strPrtLst = this._accountbll.AccountReportFromServer(GSale.StoreNo, GSale.StoreName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, start, end, PrintInfo.PrtLen, GParam.FormatMoney, out this._firstSellTime, out this._lastSellTime, GParam.Ispos_PrintAmt);
				foreach (string prt in strPrtLst)
				{
					this.listBox.Items.Add(prt);
				}
				// Two blank lines end the listing and are printed along with it.
				listBox.Items.Add("");
				listBox.Items.Add("");
			}
			catch (Exception ex)
			{
				MsgBox.Show(ex.Message);
			}
		}

		/// <summary>对帐操作</summary>
		private void QueryItemRalvibex()
		{
			try
			{
				this.listBox.Items.Clear();
				DateTime start = this.dtpFrom.Value;
				DateTime end = this.dtpTo.Value;
				// Unlike QueryAccount, this leaves the stored first and last sale times unchanged.
				List<string> strPrtLst = this._accountbll.ItemAccountStatement(GSale.StoreNo, GSale.StoreName, GSale.PosId, GSale.CashierNo, GSale.Operator.oper_name, start, end, GParam.FormatMoney, GParam.Ispos_PrintAmt, GParam.IsPosItemRalvibexGroup);
				foreach (string prt in strPrtLst)
				{
					this.listBox.Items.Add(prt);
				}
				listBox.Items.Add("");
				listBox.Items.Add("");
			}
			catch (Exception ex)
			{
				MsgBox.Show(ex.Message);
			}
		}

		#endregion

		#region 事件
		/// <summary>窗体启动</summary>
		private void FrmAccount_Load(object sender, EventArgs e)
		{
            // The title shows the connection mode as it was when the form loaded.
            if (GConn.IsConnectServer)
            {
                if (EVMETOR.FOOD.Common.AppInfo.EnableWCF)
                {
                    this.lbTitle.Text = "收银对账[联网-WCF]";
                }
                else
                {
                    this.lbTitle.Text = "收银对账[联网]";
                }
            }
            else
            {
                this.lbTitle.Text = "收银对账[断网]";
            }
		}

        void tmToMsg_Tick(object sender, EventArgs e)
        {
            tmToMsg.Stop();
            // Warns only in offline mode, and compares the date part only, so a start time from
            // any earlier day shows the message once.
            if (!(EVMETOR.FOOD.Base.GConn.IsConnectServer))
            {
                DateTime dtFrom = this.dtpFrom.Value;
                if (dtFrom.Date != DateTime.Now.Date)
                {
                    MessageBox.Show("请确认对账的开始时间！");
                }

            }
        }

		/// <summary>键盘事件</summary>
		private void FrmAccount_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F3)
			{
				// F3 runs the query without checking any button state.
				this.btnQuery_Click(null, null);
			}
			else if (e.KeyCode == Keys.F4)
			{
				// Shortcuts honour Enabled and Visible, so the keyboard cannot bypass a disabled or hidden button.
				if (this.btnAccount.Enabled && this.btnAccount.Visible)
				{
					this.btnAccount_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.F5)
			{
				// F5 toggles the cash drawer option instead of clicking a button.
				this.chkCashBox.Checked = !this.chkCashBox.Checked;
			}
			else if (e.KeyCode == Keys.F2)
			{
				if (this.btnPrint.Enabled)
				{
					btnPrint_Click(null, null);
				}
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape calls btnEsc_Click, not btnCance_Click.
				btnEsc_Click(null, null);
			}
		}

		/// <summary>窗体关闭</summary>
		private void btnCance_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>查询销售数据</summary>
		private void btnQuery_Click(object sender, EventArgs e)
		{
			// Runs before the query so that any widened range is the one queried.
			this.CheckAccountTime();
			if (rbRalvibex.Checked)
			{
				this.QueryAccount();
			}
            if (rbItem.Checked)
            {
                QueryItemRalvibex();
            }
            // In item mode, printing stays as rbItem_CheckedChanged set it; in cashier mode it
            // stays off until a reconciliation succeeds.
            if (rbItem.Checked == false)
            {
                this.btnPrint.Enabled = false;
            }
		}

		/// <summary>禁止向后键</summary>
		private void dtpFrom_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F4)
			{
				// Marks F4 as handled inside the picker.
				e.Handled = true;
			}
		}

		/// <summary>禁止向后键</summary>
		private void dtpTo_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F4)
			{
				e.Handled = true;
			}
		}

		/// <summary>打印对帐单</summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			// When the main form has printing stopped, nothing happens, not even opening the cash
			// drawer.
			if (_frmMain != null && _frmMain.IsStopPrint) return;
			List<EVMETORPrintString> printEvmetorStr = null;
			// The scale API's PC printer path needs no POS printer; otherwise, with no POS
			// printer, the method returns before the cash drawer opens.
			if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
			{
				printEvmetorStr = new List<EVMETORPrintString>();
			}
			else if (GDevice.PosPrinter == null)
			{
				return;
			}

			// The drawer opens before anything is printed.
			if (this.chkCashBox.Checked)
			{
                GDevice.OpenCash(GSale.CashierNo);
			}

			List<PrintString> printStr = new List<PrintString>();
			if (GParam.IsUseScaleAPI && GDevice.EvmetorBalanceFactory.IsPCPrinter)
			{
				foreach (string str in this.listBox.Items)
				{
					printEvmetorStr.Add(new EVMETORPrintString(str));
				}

				// PrintInfo.FootEmptyLine extra line breaks feed paper past the text.
				for (int i = 0; i < PrintInfo.FootEmptyLine; i++)
				{
					printEvmetorStr.Add(new EVMETORPrintString("\r\n"));
				}

				if (printEvmetorStr != null)
					GDevice.EvmetorBalanceFactory.Print(printEvmetorStr);
			}
			else
			{
				foreach (string str in this.listBox.Items)
				{
					printStr.Add(new PrintString(str));
				}

				// Scale types not listed here print nothing.
				switch (GParam.DefaultScalesType)
				{
					case PCScalesTypeEnum.Dassn:
					case PCScalesTypeEnum.CL7200:
					case PCScalesTypeEnum.ELT:
					case PCScalesTypeEnum.ACS:
					case PCScalesTypeEnum.MP415:
					case PCScalesTypeEnum.Temp:
                        // Generic POS printer sequence: open, append the footer feed, log, print,
                        // cut, close.
                        GDevice.PosPrinter.OpenPrinter(GDevice.PrinterName, GDevice.PrintPortInfo, GDevice.PrinterPort);
						PrintPaper pp_00 = new PrintPaper(GDevice.PosPrinter);
						GFunc.AddListPrt(printStr, pp_00.PrintFooterEmptyLine());

                        GLog.WritePrintInfo(printStr);

                        GDevice.PosPrinter.PrintOut(printStr);
                        GDevice.PosPrinter.PrintCut();
                        GDevice.PosPrinter.ClosePrinter();
						break;

					case PCScalesTypeEnum.TLDIsmart:
						TLDISMART.OpenPrinter_stdcall();

						foreach (PrintString ps in printStr)
						{
							string str = ps.PrtSrt + "\n";
							TLDISMART.PrintText_stdcall(new StringBuilder(str), 24);
						}

						string str1 = "";
						for (int i1 = 0; i1 < PrintInfo.FootEmptyLine; i1++)
						{
							str1 += "  \n";
						}

						TLDISMART.PrintText_stdcall(new StringBuilder(str1), 24);
						// In IsFreshWay mode, BeginPrint_stdcall is called twice, with 0 and then
						// 8; otherwise it is called once with no argument.
						if (GParam.IsFreshWay)
						{
							TLDISMART.BeginPrint_stdcall(0);
							TLDISMART.BeginPrint_stdcall(8);
						}
						else
						{
							TLDISMART.BeginPrint_stdcall();
						}

						TLDISMART.ClosePrinterEx_stdcall();
						break;

					case PCScalesTypeEnum.DIGI5800:
						DIGI5800.OpenPrinter();

						foreach (PrintString ps in printStr)
						{
							string str = ps.PrtSrt + "\n";
							DIGI5800.PrintText(str, 8);
						}

						for (int i2 = 0; i2 < PrintInfo.FootEmptyLine; i2++)
						{
							DIGI5800.PrintText("\r\n\n", 8);
						}

						DIGI5800.CutPaper();
						DIGI5800.ClosePrinterEx();
						break;

					case PCScalesTypeEnum.DIGIBAL:
						// The lines are written to a file whose name replaces "FILE" in the
						// PrintBmpLabeler command; if writing fails, nothing is sent.
						string strFileName = "";
						string strReturn = "";
                        PrintPaper pp_01 = new PrintPaper(GDevice.PosPrinter);
						GFunc.AddListPrt(printStr, pp_01.PrintFooterEmptyLine());
                        if (!(GLog.WritePrintBillInfo(printStr, ref strFileName)))
						{
							break;
						}
						string sendStr = DIBALCS1100N.PrintBmpLabeler.Replace("FILE", strFileName);
						DIBALCS1100N.SendMessage(sendStr, ref strReturn);
						break;

					case PCScalesTypeEnum.JLBar:
						// Prints nothing when the printer has not been initialised.
						if (!(BizerXC100Printer.IsInit))
						{
							break;
						}
						BizerXC100Printer.ClearPrePrintBuffer();
						foreach (PrintString item in printStr)
						{
							BizerXC100Printer.PrePrintText(item.PrtSrt, 41);
						}
						BizerXC100Printer.BeginPrint(0);
						break;

					case PCScalesTypeEnum.ZKYT:
						foreach (PrintString item in printStr)
						{
							ZKYT.PrintText(new StringBuilder(item.PrtSrt), 24);
						}
						ZKYT.BeginPrint();
						break;

					case PCScalesTypeEnum.ZKYT_S317_S321:
						ZKYT_ACS_S313.OpenSComm(5, "38400");
						foreach (PrintString item in printStr)
						{
							// Each line is padded to 32 bytes in Encoding.Default. PadRight counts
							// characters, so the target is 32 minus bytes plus chars. Example:
							// "AB\r\n" is 4 bytes and 4 chars; after replacement "AB " is padded
							// to 32 chars, then "\n" is added. A line of two characters that take
							// two bytes each is padded to 30 chars, which is 32 bytes.
							if (item.PrtSrt.EndsWith("\r\n"))
							{
								item.PrtSrt = item.PrtSrt.Replace("\r\n", " "
									).PadRight(32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ') + "\n";
							}
							else if (item.PrtSrt.EndsWith("\n"))
							{
								item.PrtSrt = item.PrtSrt.Replace("\n", " "
									).PadRight(32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ') + "\n";
							}
							else
							{
								item.PrtSrt = item.PrtSrt.PadRight(32 - Encoding.Default.GetByteCount(item.PrtSrt) + item.PrtSrt.Length, ' ');
							}

							ZKYT_ACS_S313.PrnCnEn(item.PrtSrt, 32);
						}
						ZKYT_ACS_S313.CloseSComm();
						break;
				}
			}
		}

		/// <summary>执行对帐操作</summary>
		private void btnAccount_Click(object sender, EventArgs e)
		{
			// If the server drops, the program switches to local mode, updates the main form and
			// abandons the reconciliation.
			if (GConn.IsConnectServer && !GConn.DbConnect())
			{
				MsgBox.Show("与服务器连接失败！系统将自动转为单机销售方式！");

				GConn.ChangeToLocal();
				if (_frmMain != null)
				{
					_frmMain.SetScreenForPosId();
					_frmMain.ShowMessage("与服务器连接失败！");
					_frmMain.ClearInput();
				}
				return;
			}

			// Any held bill for this cashier blocks reconciliation when IsExitHangBill is set.
			if(GParam.IsExitHangBill)
			{
				HungBillBll hungBillBll = new HungBillBll();
                if (hungBillBll.CheckOperIdHungFlow(GSale.CashierNo) > 0)
				{
					MsgBox.Show("有挂单不允许对账！");
					return;
				}
			}

			#region 对帐
			// Builds a quoted, comma-separated list such as 'RMB','CARD'. Single quotes inside
			// names are doubled, so O'X becomes 'O''X'.
			System.Text.StringBuilder payWays=new System.Text.StringBuilder ();
			payWays.AppendFormat("'{0}'", "RMB");
			//算上自定义付款方式
			PayBll payBll = new PayBll();
			List<t_bd_payment_info> payInfoList = payBll.GetPayWayInfoPrilevo();
			if (payInfoList != null && payInfoList.Count > 0)
			{
				foreach (var item in payInfoList)
				{
					payWays.AppendFormat(",'{0}'", (item.pay_way ?? string.Empty).Replace("'", "''"));
				}
			}

				// cashAmount starts as the total for these payment methods in the picker range.
				decimal cashAmount = this._accountbll.GetPayWayAmountForRMB(GSale.StoreNo, GSale.CashierNo, payWays.ToString(), this.dtpFrom.Value, this.dtpTo.Value);

				#region 储值充值金额
				DataTable dt = this._accountbll.GetValueCardRechargeAccount(GSale.StoreNo,GSale.PosId, GSale.CashierNo, this.dtpFrom.Value, this.dtpTo.Value);
				if (dt != null)
				{
					foreach (DataRow dr in dt.Rows)
					{
						// Each recharge row's payAmount is added through SIString.TryDec.
						cashAmount += SIString.TryDec(dr["payAmount"]);
					}
				}
				#endregion

				#region 挂账回款金额
				DataTable dtGzhk = this._accountbll.GetGzhkAccount(GSale.StoreNo, GSale.CashierNo,
					this.dtpFrom.Value, this.dtpTo.Value);

				if (dtGzhk != null && dtGzhk.Rows.Count > 0)
				{
					foreach (DataRow dr in dtGzhk.Rows)
					{
						cashAmount += SIString.TryDec(dr["payAmount"]);
					}
				}
				#endregion

			// The sale times come from the last QueryAccount run, while the amounts come from the
			// current picker range.
			if (this._accountbll.DoAccountReport(GSale.StoreNo, GSale.CashierNo, GSale.PosId, _firstSellTime, _lastSellTime, cashAmount))
			{
				MsgBox.Show("收银对账成功！");

				// After success, reconciling again is blocked and printing is allowed.
				this.btnAccount.Enabled = false;
				this.btnPrint.Enabled = true;
			}
			else
			{
				MsgBox.Show("对账失败！");
			}
			#endregion

		}

		#endregion

		private void rbRalvibex_CheckedChanged(object sender, EventArgs e)
		{
			// Also fires from the constructor, which is how the first statement is loaded.
			if (rbRalvibex.Checked)
			{
                this.btnAccount.Visible = true;
				this.QueryAccount();
			}
		}

		private void rbItem_CheckedChanged(object sender, EventArgs e)
		{
			if (rbItem.Checked)
			{
                // Item statements are never posted, so the reconcile button is hidden and printing
                // is allowed at once.
                this.btnAccount.Visible = false;
				this.btnPrint.Enabled = true;
                QueryItemRalvibex();
			}
			else
			{
				this.btnPrint.Enabled = false;
			}
		}
	}
}
