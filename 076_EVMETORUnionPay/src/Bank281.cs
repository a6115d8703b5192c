using dotNetPOS;
using EVMETOR.UnionPay;
using System;
using System.IO;
using System.Text;
using System.Threading;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// Like Bank273, but a QR sale takes its code from input.PayCode instead of a dialog, and it
	/// polls for the result when a QR payment does not finish at once.
	/// </summary>
	internal class Bank281 : BankBase
	{
		[System.Runtime.InteropServices.DllImport("C:\\RPC\\sldll.dll")]
		private static extern int CardTrans(string str_input, StringBuilder str_output);
		public Bank281()
		{
			this.BankCode = "281";
			this.BankName = "新利建行聚合精简版";
			this.NeedRefNo = false;
		}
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
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm bankParm = default(BankParm);
			bankParm.Response = 0;
			string text = "C:\\RPC\\bank\\Receipt.txt";
			int num = System.Convert.ToInt32(input.Amount * 100m);
			string str = Util.fun(num.ToString(), 12, '0', true);
			string str2 = Util.fun(input.PosID.Trim(), 10, ' ', false);
			string str3 = Util.fun(input.OperID.Trim(), 10, ' ', false);
			string text2 = "";
			string text3 = "";
			string text4 = string.Empty;
			Random random = new Random();
			// Two random digits from 0 to 8, since Next(9) never returns 9.
			while (text4.Length < 2)
			{
				string str4 = text4;
				num = random.Next(9);
				text4 = str4 + num.ToString();
			}
			string text5 = DateTime.Now.ToString("yyMMddHHmmssffff");
			string text6 = string.Empty;
			if (!string.IsNullOrEmpty(input.MerchantNo))
			{
				// Order number: the last 12 characters of the merchant number, then a 16-digit
				// time stamp, then 2 random digits, 30 characters in all. It stays empty when
				// there is no merchant number.
				text6 = this.GetLastStr(input.MerchantNo, 12) + text5 + text4;
			}
			string text12;
			switch (ls_transType)
			{
			case "C":
				bankParm.TransType = TransType.Pay;
				if (string.IsNullOrEmpty(input.PayCode))
				{
					text3 = "银行卡";
					text2 = "01" + str + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				}
				else
				{
					text3 = "聚合支付";
					text2 = "72" + str + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(37) + input.PayCode.PadRight(219, ' ');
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
					string[] array = input.Memo.Split(new char[]
					{
						'/'
					});
					text3 = array[0];
					if (text3 == "银行卡" || text3 == "立减银行卡" || text3 == "分期付款" || text3 == "立减银行卡挥卡")
					{
						bankParm.TransType = TransType.Return;
						string text13 = (text3 == "分期付款") ? array[4] : array[3];
						string text14 = (text3 == "分期付款") ? array[5] : array[4];
						// The stored amount and a replacement field (array[4], or array[5] for
						// installments) are used only when the refund amount equals the original.
						// This works only because Memo keeps the amount as the same 12-digit
						// padded string.
						if (str == text13 && !string.IsNullOrEmpty(text14))
						{
							if (text3 == "分期付款")
							{
								text2 = "29" + text14 + this.Space(6) + str2 + str3 + Util.fun(array[2], 15, ' ', false) + Util.fun(array[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + text6.PadRight(76, ' ') + this.Space(256);
							}
							else
							{
								text2 = "09" + text14 + Util.fun(array[1], 6, ' ', false) + str2 + str3 + Util.fun(array[2], 15, ' ', false) + this.Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + text6.PadRight(76, ' ') + this.Space(256);
							}
						}
						else if (text3 == "分期付款")
						{
							text2 = "29" + str + this.Space(6) + str2 + str3 + Util.fun(array[2], 15, ' ', false) + Util.fun(array[3], 6, ' ', false) + input.OperDate.ToString("yyyyMMdd") + "H" + text6.PadRight(76, ' ') + this.Space(256);
						}
						else
						{
							text2 = "09" + str + Util.fun(array[1], 6, ' ', false) + str2 + str3 + Util.fun(array[2], 15, ' ', false) + this.Space(6) + input.OperDate.ToString("yyyyMMdd") + "H" + text6.PadRight(76, ' ') + this.Space(256);
						}
					}
					else if (text3 == "聚合支付")
					{
						// A QR Memo is type/code/amount/extra, so its indexes differ from the card
						// Memo.
						text12 = array[2];
						string text15 = array[3];
						bankParm.TransType = TransType.Return;
						if (str == text12 && !string.IsNullOrEmpty(text15))
						{
							text2 = "73" + text15 + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(37) + Util.fun(array[1], 219, ' ', false);
						}
						else
						{
							text2 = "73" + str + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(37) + Util.fun(array[1], 219, ' ', false);
						}
					}
					else if (text3 == "立减聚合支付")
					{
						bankParm.TransType = TransType.Return;
						text2 = "73" + str + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(37) + Util.fun(array[1], 219, ' ', false);
					}
					else
					{
						bankParm.MessageText = string.Format("[{0}]不支持退货！", text3);
						return bankParm;
					}
					break;
				}
			case "I":
				bankParm.TransType = TransType.Query;
				text2 = "03" + this.Space(12) + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				break;
			case "0":
				bankParm.TransType = TransType.Settle;
				text2 = "14" + this.Space(12) + this.Space(6) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				break;
			case "P":
				bankParm.TransType = TransType.PrintTheTrans;
				if (input.ReferenceNo.Length == 0)
				{
					input.ReferenceNo = "000000";
					bankParm.TransType = TransType.PrintLast;
				}
				text2 = "12" + this.Space(12) + Util.fun(input.ReferenceNo, 6, '0', true) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				break;
			case "F":
				bankParm.TransType = TransType.lookup;
				if (input.ReferenceNo.Length == 0)
				{
					text2 = "74" + this.Space(67) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				}
				else
				{
					text2 = "74" + this.Space(67) + "H" + text6.PadRight(76, ' ') + this.Space(37) + input.ReferenceNo.PadRight(219, ' ');
				}
				break;
			case "A":
				text2 = "35" + this.Space(18) + str2 + str3 + this.Space(29) + "H" + text6.PadRight(76, ' ') + this.Space(256);
				break;
			default:
				bankParm.MessageText = "没有此交易类型";
				return bankParm;
			}
			StringBuilder str_output = new StringBuilder(Util.Space(1024));
			try
			{
				if (File.Exists(text))
				{
					File.Delete(text);
				}
				// IsCancelPay is false only while the blocking library call runs, and FrmManager
				// is shown on a separate thread at that time. The finally block makes sure the
				// flag is reset on every path.
				Config.IsCancelPay = false;
				if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode) && !string.IsNullOrEmpty(input.MerchantNo))
				{
					System.Action method = delegate
					{
						FrmManager frmManager = new FrmManager();
						frmManager.ShowDialog();
					};
					method.BeginInvoke(null, null);
				}
				GLog.WriteLog("传入参数：" + text2);
				Bank281.CardTrans(text2, str_output);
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
			string text9 = str_output.ToString().Substring(0, 6);
			string text11 = "是";
			// When a QR payment returns no success and a code other than P000X9, the order number
			// from the sale is looked up again until it succeeds or the cashier gives up.
			if (text9 != "000000" && text3 == "聚合支付" && text9 != "P000X9" && !string.IsNullOrEmpty(input.MerchantNo))
			{
				bool flag = true;
				while (flag)
				{
					if (text11 == "是")
					{
						string text8 = string.Empty;
						Random random2 = new Random();
						while (text8.Length < 2)
						{
							string str5 = text8;
							num = random2.Next(9);
							text8 = str5 + num.ToString();
						}
						string text10 = DateTime.Now.ToString("yyMMddHHmmssffff");
						// Each lookup gets a new number of its own, while text6 (the sale's order
						// number) goes into the query field.
						text12 = this.GetLastStr(input.MerchantNo, 12) + text10 + text8;
						text2 = "74" + this.Space(67) + "H" + text12.PadRight(76, ' ') + this.Space(37) + text6.PadRight(219, ' ');
						GLog.WriteLog("查询传入参数：" + text2);
						str_output = new StringBuilder(Util.Space(1024));
						Bank281.CardTrans(text2, str_output);
						GLog.WriteLog("查询传出参数：" + str_output.ToString());
						if (str_output.Length < 1)
						{
							flag = true;
						}
						else
						{
							text9 = str_output.ToString().Substring(0, 6);
							if (text9 != "000000")
							{
								flag = true;
							}
							else
							{
								flag = false;
								break;
							}
						}
					}
					// After each lookup that fails, the cashier chooses whether to try again. "否"
					// stops the loop and leaves the real result to the terminal.
					FrmBankSelectquery0981 frmBankSelectquery = new FrmBankSelectquery0981();
					frmBankSelectquery.ShowDialog();
					text11 = frmBankSelectquery.bankNo;
					if (text11 == "否")
					{
						bankParm.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
						GLog.WriteLog(bankParm.MessageText);
						System.Windows.Forms.MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
						return bankParm;
					}
					// Waits 1 second between lookups so the service is not polled without pause.
					Thread.Sleep(1000);
				}
			}
			Encoding encoding = Encoding.GetEncoding("GB2312");
			byte[] bytes = encoding.GetBytes(str_output.ToString());
			text9 = encoding.GetString(bytes, 0, 6).Trim();
			if (text9 == "000000")
			{
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					string txt_cleared_card_id = encoding.GetString(bytes, 64, 19).Trim();
					if (txt_cleared_card_id.Trim() == "")
					{
						txt_cleared_card_id = "9999999999999999999";
					}
					string text16 = "";
					// The 12 bytes at offset 183 are stored as the last part of the Memo; the
					// refund code above reads them as array[4] for card payments (array[5] for
					// installments) or array[3] for QR payments.
					string text17 = encoding.GetString(bytes, 183, 12).Trim();
					string text18 = encoding.GetString(bytes, 46, 6).Trim();
					string text19 = encoding.GetString(bytes, 89, 12).Trim();
					if (text3 == "分期付款")
					{
						text16 = string.Concat(new string[]
						{
							text3,
							"/",
							text18,
							"/",
							text19,
							"/",
							encoding.GetString(bytes, 159, 2),
							"/",
							str,
							"/",
							text17
						});
					}
					else if (text3 == "聚合支付")
					{
						// Here 32 bytes are read at offset 273, where Bank273 reads 30.
						string text20 = encoding.GetString(bytes, 273, 32).Trim();
						text16 = string.Concat(new string[]
						{
							text3,
							"/",
							text20.Trim(),
							"/",
							str,
							"/",
							text17
						});
					}
					else if (text3 == "银行卡" || text3 == "立减银行卡" || text3 == "立减银行卡挥卡")
					{
						text16 = string.Concat(new string[]
						{
							text3,
							"/",
							text18,
							"/",
							text19,
							"/",
							str,
							"/",
							text17
						});
					}
					else if (text3 == "立减聚合支付")
					{
						text12 = encoding.GetString(bytes, 273, 32).Trim();
						text16 = string.Concat(new string[]
						{
							text3,
							"/",
							text12.Trim(),
							"/",
							str,
							"/",
							text17
						});
					}
					bankParm.Response = 1;
					bankParm.CardNo = txt_cleared_card_id;
					bankParm.Amount = input.Amount;
					bankParm.MerchantNo = encoding.GetString(bytes, 101, 15).Trim();
					bankParm.TerminalNo = encoding.GetString(bytes, 116, 15).Trim();
					if (string.IsNullOrEmpty(text18))
					{
						bankParm.ReferenceNo = "123456";
					}
					else
					{
						bankParm.ReferenceNo = text18;
					}
					bankParm.PrintFile = text;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = text16;
					bankParm.MessageText = "";
				}
				else
				{
					bankParm.Response = 1;
					bankParm.CardNo = "";
					bankParm.Amount = 0m;
					bankParm.ReferenceNo = "";
					bankParm.PrintFile = text;
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = "";
					bankParm.MessageText = "";
				}
			}
			else
			{
				bankParm.Response = 0;
				bankParm.MessageText = "返回码:" + text9 + ",详细信息如下:\r\n" + str_output.ToString().Trim();
			}
			return bankParm;
		}
		protected string Space(int count)
		{
			return string.Empty.PadLeft(count, ' ');
		}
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
