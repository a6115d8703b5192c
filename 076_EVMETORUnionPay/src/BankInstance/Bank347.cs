/*
 * Runs card and QR transactions through a native BankTrans function taken from one of two DLLs at
 * fixed paths, preferring the first when its file exists. CallMeth fills an MIS_POS_STR with
 * fixed-width fields, joins them with '|' into a request line, and reads a '|'-separated reply
 * whose field 0 is the response code, "00" meaning success. For a non-card wallet whose reply is
 * not "00", the operator is asked for a code to query with until the query succeeds or is
 * cancelled. A successful sale or refund writes wallet/reference/trace/terminal/amount, plus the
 * card number when present, into Memo, which a later refund splits to choose between void and
 * refund.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay.BankInstance
{
	public class Bank347 : BankBase
	{
		/// <summary>
		/// Both imports bind the same entry point name from different DLL files. CallMeth calls
		/// BankTrans1 when dllFlag is "1" and BankTrans otherwise.
		/// </summary>
		[DllImport("c:\\gmc\\YyIcbcMis.dll", EntryPoint = "BankTrans")]
		private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

		[DllImport("c:\\gmc\\YyGsnxMis.dll", EntryPoint = "BankTrans")]
		private static extern uint BankTrans1(string ls_str_in, StringBuilder ls_str_out);

		public Bank347()
		{
			base.BankCode = "347";
			base.BankName = "工行浦发Ver1.0.4";
			base.NeedRefNo = false;
		}

		public override BankParm Request(BankParm input)
		{
			switch (input.TransType)
			{
			case TransType.Pay: return CallMeth(input, "C");
			case TransType.Cancel: return CallMeth(input, "D");
			case TransType.Return: return CallMeth(input, "R");
			case TransType.Query: return CallMeth(input, "I");
			case TransType.SignIn: return CallMeth(input, "A");
			case TransType.PrintLast:
			case TransType.PrintTheTrans: return CallMeth(input, "P");
			case TransType.Settle: return CallMeth(input, "0");
			default: return new BankParm
				{
					MessageText = "没有此接口"
				};
			}
		}

		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm bankParm = default(BankParm);
			MIS_POS_STR misPosStr = default(MIS_POS_STR);
			bankParm.Response = 0;
			string amountStr = string.Empty;
			// PosID and OperID are right-padded to 8 characters. More than 8 characters after
			// trimming gives Space a negative count, which throws.
			string posId = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
			string operId = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
			misPosStr.posid = posId;
			misPosStr.operid = operId;
			string dllFlag = "";
			string icbcDllPath = "c:\\gmc\\YyIcbcMis.dll";
			string gsnxDllPath = "c:\\gmc\\YyGsnxMis.dll";
			// The first DLL wins when both files exist, and with neither the call stops before any
			// request. The flag also picks the print file name below.
			if (File.Exists(icbcDllPath))
			{
				dllFlag = "0";
			}
			else
			{
				if (!File.Exists(gsnxDllPath))
				{
					bankParm.MessageText = "请检查C盘gmc文件夹是否存在银行DLL动态库文件！";
					return bankParm;
				}
				dllFlag = "1";
			}
			string printFile = "c:\\gmc\\P_TackSingle.txt";
			if (dllFlag == "1")
			{
				printFile = "c:\\gmc\\P_TackSingleScan.txt";
			}
			string response = Util.Space(1024);
			StringBuilder outBuffer = new StringBuilder(Space(1024));
			// Fields not set by a branch stay as runs of spaces of their width, so the request
			// keeps the same shape for every transaction type.
			misPosStr.amount = Space(12);
			misPosStr.old_date = Space(8);
			misPosStr.old_reference = Space(12);
			misPosStr.old_trace = Space(6);
			string walletType = "银联卡";
			switch (ls_transType)
			{
			case "C":
				bankParm.TransType = TransType.Pay;
				// The amount goes in cents, zero-padded to 12 digits, so 12.34 gives
				// "000000001234". Convert.ToInt32 rounds half to even, so 12.345 gives 1234.
				amountStr = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');
				misPosStr.amount = amountStr;
				// An empty PayCode is a card sale with trans "00". A recognised scanned code is
				// padded to 100 characters and sent with "07", and an unrecognised one stops the
				// sale.
				if (string.IsNullOrEmpty(input.PayCode))
				{
					walletType = "银联卡";
					misPosStr.trans = "00";
				}
				else
				{
					walletType = Util.confirmPayType(input.PayCode);
					if (!string.IsNullOrEmpty(walletType) && !(walletType == ""))
					{
						misPosStr.qrTradeNo = input.PayCode.Trim() + Space(100 - input.PayCode.Trim().Length);
						misPosStr.trans = "07";
						break;
					}
					bankParm.MessageText = "只支持微信支付宝银联二维码！";
					return bankParm;
				}
				break;
			case "D":
			case "R":
			{
				bankParm.TransType = TransType.Cancel;
				DateTime today = DateTime.Now.Date;
				DateTime operDate = input.OperDate.Date;
				string oldDate = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
				// days is the whole-day gap between the original operation date and today, so a
				// same-day sale gives 0.
				int days = (today - operDate).Days;
				amountStr = Convert.ToInt32(input.Amount * 100m).ToString().PadLeft(12, '0');
				string[] memoArr = input.Memo.Split('/');
				walletType = memoArr[0];
				// The memo must have at least four '/' fields. The original amount is field 4 when
				// there are more than four fields, and field 3 otherwise.
				string orgAmount = memoArr.Length > 4 ? memoArr[4].ToString() : memoArr[3].ToString();
				misPosStr.amount = amountStr;
				if (walletType == "银联卡")
				{
					// A card transaction is voided with trans "01" only on the same day and for
					// the full original amount, for example a same-day refund of 12.34 against a
					// 12.34 sale. Any other case becomes a refund with trans "02" carrying the
					// original date as yyyyMMdd.
					if (days >= 0 && days < 1 && input.Amount == Convert.ToDecimal(orgAmount))
					{
						GLog.WriteLog("调用银行撤销接口");
						bankParm.TransType = TransType.Cancel;
						misPosStr.trans = "01";
						misPosStr.old_trace = memoArr[1].ToString();
						misPosStr.old_reference = memoArr[2].ToString();
					}
					else
					{
						GLog.WriteLog("调用银行退货接口");
						bankParm.TransType = TransType.Return;
						misPosStr.amount = amountStr;
						misPosStr.trans = "02";
						misPosStr.old_reference = memoArr[2].ToString();
						misPosStr.terNo = memoArr[3].ToString();
						misPosStr.old_date = oldDate;
					}
					break;
				}
				GLog.WriteLog("调用扫码退货接口");
				// A non-card refund needs the operator to enter the original QR trade number. An
				// empty entry shows a message box and returns Response 0.
				FrmBankchooseretinput092 frmBankchooseretinput = new FrmBankchooseretinput092();
				frmBankchooseretinput.ShowDialog();
				string retinfo = frmBankchooseretinput.retinfo;
				if (string.IsNullOrEmpty(retinfo))
				{
					MessageBox.Show("二维码信息为空,不能退货！");
					return bankParm;
				}
				bankParm.TransType = TransType.Return;
				misPosStr.amount = amountStr;
				misPosStr.trans = "08";
				misPosStr.qrTradeNo = retinfo.PadRight(100, ' ');
				break;
			}
			case "I":
				bankParm.TransType = TransType.Query;
				misPosStr.trans = "03";
				break;
			case "0":
				bankParm.TransType = TransType.Settle;
				misPosStr.trans = "06";
				break;
			case "P":
				bankParm.TransType = TransType.PrintLast;
				misPosStr.trans = "05";
				// input.ReferenceNo must be non-null. A non-empty value requests a reprint of that
				// transaction, with old_trace built from it by Util.fun and old_reference taken
				// from the operator's entry. Otherwise zero fields are sent under the PrintLast
				// type.
				if (!string.IsNullOrEmpty(input.ReferenceNo.Trim()))
				{
					FrmBankchooseinput347 frmBankchooseinput = new FrmBankchooseinput347();
					frmBankchooseinput.ShowDialog();
					string printRef = frmBankchooseinput.retinfo;
					bankParm.TransType = TransType.PrintTheTrans;
					misPosStr.old_trace = Util.fun(input.ReferenceNo.Trim(), 6, '0', true);
					misPosStr.old_reference = printRef;
				}
				else
				{
					misPosStr.old_trace = "000000";
					misPosStr.old_reference = "00000000";
				}
				break;
			case "A":
				bankParm.TransType = TransType.SignIn;
				misPosStr.trans = "04";
				break;
			default:
				bankParm.MessageText = "没有此交易类型";
				return bankParm;
			}
			// Fields are joined in MIS_POS_STR declaration order, each followed by '|'. preAuthNo
			// is never assigned and terNo is set only for card refunds, so a null field adds
			// nothing between its separators.
			string request = misPosStr.posid + "|" + misPosStr.operid + "|" + misPosStr.trans + "|" + misPosStr.amount + "|" + misPosStr.old_date + "|" + misPosStr.old_reference + "|" + misPosStr.old_trace + "|" + misPosStr.preAuthNo + "|" + misPosStr.terNo + "|" + misPosStr.qrTradeNo + "|";
			try
			{
				// The print file is deleted before the call, so a file found there afterwards
				// cannot be left from an earlier transaction.
				if (File.Exists(printFile))
				{
					File.Delete(printFile);
				}
				GLog.WriteLog("347请求：" + request.ToString());
				if (dllFlag == "1")
				{
					BankTrans1(request, outBuffer);
				}
				else
				{
					BankTrans(request, outBuffer);
				}
				GLog.WriteLog("347返回：" + outBuffer.ToString());
			}
			catch (Exception ex)
			{
				// A native call that throws ends the transaction with Response 0 and the exception
				// text, and no query loop runs.
				bankParm.MessageText = "银联接口异常" + ex.Message;
				GLog.WriteLog("银联接口异常:" + ex.Message);
				return bankParm;
			}
			response = outBuffer.ToString();
			string[] respArr = response.Split('|');
			bool needQuery = false;
			string respCode = "";
			// A blank reply, or a code other than "00", marks the result as unknown. Field 7, when
			// present, carries the reply's message text.
			if (response.Trim().Length < 1)
			{
				needQuery = true;
			}
			else
			{
				respCode = respArr[0].Trim();
				if (respCode != "00")
				{
					needQuery = true;
					if (respArr.Length > 7)
					{
						MessageBox.Show("银联接口返回:" + respArr[0].Trim() + respArr[7].Trim());
					}
				}
			}
			// Only non-card wallets are retried; a failed card reply goes straight to the failure
			// message. Each round waits 500 ms, asks the operator for a code, and sends it with
			// trans "09" using the other fields of the original request. "ESC" or an empty entry
			// ends with Response 0.
			if (walletType != "银联卡")
			{
				while (needQuery)
				{
					Thread.Sleep(500);
					FrmBankSelectquery107 frmBankSelectquery = new FrmBankSelectquery107();
					frmBankSelectquery.ShowDialog();
					string bankNo = frmBankSelectquery.bankNo;
					if (bankNo == "ESC" || string.IsNullOrEmpty(bankNo))
					{
						bankParm.MessageText = "银行卡类取消交易";
						GLog.WriteLog(bankParm.MessageText);
						MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
						return bankParm;
					}
					misPosStr.trans = "09";
					misPosStr.qrTradeNo = bankNo.PadRight(100, ' ');
					request = misPosStr.posid + "|" + misPosStr.operid + "|" + misPosStr.trans + "|" + misPosStr.amount + "|" + misPosStr.old_date + "|" + misPosStr.old_reference + "|" + misPosStr.old_trace + "|" + misPosStr.preAuthNo + "|" + misPosStr.terNo + "|" + misPosStr.qrTradeNo + "|";
					string queryInit = Util.Space(1024);
					// Each query gets a fresh buffer of 1024 spaces.
					StringBuilder queryBuffer = new StringBuilder();
					queryBuffer.Append(queryInit);
					GLog.WriteLog("请求查询：" + request.ToString());
					if (dllFlag == "1")
					{
						BankTrans1(request, queryBuffer);
					}
					else
					{
						BankTrans(request, queryBuffer);
					}
					response = queryBuffer.ToString();
					GLog.WriteLog("查询结果：" + response.ToString());
					if (response.Length < 1)
					{
						needQuery = true;
						continue;
					}
					string[] queryArr = response.Split('|');
					respCode = queryArr[0].Trim();
					if (respCode != "00")
					{
						needQuery = true;
					}
					else
					{
						needQuery = false;
						if (queryArr.Length > 7)
						{
							MessageBox.Show("银联接口查询返回:" + queryArr[0].Trim() + queryArr[7].Trim());
						}
					}
				}
			}
			// The reply is split again because the loop may have replaced it with a query reply.
			respArr = response.Split('|');
			respCode = respArr[0].Trim();
			string respMsg = "";
			if (respArr.Length > 7)
			{
				respMsg = respArr[7].Trim();
			}
			if (respCode == "00")
			{
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					// The card number is field 2. A blank or all-F value becomes nineteen 9s, and
					// a value of 20 or more characters is cut to 20.
					string cardNo = respArr[2].Trim();
					if (cardNo.Length == 0 || cardNo == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
					{
						cardNo = "9999999999999999999";
					}
					if (cardNo.Length >= 20)
					{
						cardNo = cardNo.Substring(0, 20).Trim();
					}
					string refNo = respArr[5].Trim();
					string traceNo = respArr[4].Trim();
					string terNo = "";
					// The terminal number, field 10, is kept only for card transactions, so QR
					// memos carry an empty fourth field.
					if (walletType == "银联卡" && respArr.Length > 10)
					{
						terNo = respArr[10].Trim();
					}
					string amountText = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
					// Memo is wallet/reference/trace/terminal/amount, and the card number is
					// appended only when it is not the nine-filled value. For a QR sale this looks
					// like "<wallet>/R1/T1//<amount>", and the refund branch reads it by position.
					string memo = walletType + "/" + refNo + "/" + traceNo + "/" + terNo + "/" + amountText;
					if (cardNo != "9999999999999999999")
					{
						memo = memo + "/" + cardNo;
					}
					bankParm.Response = 1;
					bankParm.CardNo = cardNo;
					bankParm.Amount = input.Amount;
					// A blank reference falls back to the literal "123456".
					if (string.IsNullOrEmpty(refNo))
					{
						bankParm.ReferenceNo = "123456";
					}
					else
					{
						bankParm.ReferenceNo = refNo;
					}
					bankParm.PrintFile = printFile;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = memo;
					bankParm.MessageText = "";
				}
				else
				{
					// Query, settle, print and sign-in succeed with no card, amount or memo, only
					// the print file path.
					bankParm.Response = 1;
					bankParm.CardNo = "";
					bankParm.Amount = 0m;
					bankParm.ReferenceNo = "";
					bankParm.PrintFile = printFile;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = "";
					bankParm.MessageText = "";
				}
			}
			else
			{
				// The failure text joins the response code with field 7's message when present.
				bankParm.MessageText = "交易失败，响应码：" + respCode + respMsg;
			}
			return bankParm;
		}

		/// <summary>
		/// Returns count spaces; a negative count makes PadLeft throw.
		/// </summary>
		protected string Space(int count)
		{
			string result = string.Empty.PadLeft(count, ' ');
			return result;
		}

		/// <summary>
		/// Returns the last num characters, or the whole string when it is num characters or
		/// shorter.
		/// </summary>
		protected string GetLastStr(string str, int num)
		{
			int idxFrom = 0;
			if (str.Length > num)
			{
				idxFrom = str.Length - num;
				str = str.Substring(idxFrom, num);
			}
			return str;
		}

		/// <summary>
		/// Request fields, written in this order into the '|'-joined line. amount, old_date,
		/// old_reference and old_trace start as space runs of 12, 8, 12 and 6 characters, and
		/// qrTradeNo is padded to 100 when set.
		/// </summary>
		public struct MIS_POS_STR
		{
			public string posid;
			public string operid;
			public string trans;
			public string amount;
			public string old_date;
			public string old_reference;
			public string old_trace;
			public string preAuthNo;
			public string terNo;
			public string qrTradeNo;
		}
	}
}
