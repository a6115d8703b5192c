/*
 * Sends POS transactions to the native CardTrans function in sldll.dll as fixed-width records and
 * turns each reply into a BankParm. A sale with no PayCode is sent as a card sale; otherwise it is
 * a QR sale carrying the code. When MerchantNo is set, every record carries an order number built
 * from it, a timestamp and two random digits. After a failed QR transaction, the same order number
 * is looked up repeatedly until a lookup succeeds or the cashier stops. On success, Memo also
 * stores the padded amount and an extra reply field, which a later refund compares and reuses.
 */
using dotNetPOS;
using EVMETOR.UnionPay;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace EVMETOR.UnionPay
{
	internal class Bank281 : BankBase
	{
		/// <summary>
		/// CallMeth ignores the int result. It reads the response code from the first six
		/// characters written into the StringBuilder.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("C:\\RPC\\sldll.dll")]
		private static extern int CardTrans(string str_input, StringBuilder str_output);
		public Bank281()
		{
			this.BankCode = "281";
			this.BankName = "新利建行聚合精简版";
			this.NeedRefNo = false;
		}
		/// <summary>
		/// Maps each supported TransType to the single-letter code CallMeth switches on. PrintLast
		/// and PrintTheTrans share "P". Unlisted types get only an error message, and the device is
		/// not called.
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
		/// Builds the record, calls CardTrans, may poll with lookups for a QR result, and then
		/// parses the final reply. Every early return leaves Response at 0 with a message in
		/// MessageText.
		/// </summary>
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm bankParm = default(BankParm);
			bankParm.Response = 0;
			string receiptFile = "C:\\RPC\\bank\\Receipt.txt";
			// The amount is sent in cents: 12.34 becomes 1234, which Util.fun receives with width
			// 12 and fill '0'. This same amountText is stored in Memo on success.
			int num = System.Convert.ToInt32(input.Amount * 100m);
			string amountText = Util.fun(num.ToString(), 12, '0', true);
			string posIdText = Util.fun(input.PosID.Trim(), 10, ' ', false);
			string operIdText = Util.fun(input.OperID.Trim(), 10, ' ', false);
			string request = "";
			string payType = "";
			string randomDigits = string.Empty;
			// Each pass appends one digit from Random.Next(9), a value from 0 to 8, so the loop
			// runs exactly twice.
			Random random = new Random();
			while (randomDigits.Length < 2)
			{
				num = random.Next(9);
				randomDigits = randomDigits + num.ToString();
			}
			string timeStamp = DateTime.Now.ToString("yyMMddHHmmssffff");
			// orderNo joins the last 12 characters of MerchantNo, the 16-character
			// yyMMddHHmmssffff time and the two digits, giving at most 30 characters; it is padded
			// to 76 after "H". It stays empty when MerchantNo is empty, and then neither the
			// FrmManager dialog nor the lookup loop runs.
			string orderNo = string.Empty;
			if (!string.IsNullOrEmpty(input.MerchantNo))
			{
				orderNo = this.GetLastStr(input.MerchantNo, 12) + timeStamp + randomDigits;
			}
			string text12;
			switch (ls_transType)
			{
			case "C":
				bankParm.TransType = TransType.Pay;
				// No dialog is shown here. An empty PayCode gives a card sale ("01"); otherwise a
				// QR sale ("72") is sent with PayCode in the 219-wide tail. payType then decides
				// the Memo layout used after success.
				if (string.IsNullOrEmpty(input.PayCode))
				{
					payType = "银行卡";
					request = "01" + amountText + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				}
				else
				{
					payType = "聚合支付";
					request = "72" + amountText + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(37) + input.PayCode.PadRight(219, ' ');
				}
				break;
			case "D":
			case "R":
				{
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
						// Card methods are always sent as refunds here, with no same-day void.
						// memoParts[1] fills the 6-character slot, and memoParts[2] fills the
						// 15-wide field.
						bankParm.TransType = TransType.Return;
						// The indexes follow the Memo this class writes on success. A card Memo is
						// method/reference/field/amount/extra, giving [3] and [4]. An instalment
						// Memo has its 2-byte part at [3], which moves the amount and extra field
						// to [4] and [5].
						string originalAmount = (payType == "分期付款") ? memoParts[4] : memoParts[3];
						string originalAuthCode = (payType == "分期付款") ? memoParts[5] : memoParts[4];
						// The stored amount and a replacement field (memoParts[4], or memoParts[5] for
						// installments) are used only when the refund amount equals the original.
						// This works only because Memo keeps the amount as the same 12-digit
						// padded string.
						if (amountText == originalAmount && !string.IsNullOrEmpty(originalAuthCode))
						{
							if (payType == "分期付款")
							{
								request = "29" + originalAuthCode + this.Space(6) + posIdText + operIdText + Util.fun(memoParts[2], 15, ' ', false) + Util.fun(memoParts[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
							}
							else
							{
								request = "09" + originalAuthCode + Util.fun(memoParts[1], 6, ' ', false) + posIdText + operIdText + Util.fun(memoParts[2], 15, ' ', false) + this.Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
							}
						}
						else if (payType == "分期付款")
						{
							request = "29" + amountText + this.Space(6) + posIdText + operIdText + Util.fun(memoParts[2], 15, ' ', false) + Util.fun(memoParts[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
						}
						else
						{
							request = "09" + amountText + Util.fun(memoParts[1], 6, ' ', false) + posIdText + operIdText + Util.fun(memoParts[2], 15, ' ', false) + this.Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
						}
					}
					else if (payType == "聚合支付")
					{
						// A QR Memo is method/ID/amount/extra, so the stored amount is [2] and the
						// extra field is [3]. The same swap into the amount slot applies as for
						// cards.
						text12 = memoParts[2];
						string originalAuthCode = memoParts[3];
						bankParm.TransType = TransType.Return;
						if (amountText == text12 && !string.IsNullOrEmpty(originalAuthCode))
						{
							request = "73" + originalAuthCode + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(37) + Util.fun(memoParts[1], 219, ' ', false);
						}
						else
						{
							request = "73" + amountText + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(37) + Util.fun(memoParts[1], 219, ' ', false);
						}
					}
					else if (payType == "立减聚合支付")
					{
						// The other QR method always sends the current amount, whatever its Memo
						// holds.
						bankParm.TransType = TransType.Return;
						request = "73" + amountText + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(37) + Util.fun(memoParts[1], 219, ' ', false);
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
				// Query and settlement leave the amount field and the 6-character field as spaces.
				request = "03" + this.Space(12) + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				break;
			case "0":
				bankParm.TransType = TransType.Settle;
				request = "14" + this.Space(12) + this.Space(6) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				break;
			case "P":
				bankParm.TransType = TransType.PrintTheTrans;
				// An empty ReferenceNo is set to "000000" on the caller's input and the type
				// becomes PrintLast. A given number is sent in the 6-character field with fill
				// '0'.
				if (input.ReferenceNo.Length == 0)
				{
					input.ReferenceNo = "000000";
					bankParm.TransType = TransType.PrintLast;
				}
				request = "12" + this.Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				break;
			case "F":
				// The lookup has no POS or operator fields; 67 spaces stand in for the 12 + 6 + 10
				// + 10 + 29 characters before "H". A non-empty ReferenceNo goes into the 219-wide
				// tail.
				bankParm.TransType = TransType.lookup;
				if (input.ReferenceNo.Length == 0)
				{
					request = "74" + this.Space(67) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				}
				else
				{
					request = "74" + this.Space(67) + "H" + orderNo.PadRight(76, ' ') + this.Space(37) + input.ReferenceNo.PadRight(219, ' ');
				}
				break;
			case "A":
				// Sign-in covers the amount field and the 6-character field with one run of 18
				// spaces.
				request = "35" + this.Space(18) + posIdText + operIdText + this.Space(29) + "H" + orderNo.PadRight(76, ' ') + this.Space(256);
				break;
			default:
				bankParm.MessageText = "没有此交易类型";
				return bankParm;
			}
			StringBuilder str_output = new StringBuilder(Util.Space(1024));
			try
			{
				if (File.Exists(receiptFile))
				{
					File.Delete(receiptFile);
				}
				// IsCancelPay is false only while the native call is running. It is set back to
				// true after the call, in the catch and in finally, so every exit path restores
				// it, including an exception.
				Config.IsCancelPay = false;
				// For a QR sale with a merchant number, the FrmManager dialog is started through
				// BeginInvoke on a thread-pool thread. It is therefore open while CardTrans blocks
				// this thread.
				if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode) && !string.IsNullOrEmpty(input.MerchantNo))
				{
					System.Action method = delegate
					{
						FrmManager frmManager = new FrmManager();
						frmManager.ShowDialog();
					};
					method.BeginInvoke(null, null);
				}
				GLog.WriteLog("传入参数：" + request);
				Bank281.CardTrans(request, str_output);
				Config.IsCancelPay = true;
				GLog.WriteLog("传出参数：" + str_output.ToString());
			}
			catch (Exception ex)
			{
				Config.IsCancelPay = true;
				GLog.WriteLog("银联接口异常：" + ex.Message);
				bankParm.MessageText = "银联接口异常：" + ex.Message;
				return bankParm;
			}
			finally
			{
				Config.IsCancelPay = true;
			}
			// A reply shorter than 6 characters is returned as an error.
			if (str_output.ToString().Length < 6)
			{
				bankParm.MessageText = "银联接口异常：" + str_output.ToString().Trim();
				return bankParm;
			}
			string responseCode = str_output.ToString().Substring(0, 6);
			// retryAnswer starts as "是" so that the first pass of the loop sends a lookup at once.
			// Later passes take the answer from FrmBankSelectquery0981.
			string retryAnswer = "是";
			// The loop runs only when payType is "聚合支付", MerchantNo is set, and the code is
			// neither "000000" nor "P000X9". payType can also come from a refund Memo, so this
			// includes refunds of that method. All other cases go straight to parsing.
			if (responseCode != "000000" && payType == "聚合支付" && responseCode != "P000X9" && !string.IsNullOrEmpty(input.MerchantNo))
			{
				bool keepQuerying = true;
				while (keepQuerying)
				{
					if (retryAnswer == "是")
					{
						string queryRandomDigits = string.Empty;
						Random queryRandom = new Random();
						while (queryRandomDigits.Length < 2)
						{
							num = queryRandom.Next(9);
							queryRandomDigits = queryRandomDigits + num.ToString();
						}
						string queryTimeStamp = DateTime.Now.ToString("yyMMddHHmmssffff");
						// Each lookup gets a new number of its own, while orderNo (the sale's order
						// number) goes into the query field.
						text12 = this.GetLastStr(input.MerchantNo, 12) + queryTimeStamp + queryRandomDigits;
						request = "74" + this.Space(67) + "H" + text12.PadRight(76, ' ') + this.Space(37) + orderNo.PadRight(219, ' ');
						GLog.WriteLog("查询传入参数：" + request);
						// Each lookup writes into a fresh 1024-space buffer. An empty reply or any
						// non-success code keeps the loop going.
						str_output = new StringBuilder(Util.Space(1024));
						Bank281.CardTrans(request, str_output);
						GLog.WriteLog("查询传出参数：" + str_output.ToString());
						if (str_output.Length < 1)
						{
							keepQuerying = true;
						}
						else
						{
							responseCode = str_output.ToString().Substring(0, 6);
							if (responseCode != "000000")
							{
								keepQuerying = true;
							}
							else
							{
								// On success the loop ends, and the code below parses the lookup's
								// reply, not the original reply.
								keepQuerying = false;
								break;
							}
						}
					}
					// After a failed lookup, the cashier chooses whether to keep waiting. "否"
					// returns a failure and says the terminal holds the real result. Any other
					// answer waits one second, but only "是" sends another lookup; other answers
					// show the dialog again without querying.
					FrmBankSelectquery0981 frmBankSelectquery = new FrmBankSelectquery0981();
					frmBankSelectquery.ShowDialog();
					retryAnswer = frmBankSelectquery.bankNo;
					if (retryAnswer == "否")
					{
						bankParm.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
						GLog.WriteLog(bankParm.MessageText);
						System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
						return bankParm;
					}
					Thread.Sleep(1000);
				}
			}
			// The reply is converted to GB2312 bytes so that the fixed offsets count bytes rather
			// than characters.
			Encoding encoding = Encoding.GetEncoding("GB2312");
			byte[] bytes = encoding.GetBytes(str_output.ToString());
			responseCode = encoding.GetString(bytes, 0, 6).Trim();
			if (responseCode == "000000")
			{
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					// The card number is bytes 64-82. A blank value is replaced by nineteen 9s, so
					// CardNo is never empty on success.
					string txt_cleared_card_id = encoding.GetString(bytes, 64, 19).Trim();
					if (txt_cleared_card_id.Trim() == "")
					{
						txt_cleared_card_id = "9999999999999999999";
					}
					string memo = "";
					// The 12 bytes at offset 183 are stored as the last part of the Memo; the
					// refund code above reads them as memoParts[4] for card payments (memoParts[5] for
					// installments) or memoParts[3] for QR payments.
					string authCode = encoding.GetString(bytes, 183, 12).Trim();
					// referenceNo (bytes 46-51) becomes memoParts[1], and text19 (bytes 89-100)
					// becomes memoParts[2]. A refund sends these in its 6-character and 15-wide
					// fields.
					string referenceNo = encoding.GetString(bytes, 46, 6).Trim();
					string text19 = encoding.GetString(bytes, 89, 12).Trim();
					// For a sale, payType is the method chosen above. For a void or refund, it is
					// memoParts[0] of the old Memo, so the new Memo keeps the same method name and
					// index layout.
					if (payType == "分期付款")
					{
						memo = string.Concat(new string[]
						{
							payType,
							"/",
							referenceNo,
							"/",
							text19,
							"/",
							encoding.GetString(bytes, 159, 2),
							"/",
							amountText,
							"/",
							authCode
						});
					}
					else if (payType == "聚合支付")
					{
						// QR methods read 32 bytes at offset 273 as the ID. A refund pads this ID
						// into its 219-wide field.
						string qrOrderId = encoding.GetString(bytes, 273, 32).Trim();
						memo = string.Concat(new string[]
						{
							payType,
							"/",
							qrOrderId.Trim(),
							"/",
							amountText,
							"/",
							authCode
						});
					}
					else if (payType == "银行卡" || payType == "立减银行卡" || payType == "立减银行卡挥卡")
					{
						memo = string.Concat(new string[]
						{
							payType,
							"/",
							referenceNo,
							"/",
							text19,
							"/",
							amountText,
							"/",
							authCode
						});
					}
					else if (payType == "立减聚合支付")
					{
						text12 = encoding.GetString(bytes, 273, 32).Trim();
						memo = string.Concat(new string[]
						{
							payType,
							"/",
							text12.Trim(),
							"/",
							amountText,
							"/",
							authCode
						});
					}
					bankParm.Response = 1;
					bankParm.CardNo = txt_cleared_card_id;
					bankParm.Amount = input.Amount;
					bankParm.MerchantNo = encoding.GetString(bytes, 101, 15).Trim();
					bankParm.TerminalNo = encoding.GetString(bytes, 116, 15).Trim();
					// An empty reference is replaced by "123456", so ReferenceNo is never blank on
					// success.
					if (string.IsNullOrEmpty(referenceNo))
					{
						bankParm.ReferenceNo = "123456";
					}
					else
					{
						bankParm.ReferenceNo = referenceNo;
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
					// Amount is 0 and Memo is empty.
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
				// For any other code, Response stays 0, and the message shows the code followed by
				// the whole trimmed reply.
				bankParm.Response = 0;
				bankParm.MessageText = "返回码:" + responseCode + ",详细信息如下:\r\n" + str_output.ToString().Trim();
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
		/// <summary>
		/// Keeps the last num characters, or returns str unchanged when it is not longer. For
		/// example, "ABCDEFGHIJKLMN" with 12 gives "CDEFGHIJKLMN", because the start index is 14 -
		/// 12 = 2.
		/// </summary>
		protected string GetLastStr(string str, int num)
		{
			int startIndex = 0;
			if (str.Length > num)
			{
				startIndex = str.Length - num;
				str = str.Substring(startIndex, num);
			}
			return str;
		}
	}
}
