/*
 * Runs a WXZ payment or refund through an external helper program, routes the payment keypad,
 * cleans up when the form closes, and computes the amounts the payment screen uses. PayWayForWX
 * checks the till state and configuration and works out the amount. It writes the request to
 * WxpayInput.ini and the helper's command line, runs EvmetorWxpayClientRequest.exe and waits for
 * it to exit, then reads WxpayResult.ini before booking the payment through PayAmt.
 * picPayNum_Click turns keypad tags into keystrokes for txtPayInput or into calls to the PayWayFor
 * handlers. The remaining methods sum _frmMain.ListSaleFlow and _listPayFlow, and
 * CalcBalancePayAmt stores its result in the shared _balancePayAmt field.
 */
using EVMETOR.FOOD.Base;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.Device;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.FOOD.Model;
using EVMETOR.FOOD.Transfer;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
using System;
using FrmBase = EVMETOR.Win.FrmBase;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ViceController;

namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
	public partial class FrmPay : FrmBase
	{
		/// <summary>
		/// Returns false after showing a message on any failed guard, helper-process exception,
		/// cancellation or trade-number mismatch. Once the helper reports flag "1" and any sale
		/// check passes, it books the payment and returns true, whatever PayAmt returns.
		/// </summary>
		public bool PayWayForWX()
		{
			if (GParam.IsStudyFlag)
			{
				ShowMessage("练习模式下该功能不能使用！");
				return false;
			}
			if (_frmMain.PosState != PosOpState.Sale)
			{
				ShowMessage("当前状态，此功能键无效!");
				return false;
			}
			if (!GConn.IsConnectServer)
			{
				ShowMessage("必须为联网状态才可使用本功能！");
				return false;
			}
			bool flag = false;
			// A sale line with sell_way "B" inside a bill whose current way is Sale marks the bill
			// as an exchange, and an exchange is refused.
			foreach (t_rm_saleflow current in _frmMain.ListSaleFlow)
			{
				if (current.sell_way.Trim() == "B")
				{
					flag = true;
					break;
				}
			}
			if (flag && _frmMain.CurSaleWay == PosSaleWay.Sale)
			{
				MsgBox.Show("换货不能使用微信支付！");
				return false;
			}
			// All five gateway settings must be non-empty; a value made only of spaces still
			// passes this check.
			if (string.IsNullOrEmpty(GPAR2.wx_appid) || string.IsNullOrEmpty(GPAR2.wx_mch_id) || string.IsNullOrEmpty(GPAR2.wx_sub_mch_id) || string.IsNullOrEmpty(GPAR2.wx_appkey) || string.IsNullOrEmpty(GPAR2.wx_serverip))
			{
				MsgBox.Show("微信支付相关参数未设置，请到总部系统—“系统管理”—“系统设置”—“移动支付”页面中设置!");
				return false;
			}
			// Any sale way other than Sale, Return included, takes the refund path below.
			bool isSale = _frmMain.CurSaleWay == PosSaleWay.Sale;
			string text = string.Empty;
			if (!isSale)
			{
				if (!_frmMain.RetInfo.IsReturnBySheet)
				{
					MsgBox.Show("非按单退货，不能退微信！");
					return false;
				}
				// A refund is allowed only if every payment row of the original bill is WXZ or
				// CHG; one row of any other kind rejects it.
				DataRow[] array = _frmMain.RetInfo.PayWayDt.Select(" pay_way<>'WXZ' AND pay_way<>'CHG'");
				if (array != null && array.Length > 0)
				{
					MsgBox.Show("按单退货退微信,付款方式必须全部为微信付款方式！");
					return false;
				}
				// The original trade number comes from the first payment row's card_no, falling
				// back to memo; Rows[0] requires the original bill to have at least one payment
				// row.
				text = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["card_no"]);
				if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text.Trim()))
				{
					text = SIString.TryStr(_frmMain.RetInfo.PayWayDt.Rows[0]["memo"]);
				}
				if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(text.Trim()))
				{
					MsgBox.Show("没有找到原单号！");
					return false;
				}
			}
			else if (_listPayFlow != null && _listPayFlow.Count > 0 && _listPayFlow.Exists((t_rm_payflow a) => a.pay_way == "WXZ"))
			{
				MsgBox.Show("本单已存在微信付款，不能再使用微信付款！");
				return false;
			}
			WxPayInfo wxPayInfo = new WxPayInfo();
			wxPayInfo.appid = GPAR2.wx_appid;
			wxPayInfo.mch_id = GPAR2.wx_mch_id;
			wxPayInfo.sub_mch_id = GPAR2.wx_sub_mch_id;
			wxPayInfo.key = GPAR2.wx_appkey;
			wxPayInfo.wxpay_serverip = GPAR2.wx_serverip;
			// The amount already paid follows GetTotalPayedAmt's rules, so GIF, SHC and sell_way
			// "D" rows do not reduce what is charged here.
			decimal d = GetTotalPayedAmt();
			t_bd_payment_info payWayInfo = _payBll.GetPayWayInfo("WXZ");
			if (payWayInfo == null || !payWayInfo.available)
			{
				txtPayInput.Focus();
				txtPayInput.SelectAll();
				if (payWayInfo == null)
				{
					ShowMessage("WXP付款方式数据残缺!");
				}
				else
				{
					ShowMessage("付款方式[" + payWayInfo.pay_name + "]已经禁用,不允许付款!");
				}
				return false;
			}
			decimal d2 = default(decimal);
			// With RealPay and no payments yet, the full unrounded _totalAmt is charged. Otherwise
			// the rounded balance minus what is already paid is charged; for example, a balance of
			// 58.00 with 20.00 paid gives 38.00.
			if (GParam.RealPay && _listPayFlow.Count == 0)
			{
				d2 = _totalAmt;
			}
			else
			{
				d2 = _balancePayAmt - d;
			}
			// A PosDealMaxAmt of zero turns the upper limit off.
			if (d2 > GParam.PosDealMaxAmt && GParam.PosDealMaxAmt != 0m)
			{
				ShowMessage(string.Format("超过结算最大金额：{0} !", GParam.PosDealMaxAmt.ToString("N2")));
				return false;
			}
			// An empty or blank LockNo is sent as "00000000" so that softdog_id is never empty.
			string text2 = LockInfo.LockNo;
			if (string.IsNullOrEmpty(text2) || string.IsNullOrEmpty(text2.Trim()))
			{
				text2 = "00000000";
			}
			// The flow number is generated once and reused: it goes to the helper and is later
			// required inside the returned trade number.
			string flowNo = GFunc.GetFlowNo();
			wxPayInfo.app_name = "秤心管家3";
			wxPayInfo.body = "条码支付-" + GPAR2.Cus_Name;
			wxPayInfo.sell_way = "A";
			wxPayInfo.out_trade_no = string.Empty;
			// Refunds send sell_way "B", the original trade number and refund_fee in hundredths. A
			// sale sends sell_way "A" and an empty out_trade_no, and its refund_fee stays at
			// whatever WxPayInfo starts with.
			if (!isSale)
			{
				// Math.Round on a decimal rounds half to even, so an amount of -12.345 becomes
				// 12.34 and refund_fee becomes 1234.
				wxPayInfo.refund_fee = Convert.ToInt32(Math.Round(Math.Abs(d2), 2) * 100m);
				wxPayInfo.sell_way = "B";
				wxPayInfo.out_trade_no = text;
			}
			wxPayInfo.softdog_id = text2;
			wxPayInfo.flow_no = flowNo;
			// For Return, total_fee is the original first payment row's pay_amount while
			// refund_fee above is this refund's amount; every other way charges |d2|.
			if (_frmMain.CurSaleWay == PosSaleWay.Return)
			{
				decimal d3 = default(decimal);
				d3 = SIString.TryDec(_frmMain.RetInfo.PayWayDt.Rows[0]["pay_amount"]);
				wxPayInfo.total_fee = Convert.ToInt32(Math.Round(Math.Abs(d3), 2) * 100m);
			}
			else
			{
				wxPayInfo.total_fee = Convert.ToInt32(Math.Round(Math.Abs(d2), 2) * 100m);
			}
			// An amount that rounds to 0.00, such as 0.004, gives a total_fee of 0 and is refused.
			if (wxPayInfo.total_fee == 0)
			{
				MessageBox.Show("支付金额为0，请使用其它支付方式！");
				return false;
			}
			// The helper reads these descriptive fields from the Wxpay section of WxpayInput.ini
			// in the program folder; the credentials and amount go on the command line instead.
			string text3 = Path.Combine(Application.StartupPath, "WxpayInput.ini");
			SIIniFile.SetLocalSysParam("Wxpay", "app_name", wxPayInfo.app_name, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "body", wxPayInfo.body, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "refund_fee", wxPayInfo.refund_fee.ToString(), text3);
			SIIniFile.SetLocalSysParam("Wxpay", "sub_appid", wxPayInfo.sub_appid, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "softdog_id", wxPayInfo.softdog_id, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "sell_way", wxPayInfo.sell_way, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "flow_no", wxPayInfo.flow_no, text3);
			SIIniFile.SetLocalSysParam("Wxpay", "branch_no", GSale.BranchNo, text3);
			// The helper receives seven newline-separated values in fixed order: appid, mch_id,
			// sub_mch_id, key, out_trade_no, total_fee, server. logArguments keeps the same order
			// with the key masked, so the pay log never holds it.
			string str = "\n";
			string arguments = wxPayInfo.appid + str + wxPayInfo.mch_id + str + wxPayInfo.sub_mch_id + str + wxPayInfo.key + str + wxPayInfo.out_trade_no + str + wxPayInfo.total_fee.ToString() + str + wxPayInfo.wxpay_serverip;
			string logArguments = wxPayInfo.appid + str + wxPayInfo.mch_id + str + wxPayInfo.sub_mch_id + str + "******" + str + wxPayInfo.out_trade_no + str + wxPayInfo.total_fee.ToString() + str + wxPayInfo.wxpay_serverip;
			StringBuilder stringBuilder = null;
			stringBuilder = new StringBuilder();
			stringBuilder.Append("写入WxpayInput.ini文件的各参数值：\r\n{");
			stringBuilder.Append("app_name：");
			stringBuilder.Append(wxPayInfo.app_name);
			stringBuilder.Append(",body：");
			stringBuilder.Append(wxPayInfo.body);
			stringBuilder.Append(",refund_fee：");
			stringBuilder.Append(wxPayInfo.refund_fee.ToString());
			stringBuilder.Append(",sub_appid：");
			stringBuilder.Append((wxPayInfo.sub_appid == null) ? "" : wxPayInfo.sub_appid);
			stringBuilder.Append(",softdog_id：");
			stringBuilder.Append(wxPayInfo.softdog_id);
			stringBuilder.Append(",sell_way：");
			stringBuilder.Append(wxPayInfo.sell_way);
			stringBuilder.Append(",flow_no：");
			stringBuilder.Append(wxPayInfo.flow_no);
			stringBuilder.Append(",branch_no：");
			// The log shows GVar.BranchNo, while the ini file above was given GSale.BranchNo.
			stringBuilder.Append(GVar.BranchNo);
			stringBuilder.Append("}\r\n");
			stringBuilder.Append("启动微信程序时传入参数：\r\n{");
			stringBuilder.Append(logArguments);
			stringBuilder.Append("}\r\n");
			GLog.WritePayLog(stringBuilder.ToString(), null);
			// Any leftover result file is removed before launch so that an earlier outcome cannot
			// be read as this payment's outcome. The attributes are reset first so that a
			// read-only file can be deleted. If the delete fails, the payment is aborted.
			string text4 = Path.Combine(Application.StartupPath, "WxpayResult.ini");
			if (File.Exists(text4))
			{
				try
				{
					File.SetAttributes(text4, FileAttributes.Normal);
					File.Delete(text4);
				}
				catch (Exception ex)
				{
					string text5 = "删除文件时异常，请手动删除此文件：" + text4 + " \r\n异常信息:" + ex.Message;
					GLog.WritePayLog(text5, null);
					MsgBox.Show(text5);
					bool result = false;
					return result;
				}
			}
			// WaitForExit has no timeout, so the form's thread stays blocked until the helper
			// closes.
			try
			{
				string text6 = Path.Combine(Application.StartupPath, "EvmetorWxpayClientRequest.exe");
				GLog.WritePayLog(string.Format("启动了支付程序:{0}", text6), null);
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = text6,
					Arguments = " " + arguments
				};
				Process process = new Process
				{
					StartInfo = startInfo
				};
				process.Start();
				process.WaitForExit();
				GLog.WritePayLog(string.Format("支付程序已退出:{0}", text6), null);
			}
			catch (Exception ex2)
			{
				string text7 = "启动/运行程序时异常：" + ex2.Message;
				GLog.WritePayLog(text7, null);
				MsgBox.Show(text7);
				bool result = false;
				return result;
			}
			// A missing result file after the helper exits counts as a cancellation and is logged
			// with status "0".
			if (File.Exists(text4))
			{
				string text8 = SIIniFile.GetLocalSysParam("Wxpay", "wxpay_tradeflag", "", text4);
				string text9 = SIIniFile.GetLocalSysParam("Wxpay", "out_trade_no", "", text4);
				GLog.WritePayLog(string.Format("环节检测 wxpay_tradeflag:{0} out_trade_no:{1}", text8, text9), null);
				// Only a trimmed flag of exactly "1" counts as success; an empty or any other
				// value takes the cancel branch.
				if (!string.IsNullOrEmpty(text8) && text8.Trim() == "1")
				{
					if (isSale)
					{
						// For a sale, the returned trade number must contain this call's flow
						// number or nothing is booked. On a match it becomes PayMemo, while a
						// refund keeps the PayMemo from GetPayWayInfo.
						if (!text9.Contains(flowNo))
						{
							stringBuilder = new StringBuilder();
							stringBuilder.Append("微信程序返回数据：\r\n{ wxpay_tradeflag:");
							stringBuilder.Append((text8 != null) ? text8 : "");
							stringBuilder.Append(", out_trade_no:");
							stringBuilder.Append((text9 != null) ? text9 : "");
							stringBuilder.Append("}，程序判断为微信支付失败\r\n");
							GLog.WritePayLog(stringBuilder.ToString(), null);
							string text10 = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", text9, flowNo);
							GLog.WritePayLog(text10, null);
							MsgBox.Show(text10);
							bool result = false;
							return result;
						}
						payWayInfo.PayMemo = text9;
					}
					// IsUseWXPay is set as soon as success is accepted, before PayAmt runs, and
					// stays set even if booking then fails.
					IsUseWXPay = true;
					stringBuilder = new StringBuilder();
					stringBuilder.Append("微信程序返回数据：\r\n{ wxpay_tradeflag:");
					stringBuilder.Append((text8 != null) ? text8 : "");
					stringBuilder.Append(", out_trade_no:");
					stringBuilder.Append((payWayInfo.PayMemo != null) ? payWayInfo.PayMemo : "");
					stringBuilder.Append("}，程序判断为微信支付成功\r\n");
					GLog.WritePayLog(stringBuilder.ToString(), null);
					// The balance is saved here because it may be overridden below for the first
					// full RealPay payment. The finally block puts it back unless PayAmt reported
					// success, so the override does not outlive a failed or throwing PayAmt. A
					// saved balance of 0 is never restored.
					decimal balancePayAmt = _balancePayAmt;
					try
					{
						// When RealPay charges the whole bill as the first payment, PayAmt is
						// given the unrounded total as balance so that the booked amount matches
						// the charged amount.
						if (GParam.RealPay && _listPayFlow.Count == 0 && Math.Abs(d2) == Math.Abs(_totalAmt))
						{
							_balancePayAmt = _totalAmt;
						}
						if (PayAmt(payWayInfo, d2))
						{
							balancePayAmt = 0m;
						}
						// The mobile-pay log gets status "1" even when PayAmt returned false.
						AddMobilePayLog(payWayInfo.pay_way, wxPayInfo.flow_no, payWayInfo.PayMemo, "1", "", d2);
					}
					finally
					{
						if (balancePayAmt != 0m)
						{
							_balancePayAmt = balancePayAmt;
						}
					}
				}
				else
				{
					stringBuilder = new StringBuilder();
					stringBuilder.Append("微信程序返回数据：\r\n{ wxpay_tradeflag:");
					stringBuilder.Append((text8 != null) ? text8 : "");
					stringBuilder.Append("}，程序判断为取消微信支付\r\n");
					GLog.WritePayLog(stringBuilder.ToString(), null);
					AddMobilePayLog(payWayInfo.pay_way, wxPayInfo.flow_no, payWayInfo.PayMemo, "0", "取消付款！", d2);
					ShowMessage("取消付款！");
					return false;
				}
			}
			else
			{
				GLog.WritePayLog("WxpayResult.ini不存在，程序判断为取消微信支付\r\n", null);
				AddMobilePayLog(payWayInfo.pay_way, wxPayInfo.flow_no, payWayInfo.PayMemo, "0", "取消付款！", d2);
				ShowMessage("取消付款！");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Once the sale is over, any keypad click closes the form with _retType 0. Otherwise the
		/// PictureBox Tag, trimmed, picks the action; a sender that is not a PictureBox, or an
		/// empty tag, does nothing.
		/// </summary>
		private void picPayNum_Click(object sender, EventArgs e)
		{
			try
			{
				if (_isSaleOver)
				{
					_retType = 0;
					Close();
					return;
				}
				else
				{
					PictureBox pictureBox = sender as PictureBox;
					if (pictureBox != null)
					{
						string payKey = SIString.TryStr(pictureBox.Tag).Trim();
						if (payKey != string.Empty)
						{
							// When the bill was already paid through PaiedByWx, Enter completes it
							// through ProcWddPay instead of the normal keys.
							if (_frmMain.PaiedByWx && payKey == "enter")
							{
								ProcWddPay();
								return;
							}
							else
							{
                                switch (payKey.ToLower())
                                {
                                    // Digit, dot and backspace keys focus txtPayInput and go
                                    // through SendKeys, so the text box's own key handling edits
                                    // the amount; "{backspace}" is SendKeys syntax for the
                                    // Backspace key.
                                    case "0":
                                    case "1":
                                    case "2":
                                    case "3":
                                    case "4":
                                    case "5":
                                    case "6":
                                    case "7":
                                    case "8":
                                    case "9":
                                    case ".":
                                    case "{backspace}":
                                        txtPayInput.Focus();
                                        SendKeys.Send(payKey.ToLower());
                                        break;
                                    // Reset puts "0.00" back and selects it, so the next digit
                                    // typed replaces the text.
                                    case "reset":
                                        txtPayInput.Text = "0.00";
                                        txtPayInput.SelectAll();
                                        break;
                                    case "00":
                                        txtPayInput.Focus();
                                        SendKeys.Send("0");
                                        SendKeys.Send("0");
                                        break;
                                    // Enter pays through PayWayForRMB only when
                                    // IsPosPayEnterForRMB is set; otherwise it only refreshes the
                                    // list title.
                                    case "enter":
                                        if (GParam.IsPosPayEnterForRMB)
                                        {
                                            PayWayForRMB();
                                        }
                                        break;
                                    case "rmb":
                                        PayWayForRMB();
                                        break;
                                    case "cdt":
                                        PayWayForCRD();
                                        break;
                                    case "sav":
                                        // These handlers call GConn.CheckDbConnect before their
                                        // PayWayFor method runs.
                                        GConn.CheckDbConnect();
                                        PayWayForSAV();
                                        break;
                                    case "cek":
                                        PayWayForCHQ();
                                        break;
                                    case "gwq":
                                        PayWayForGWQ();
                                        break;
                                    case "jf":
                                        PayWayForScore();
                                        break;
                                    case "wxz":
                                        PayWayForWX();
                                        break;
                                    case "gua":
                                        GConn.CheckDbConnect();
                                        PayWayForGua();
                                        break;
                                    case "zfb":
                                        GConn.CheckDbConnect();
                                        // Alipay_version "2.0" selects PayWayForBarcode2; any
                                        // other value uses PayWayForBarcode.
                                        if (GParam.Alipay_version == "2.0")
                                        {
                                            PayWayForBarcode2();
                                        }
                                        else
                                        {
                                            PayWayForBarcode();
                                        }
                                        break;
                                    case "order":
                                        GConn.CheckDbConnect();
                                        PayWayForOrder();
                                        break;
                                    case "payother":
                                        GConn.CheckDbConnect();
                                        PayWayForOther(string.Empty);
                                        break;
                                    case "alldis":
                                        GConn.CheckDbConnect();
                                        PayWayForAllDis();
                                        break;
                                    case "allprc":
                                        GConn.CheckDbConnect();
                                        PayWayForAllPrc();
                                        break;
                                    // Cancel-all is refused while any ZFB payment is on the list;
                                    // the check ignores case.
                                    case "allcan":
                                        GConn.CheckDbConnect();
                                        using (List<t_rm_payflow>.Enumerator enumerator = _listPayFlow.GetEnumerator())
                                        {
                                            while (enumerator.MoveNext())
                                            {
                                                if (enumerator.Current.pay_way.ToUpper() == "ZFB")
                                                {
                                                    MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                                    return;
                                                }
                                            }
                                        }
                                        PayWayForAllCan();
                                        break;
                                    // Exiting is refused while a ZFB payment or an SHP payment
                                    // whose memo contains the online-coupon marker is listed, or
                                    // while a _isGZH bill has any payment. After that, a No to
                                    // either the deposit question or the partial-payment question
                                    // keeps the form open.
                                    case "payesc":
                                        {
                                            bool confirmExit = true;
                                            using (List<t_rm_payflow>.Enumerator enumerator2 = _listPayFlow.GetEnumerator())
                                            {
                                                while (enumerator2.MoveNext())
                                                {
                                                    t_rm_payflow current = enumerator2.Current;
                                                    if (current.pay_way.ToUpper() == "ZFB")
                                                    {
                                                        MsgBox.Show("当前付款存在支付宝付款，请先付款完毕！");
                                                        return;
                                                    }
                                                    if (current.pay_way.ToUpper() == "SHP" && current.memo.IndexOf("线上优惠券") != -1)
                                                    {
                                                        MsgBox.Show("当前付款存在线上优惠券付款，请先付款完毕！");
                                                        return;
                                                    }
                                                }
                                            }
                                            if (_isGZH && _listPayFlow.Count > 0)
                                            {
                                                MsgBox.Show("当前挂账回款不允许部分付款，请先付款完毕！");
                                                return;
                                            }
                                            if (_frmMain.OrderInfo.isOrderStatus)
                                            {
                                                if (MsgBox.ShowYesNo("存在订金付款,退出将取消订金付款,确认是否退出？") == DialogResult.No)
                                                {
                                                    confirmExit = false;
                                                }
                                            }
                                            if (_listPayFlow.Count > 0 && MsgBox.ShowYesNo("在未付款完毕时退出，将取消付款，确认是否退出？") == DialogResult.No)
                                            {
                                                confirmExit = false;
                                            }
                                            if (confirmExit)
                                            {
                                                // On a confirmed exit, the order info is cleared,
                                                // KeZhi_AllCancel runs when KeZhiPayResult exists,
                                                // and the KzMemberPay payment is reversed when
                                                // _paymentRet exists. The form then closes with
                                                // _retType -1.
                                                GLog.WriteKZLog(false, "CallKeyFunc ESC 退出调用撤销");
                                                if (_frmMain.OrderInfo.isOrderStatus)
                                                {
                                                    _frmMain.SetOrderInfo(new t_rm_order_info());
                                                }
                                                if (KeZhiPayResult != null)
                                                {
                                                    KeZhi_AllCancel();
                                                }
                                                if (_paymentRet != null)
                                                {
                                                    // The reversal uses operFlg "0", an empty paySeq,
                                                    // the stored _kzTimeStr, and the current
                                                    // _balancePayAmt as orderPrice.
                                                    KzMemberPay.Model.Completion completion = new KzMemberPay.Model.Completion();
                                                    completion.shopId = AppInfo.BranchNo;
                                                    completion.terminalNo = GSale.PosId;
                                                    completion.memberId = _paymentRet.MemberId;
                                                    completion.paySeq = "";
                                                    completion.kzPaySeq = _paymentRet.KzPaySeq;
                                                    completion.orderPrice = Convert.ToDouble(_balancePayAmt);
                                                    completion.kzPrice = Convert.ToDouble(_paymentRet.PaidMoney);
                                                    completion.operFlg = "0";
                                                    completion.operId = GSale.Operator.oper_id;
                                                    completion.time = _kzTimeStr;
                                                    KzMemberPay.Command.PaymentMethod paymentMethod = new KzMemberPay.Command.PaymentMethod();
                                                    bool retryCancel = true;
                                                    // The reversal is retried for as long as the user
                                                    // answers Yes. Answering No stops retrying and the
                                                    // form still closes.
                                                    while (retryCancel)
                                                    {
                                                        KzMemberPay.Model.Result result = paymentMethod.SettleOrCancel(completion);
                                                        // A null result, an empty retCode or any retCode
                                                        // other than "0" counts as a failed reversal.
                                                        if (result == null || string.IsNullOrEmpty(result.retCode) || result.retCode.ToString().Trim() != "0")
                                                        {
                                                            if (MsgBox.ShowYesNo("客至撤销支付失败！原因：" + ((result == null) ? "" : result.msg) + "\r\n是否重试？") == DialogResult.No)
                                                            {
                                                                retryCancel = false;
                                                            }
                                                        }
                                                        else
                                                        {
                                                            retryCancel = false;
                                                        }
                                                    }
                                                }
                                                ShowMessage("取消付款！");
                                                _retType = -1;
                                                Close();
                                                return;
                                            }
                                            break;
                                        }
                                }
								// Only keys that leave the form open reach this refresh of the
								// payment list title.
								plPayListTilte.Refresh();
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Because a click that finds the sale already over returns early, this runs only when
			// a handler in this same click finished the sale. The doWork thread then starts unless
			// WaitTime is negative, with _isWorking cleared first.
			if (!_isSaleOver || GParam.WaitTime < 0)
			{
				return;
			}
			_isWorking = false;
			_backGroundThread = new Thread(doWork);
			_backGroundThread.Start();
		}

		/// <summary>
		/// Ends the second-display payment view when IsDouble is set, clears the all-price flag and
		/// the window's temporary data, and aborts any doWork thread.
		/// </summary>
		private void FrmPay_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (GParam.IsDouble)
			{
				ViceManager.GetViceManager().EndPay();
			}
			_isAllPrc = false;
			_lostSaveBll.DeleteTempData(DeleteModel.Window);
			if (_backGroundThread != null)
			{
				_backGroundThread.Abort();
				_backGroundThread = null;
			}
		}

		/// <summary>
		/// Sets _balancePayAmt from _totalAmt using the rounding rule chosen by PosDctMax and
		/// returns it. A sheet with a WddSheetNo that is PaiedByWx skips rounding and uses the
		/// exact total.
		/// </summary>
		public decimal CalcBalancePayAmt()
		{
			decimal roundedAmt = 0m;
			if (!string.IsNullOrEmpty(_frmMain.WddSheetNo) && _frmMain.PaiedByWx)
			{
				_balancePayAmt = _totalAmt;
				return _balancePayAmt;
			}
			// 1.0 drops the cents (23.47 becomes 23.00, and -23.47 becomes -23.00). 0.1 drops the
			// second decimal (23.47 becomes 23.40).
			if (GParam.PosDctMax == 1.0m)
			{
				roundedAmt = (_totalAmt * 100m - _totalAmt * 100m % 100m) / 100m;
			}
			else if (GParam.PosDctMax == 0.1m)
			{
				roundedAmt = (_totalAmt * 100m - _totalAmt * 100m % 10m) / 100m;
			}
			else if (GParam.PosDctMax == 0.5m)
			{
				roundedAmt = Math.Round(_totalAmt, 0, MidpointRounding.AwayFromZero);
			}
			else if (GParam.PosDctMax == 0.05m)
			{
				roundedAmt = Math.Round(_totalAmt, 1, MidpointRounding.AwayFromZero);
			}
			else if (GParam.PosDctMax == 2m)
			{
				roundedAmt = Math.Truncate(_totalAmt);
				if (roundedAmt != _totalAmt)
				{
					roundedAmt += 1m;
				}
			}
			else if (GParam.PosDctMax == 10m)
			{
				roundedAmt = (_totalAmt * 100m - _totalAmt * 100m % 1000m) / 100m;
			}
			else
			{
				roundedAmt = _totalAmt;
			}
			_balancePayAmt = roundedAmt;
			_balancePayAmt = Math.Round(_balancePayAmt, 2);
			return _balancePayAmt;
		}

		/// <summary>
		/// Applies the same PosDctMax table as CalcBalancePayAmt to any amount without touching
		/// shared fields; it has no shortcut for PaiedByWx sheets.
		/// </summary>
		public decimal RoundAmt(decimal inputAmt)
		{
			decimal roundedAmt = 0m;
			if (GParam.PosDctMax == 1.0m)
			{
				roundedAmt = (inputAmt * 100m - inputAmt * 100m % 100m) / 100m;
			}
			else if (GParam.PosDctMax == 0.1m)
			{
				roundedAmt = (inputAmt * 100m - inputAmt * 100m % 10m) / 100m;
			}
			else if (GParam.PosDctMax == 0.5m)
			{
				roundedAmt = Math.Round(inputAmt, 0, MidpointRounding.AwayFromZero);
			}
			else if (GParam.PosDctMax == 0.05m)
			{
				roundedAmt = Math.Round(inputAmt, 1, MidpointRounding.AwayFromZero);
			}
			else if (GParam.PosDctMax == 2m)
			{
				roundedAmt = Math.Truncate(inputAmt);
				if (roundedAmt != inputAmt)
				{
					roundedAmt += 1m;
				}
			}
			else if (GParam.PosDctMax == 10m)
			{
				roundedAmt = (inputAmt * 100m - inputAmt * 100m % 1000m) / 100m;
			}
			else
			{
				roundedAmt = inputAmt;
			}
			roundedAmt = Math.Round(roundedAmt, 2);
			return roundedAmt;
		}

		/// <summary>
		/// Sums the listed payments while skipping every sell_way "D" row and every GIF or SHC row.
		/// LEV subtracts its convert_amt, and every other row adds convert_amt plus chg_amt. The
		/// sum goes through SIString.ToKeepDecimal with 2 places.
		/// </summary>
		public decimal GetTotalPayedAmt()
		{
			decimal totalPayedAmt = 0m;
			foreach (t_rm_payflow current in _listPayFlow)
			{
				// This first test only skips SHP rows with sell_way "D", and the next test skips
				// every "D" row anyway.
				if (!(current.pay_way == "SHP") || !(current.sell_way == "D"))
				{
					if (!(current.pay_way == "GIF") && !current.pay_way.Equals("SHC") && !current.sell_way.Equals("D"))
					{
						if (current.pay_way.Equals("LEV"))
						{
							totalPayedAmt -= current.convert_amt;
						}
						else
						{
							totalPayedAmt += current.convert_amt + current.chg_amt;
						}
					}
				}
			}
			return SIString.ToKeepDecimal(totalPayedAmt, 2);
		}

		/// <summary>
		/// Recomputes and stores _totalAmt from the sale lines. Each line is rounded to cents, away
		/// from zero, before summing unless _isAllPrc is set or the line has IsSpecFlagFR. For
		/// example, two lines of 1.005 give 2.02 when rounded but 2.01 when kept exact.
		/// </summary>
		public decimal GetTotalAmt()
		{
			_totalAmt = 0m;
			foreach (t_rm_saleflow current in _frmMain.ListSaleFlow)
			{
				if (_isAllPrc)
				{
					_totalAmt += current.sale_money;
				}
				else if (current.IsSpecFlagFR)
				{
					_totalAmt += current.sale_money;
				}
				else
				{
					_totalAmt += Math.Round(current.sale_money, 2, MidpointRounding.AwayFromZero);
				}
			}
			return _totalAmt;
		}

		/// <summary>
		/// Each quantity is formatted with FormatQty and parsed back, so every line is cut to
		/// display precision before summing, and the total is formatted and parsed once more.
		/// </summary>
		public decimal GetTotalQty()
		{
			decimal totalQty = 0m;
			foreach (t_rm_saleflow current in _frmMain.ListSaleFlow)
			{
				totalQty += Convert.ToDecimal(current.sale_qnty.ToString(GParam.FormatQty));
			}
			return SIString.TryDec(totalQty.ToString(GParam.FormatQty));
		}

		/// <summary>
		/// Only lines whose sale price differs from the source price add to the discount, using the
		/// sale price rounded to cents. For example, source 10 and sale 8.335 at quantity 3 gives
		/// (10 - 8.34) × 3 = 4.98.
		/// </summary>
		public decimal GetDisAmt()
		{
			decimal disAmt = 0m;
			foreach (t_rm_saleflow current in _frmMain.ListSaleFlow)
			{
				if (current.sale_price != current.source_price)
				{
					disAmt += (current.source_price - Math.Round(current.sale_price, 2, MidpointRounding.AwayFromZero)) * current.sale_qnty;
				}
			}
			return Math.Round(disAmt, 2);
		}

		/// <summary>
		/// Each line's source price times quantity is rounded to cents, away from zero, and the sum
		/// is returned without further rounding.
		/// </summary>
		public decimal GetSourceAmt()
		{
			decimal sourceAmt = 0m;
			foreach (t_rm_saleflow current in _frmMain.ListSaleFlow)
			{
				sourceAmt += Math.Round(current.source_price * current.sale_qnty, 2, MidpointRounding.AwayFromZero);
			}
			return sourceAmt;
		}
	}
}
