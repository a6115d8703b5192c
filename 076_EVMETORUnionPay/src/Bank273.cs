/*
 * Turns a POS BankParm request into one fixed-width text record, passes it to the native CardTrans
 * function in sldll.dll, and maps the reply into a new BankParm. Request picks a one-letter code
 * from the TransType, and CallMeth builds the record for that code; a sale first asks the cashier
 * for a payment method through FrmBankchoose273. A successful sale, void or refund stores reply
 * fields in Memo, and a later void or refund splits that Memo on '/' to rebuild its record. The
 * receipt file is deleted before each call, so finding it afterwards shows that this call produced
 * a receipt.
 */
using dotNetPOS;
using EVMETOR.UnionPay;
using System;
using System.IO;
using System.Text;

namespace EVMETOR.UnionPay
{
	internal class Bank273 : BankBase
	{
		/// <summary>
		/// CallMeth ignores the int result and judges success only from the first six bytes written
		/// into the StringBuilder.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("C:\\RPC\\sldll.dll")]
		private static extern int CardTrans(string str_input, StringBuilder str_output);
		public Bank273()
		{
			this.BankCode = "273";
			this.BankName = "新利RUNPOS-MISPOS(Ver2.5.1)";
			this.NeedRefNo = false;
		}
		/// <summary>
		/// Maps each supported TransType to the single-letter code CallMeth switches on. PrintLast
		/// and PrintTheTrans share "P". Any other type returns a BankParm that carries only an
		/// error message, and the device is not called.
		/// </summary>
		public override BankParm Request(BankParm input)
		{
			switch (input.TransType)
			{
			case TransType.Cancel:
				return this.CallMeth(input, "D");
			case TransType.Return:
				return this.CallMeth(input, "R");
			case TransType.Query:
				return this.CallMeth(input, "I");
			case TransType.SignIn:
				return this.CallMeth(input, "A");
			case TransType.PrintLast:
			case TransType.PrintTheTrans:
				return this.CallMeth(input, "P");
			case TransType.Settle:
				return this.CallMeth(input, "0");
			case TransType.Pay:
				return this.CallMeth(input, "C");
			case TransType.lookup:
				return this.CallMeth(input, "F");
			default:
				return new BankParm
				{
					MessageText = "没有此接口"
				};
			}
		}
		/// <summary>
		/// Every record starts with a two-character code followed by fixed-width fields, so each
		/// piece must keep its exact width. Each early return leaves Response at 0 with MessageText
		/// giving the reason; only a "000000" reply sets Response to 1.
		/// </summary>
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm bankParm = new BankParm();
			bankParm.Response = 0;
			string receiptFile = "C:\\RPC\\bank\\Receipt.txt";
			// The amount is sent in cents: 12.34 becomes 1234, which Util.fun receives with width
			// 12 and fill '0'. Convert.ToInt32 rounds any fraction of a cent and throws for
			// amounts beyond int range.
			int amountCents = System.Convert.ToInt32(input.Amount * 100m);
			string amountField = Util.fun(amountCents.ToString(), 12, '0', true);
			// PosID and OperID are trimmed and given 10-character fields each, so they sit at the
			// same offset in every record.
			string posIdField = Util.fun(input.PosID.Trim(), 10, ' ', false);
			string operIdField = Util.fun(input.OperID.Trim(), 10, ' ', false);
			string request = "";
			string payType = "";
			string str5 = string.Empty;
			switch (ls_transType)
			{
			case "C":
				{
					bankParm.TransType = TransType.Pay;
					// The dialog's bankNo names the chosen method. An empty value means the
					// cashier closed the dialog without choosing, and the sale stops before any
					// device call.
					using (FrmBankchoose273 frmBankchoose = new FrmBankchoose273())
					{
					frmBankchoose.ShowDialog();
					payType = frmBankchoose.bankNo;
					if (string.IsNullOrEmpty(payType))
					{
						bankParm.MessageText = "收银员取消交易!";
						return bankParm;
					}
					// Each method has its own layout. When the inputs fit, the tail after the
					// 76-wide field is always 256 characters: 37 for Prefer or spaces, plus 219
					// for QrCode or spaces. PadRight never shortens a string, so a longer Prefer
					// or QrCode widens the record and shifts everything after it.
					switch (payType)
					{
					case "银行卡":
						request = "01" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
						break;
					case "立减银行卡":
						request = "01" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + frmBankchoose.Prefer.PadRight(37, ' ') + this.Space(219);
						break;
					case "分期付款":
						// The instalment layout fits Prefer into a 6-wide slot inside the
						// 29-character block (15 + 6 + 8 = 29), so "H" stays at the same offset as
						// in the other layouts.
						request = "19" + amountField + this.Space(6) + posIdField + operIdField + this.Space(15) + frmBankchoose.Prefer.PadRight(6, ' ') + this.Space(8) + "H" + str5.PadRight(76, ' ') + this.Space(256);
						break;
					case "聚合支付":
						request = "72" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(37) + frmBankchoose.QrCode.PadRight(219, ' ');
						break;
					case "立减聚合支付":
						request = "72" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + frmBankchoose.Prefer.PadRight(37, ' ') + frmBankchoose.QrCode.PadRight(219, ' ');
						break;
					case "立减银行卡挥卡":
						request = "66" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + frmBankchoose.Prefer.PadRight(37, ' ') + frmBankchoose.QrCode.PadRight(219, ' ');
						break;
					default:
						bankParm.MessageText = "未知交易方式!";
						return bankParm;
					}
					}
					break;
				}
			case "D":
			case "R":
				{
					// Memos of four characters or fewer are rejected. Longer ones are split on
					// '/', and memoParts[0] names the method of the original sale.
					if (input.Memo.Length <= 4)
					{
						bankParm.MessageText = "退货信息异常";
						return bankParm;
					}
					string[] memoParts = input.Memo.Split(new char[]
					{
						'/'
					});
					payType = memoParts[0];
					if (payType == "银行卡" || payType == "立减银行卡" || payType == "分期付款" || payType == "立减银行卡挥卡")
					{
						// Only calendar dates are compared. A sale from earlier today gives days =
						// 0 and is voided ("02"/"25"). A sale from yesterday gives 1 and older
						// sales give more; these are sent as refunds ("09"/"29") with the sale
						// date as yyyyMMdd. A future OperDate gives a negative count and also
						// takes the refund path.
						DateTime today = DateTime.Now.Date;
						DateTime operDate = input.OperDate.Date;
						TimeSpan timeSpan = today - operDate;
						int days = timeSpan.Days;
						if (days >= 0 && days < 1)
						{
							bankParm.TransType = TransType.Cancel;
							if (payType == "分期付款")
							{
								// memoParts[1] is put in unpadded, so it must already be exactly 6
								// characters or every later field moves.
								request = "25" + amountField + memoParts[1] + posIdField + operIdField + this.Space(15) + Util.fun(memoParts[3], 6, ' ', false) + this.Space(8) + "H" + str5.PadRight(76, ' ') + this.Space(256);
							}
							else
							{
								// The void carries memoParts[1], the reference saved from the sale
								// reply, in the slot right after the amount.
								request = "02" + amountField + memoParts[1] + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
							}
						}
						else
						{
							bankParm.TransType = TransType.Return;
							if (payType == "分期付款")
							{
								// The refund sends memoParts[2] in a 15-wide field and
								// memoParts[3] in a 6-wide field where the void sends spaces,
								// followed by the sale date.
								request = "29" + amountField + this.Space(6) + posIdField + operIdField + Util.fun(memoParts[2], 15, ' ', false) + Util.fun(memoParts[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + str5.PadRight(76, ' ') + this.Space(256);
							}
							else
							{
								request = "09" + amountField + Util.fun(memoParts[1], 6, ' ', false) + posIdField + operIdField + Util.fun(memoParts[2], 15, ' ', false) + this.Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + str5.PadRight(76, ' ') + this.Space(256);
							}
						}
					}
					else if (payType == "聚合支付")
					{
						// Both QR methods send the same refund record, whatever the sale date. The
						// record carries memoParts[1], the ID saved from the sale reply, in the
						// 219-wide tail field.
						bankParm.TransType = TransType.Return;
						request = "73" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(37) + Util.fun(memoParts[1], 219, ' ', false);
					}
					else if (payType == "立减聚合支付")
					{
						bankParm.TransType = TransType.Return;
						request = "73" + amountField + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(37) + Util.fun(memoParts[1], 219, ' ', false);
					}
					else
					{
						bankParm.MessageText = string.Format("[{0}]不支持退货！", payType);
						return bankParm;
					}
					break;
				}
			case "I":
				bankParm.TransType = TransType.Query;
				// Query and settlement send no amount: the 12-character amount field and the
				// 6-character field are filled with spaces.
				request = "03" + this.Space(12) + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
				break;
			case "0":
				bankParm.TransType = TransType.Settle;
				request = "14" + this.Space(12) + this.Space(6) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
				break;
			case "P":
				bankParm.TransType = TransType.PrintTheTrans;
				// An empty ReferenceNo is replaced by "000000" on the caller's input object, and
				// the type becomes PrintLast. A non-empty ReferenceNo is sent in the 6-character
				// field with fill '0'.
				if (input.ReferenceNo.Length == 0)
				{
					input.ReferenceNo = "000000";
					bankParm.TransType = TransType.PrintLast;
				}
				request = "12" + this.Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
				break;
			case "F":
				// The lookup record has no POS or operator fields. Its 67 spaces cover the 12 + 6
				// + 10 + 10 + 29 characters that other records use before "H". A non-empty
				// ReferenceNo goes into the 219-wide tail.
				if (input.ReferenceNo.Length == 0)
				{
					bankParm.TransType = TransType.lookup;
					request = "74" + this.Space(67) + "H" + str5.PadRight(76, ' ') + this.Space(256);
				}
				else
				{
					request = "74" + this.Space(67) + "H" + str5.PadRight(76, ' ') + this.Space(37) + input.ReferenceNo.PadRight(219, ' ');
				}
				break;
			case "A":
				// Sign-in covers the amount field and the 6-character field with one run of 18
				// spaces (12 + 6).
				request = "35" + this.Space(18) + posIdField + operIdField + this.Space(29) + "H" + str5.PadRight(76, ' ') + this.Space(256);
				break;
			default:
				bankParm.MessageText = "没有此交易类型";
				return bankParm;
			}
			// The reply buffer is created from Util.Space(1024), and the native function writes
			// into it.
			StringBuilder str_output = new StringBuilder(Util.Space(1024));
			try
			{
				// The old receipt is deleted first so that the receipt check after the call can
				// only see a file written by this transaction.
				if (File.Exists(receiptFile))
				{
					File.Delete(receiptFile);
				}
				GLog.WriteLog("传入参数：" + request);
				Bank273.CardTrans(request, str_output);
				GLog.WriteLog("传出参数：" + str_output.ToString());
			}
			catch (Exception ex)
			{
				// Any exception from the delete or the native call is logged and returned as a
				// failure with Response 0.
				GLog.WriteLog("银联接口异常：" + ex.Message);
				bankParm.MessageText = "银联接口异常：" + ex.Message;
				return bankParm;
			}
			// The reply is turned into GB2312 bytes so that the fixed offsets below count bytes,
			// not characters. A two-byte character early in the reply would otherwise shift every
			// later field.
			Encoding encoding = Encoding.GetEncoding("GB2312");
			byte[] bytes = encoding.GetBytes(str_output.ToString());
			string respCode = encoding.GetString(bytes, 0, 6).Trim();
			// For a sale, void, refund or settlement, a success code with no receipt file is still
			// returned as a failure, and Response stays 0.
			if (!File.Exists("C:\\RPC\\bank\\Receipt.txt") && (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "0") && respCode == "000000")
			{
				GLog.WriteLog("生成打印文件异常.");
				bankParm.MessageText = "生成打印文件异常.接口返回结果成功";
				return bankParm;
			}
			if (respCode == "000000")
			{
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					// The card number is bytes 64-82 of the reply. A blank value is replaced by
					// nineteen 9s, so CardNo is never empty on success.
					string txt_cleared_card_id = encoding.GetString(bytes, 64, 19).Trim();
					if (txt_cleared_card_id.Trim() == "")
					{
						txt_cleared_card_id = "9999999999999999999";
					}
					string memo = "";
					// text12 (bytes 46-51) becomes memoParts[1], which a void sends as its
					// reference. text13 (bytes 89-100) becomes memoParts[2].
					string text12 = encoding.GetString(bytes, 46, 6).Trim();
					string text13 = encoding.GetString(bytes, 89, 12).Trim();
					// The Memo built here is what a later void or refund splits on "/". The
					// instalment entry adds a fourth part of 2 bytes that the refund reads as
					// memoParts[3].
					if (payType == "分期付款")
					{
						memo = string.Concat(new string[]
						{
							payType,
							"/",
							text12,
							"/",
							text13,
							"/",
							encoding.GetString(bytes, 159, 2)
						});
					}
					else if (payType == "聚合支付")
					{
						// For both QR methods, the 30 bytes at offset 273 become memoParts[1],
						// which a refund pads into its 219-wide field.
						str5 = encoding.GetString(bytes, 273, 30).Trim();
						memo = payType + "/" + str5.Trim();
					}
					else if (payType == "银行卡" || payType == "立减银行卡" || payType == "立减银行卡挥卡")
					{
						memo = payType + "/" + text12 + "/" + text13;
					}
					else if (payType == "立减聚合支付")
					{
						str5 = encoding.GetString(bytes, 273, 30).Trim();
						memo = payType + "/" + str5.Trim();
					}
					bankParm.Response = 1;
					bankParm.CardNo = txt_cleared_card_id;
					bankParm.Amount = input.Amount;
					bankParm.MerchantNo = encoding.GetString(bytes, 101, 15).Trim();
					bankParm.TerminalNo = encoding.GetString(bytes, 116, 15).Trim();
					// An empty reference is replaced by "123456", so ReferenceNo is never blank on
					// success.
					if (string.IsNullOrEmpty(text12))
					{
						bankParm.ReferenceNo = "123456";
					}
					else
					{
						bankParm.ReferenceNo = text12;
					}
					bankParm.PrintFile = receiptFile;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = memo;
					bankParm.MessageText = "";
				}
				else
				{
					// Query, settlement, sign-in, print and lookup succeed without card data:
					// Amount is 0 and Memo and ReferenceNo are empty.
					bankParm.Response = 1;
					bankParm.CardNo = "";
					bankParm.Amount = 0m;
					bankParm.ReferenceNo = "";
					bankParm.PrintFile = receiptFile;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = "";
					bankParm.MessageText = "";
				}
			}
			else
			{
				bankParm.Response = 0;
				// For any other code, Response stays 0, and the message shows the code followed by
				// the whole trimmed reply.
				bankParm.MessageText = "返回码:" + respCode + ",详细信息如下:\r\n" + str_output.ToString().Trim();
			}
			return bankParm;
		}
		/// <summary>
		/// Returns count spaces. A count of 0 gives an empty string; a negative count makes PadLeft
		/// throw ArgumentOutOfRangeException.
		/// </summary>
		protected string Space(int count)
		{
			return string.Empty.PadLeft(count, ' ');
		}
	}
}
