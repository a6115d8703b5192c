/*
 * Handles QR payments through WinForms dialogs instead of a native call. A sale opens
 * FrmICBCPayInit, a void or refund opens FrmICBCPayManager, and each dialog hands back a result
 * object with a status. A status of "02" becomes a successful BankParm. Its five-part Memo ends in
 * "02" and a fixed marker, which are exactly the parts the refund path checks before it opens its
 * dialog.
 */
using EVMETOR.UnionPay;
using EVMETOR.UnionPay.ICBCPay;
using System;

namespace EVMETOR.UnionPay.BankInstance
{
	public class Bank274 : BankBase
	{
		public Bank274()
		{
			this.BankCode = "274";
			this.BankName = "工银二维码被扫支付";
			this.NeedRefNo = false;
		}
		/// <summary>
		/// There is no lookup mapping here: TransType.lookup and any other unlisted type return
		/// only an error message.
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
			default:
				return new BankParm
				{
					MessageText = "没有此接口"
				};
			}
		}
		/// <summary>
		/// Pads str on the right to len and returns the characters. A str longer than len is
		/// returned whole.
		/// </summary>
		private char[] fun(int len, string str)
		{
			return str.PadRight(len, ' ').ToCharArray();
		}
		/// <summary>
		/// text2 starts as "00". It becomes "02" for a sale, or for a refund whose Memo has "02" as
		/// its fourth part. Only when text2 is "02" is the dialog result turned into a BankParm.
		/// </summary>
		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			BankParm bankParm = new BankParm();
			ICBCPayRetParam iCBCPayRetParam = new ICBCPayRetParam();
			bankParm.Response = 0;
			string text2 = "00";
			switch (ls_transType)
			{
			case "C":
				{
					bankParm.TransType = TransType.Pay;
					text2 = "02";
					FrmICBCPayInit iCBCPayInit = new FrmICBCPayInit(input);
					iCBCPayInit.ShowDialog();
					iCBCPayRetParam = iCBCPayInit.RetInfo;
					iCBCPayInit.Dispose();
					break;
				}
			case "D":
			case "R":
				{
					bankParm.TransType = TransType.Cancel;
					string[] memoParts = input.Memo.Split(new char[]
					{
						'/'
					});
					// memoParts[3] is the "02" that this class writes into the sale Memo; any other
					// Memo returns a failure with no message. A Memo with fewer than four parts
					// returns the refund-information error.
					if (memoParts.Length < 4)
					{
						bankParm.MessageText = "退款信息有误!";
						return bankParm;
					}
					text2 = memoParts[3].Trim();
					if (!(text2 == "02"))
					{
						return bankParm;
					}
					// Both void and refund are recorded as TransType.Return.
					bankParm.TransType = TransType.Return;
					string[] memoFields = input.Memo.Split(new char[]
					{
						'/'
					});
					string parCode = string.Empty;
					string orderNo = string.Empty;
					string orderNoSx = string.Empty;
					string marker = string.Empty;
					// The Memo needs a fifth part equal to the marker; without it the refund is
					// refused. parCode and orderNo_SX from the Memo then overwrite what the
					// manager dialog returned, so the success Memo is rebuilt from the original
					// sale's values.
					if (memoFields.Length >= 5)
					{
						parCode = memoFields[0];
						orderNoSx = memoFields[1];
						marker = memoFields[4];
					}
					if (marker != "ICBCPayRetInfo")
					{
						bankParm.MessageText = "退款信息有误!";
						return bankParm;
					}
					FrmICBCPayManager iCBCPayManager = new FrmICBCPayManager(input, "");
					iCBCPayManager.ShowDialog();
					iCBCPayRetParam = iCBCPayManager.Ret;
					iCBCPayManager.Dispose();
					iCBCPayRetParam.parCode = parCode;
					iCBCPayRetParam.orderNo = orderNo;
					iCBCPayRetParam.orderNo_SX = orderNoSx;
					break;
				}
			default:
				bankParm.MessageText = "没有此交易类型";
				return bankParm;
			}
			if (text2 == "02")
			{
				// Only status "02" counts as success. Any other status returns the result's Msg
				// with Response 0.
				if (iCBCPayRetParam.status == "02")
				{
					// The amount times 100 is passed through SISString.TryInt and TryStr. It is
					// stored in the Memo with no padding.
					string amountInCents = SISString.TryStr(SISString.TryInt(input.Amount * 100m));
					bankParm.Response = 1;
					bankParm.CardNo = "99999999999999999999";
					bankParm.Amount = input.Amount;
					bankParm.ReferenceNo = (string.IsNullOrEmpty(iCBCPayRetParam.orderNo_SX) ? string.Empty : iCBCPayRetParam.orderNo_SX);
					bankParm.OperID = input.OperID;
					bankParm.OperName = input.OperName;
					bankParm.Memo = string.Concat(new string[]
					{
						iCBCPayRetParam.parCode,
						"/",
						iCBCPayRetParam.orderNo_SX,
						"/",
						amountInCents,
						"/",
						text2,
						"/ICBCPayRetInfo"
					});
					bankParm.MessageText = ((bankParm.TransType == TransType.Pay) ? "付款成功！" : "退款成功！");
					// The payment channel is set only when parCode is not blank and jalvinoPayType
					// is 0 or 3. Util.confirmPayType maps parCode to a wallet name: two names give
					// YL2 and YL3, and anything else gives YL4.
					if (!string.IsNullOrEmpty(iCBCPayRetParam.parCode.Trim()) && (input.jalvinoPayType == 3 || input.jalvinoPayType == 0))
					{
						string walletName = Util.confirmPayType(iCBCPayRetParam.parCode);
						if (walletName == "支付宝")
						{
							bankParm.payway = UnionPayType.YL2;
							bankParm.payname = "银联|支付宝";
						}
						else if (walletName == "微信")
						{
							bankParm.payway = UnionPayType.YL3;
							bankParm.payname = "银联|微信";
						}
						else
						{
							bankParm.payway = UnionPayType.YL4;
							bankParm.payname = "银联|银联码";
						}
					}
				}
				else
				{
					bankParm.MessageText = iCBCPayRetParam.Msg;
				}
				return bankParm;
			}
			return bankParm;
		}
		/// <summary>
		/// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
		/// </summary>
		protected string Space(int count)
		{
			return string.Empty.PadLeft(count, ' ');
		}
		/// <summary>
		/// Keeps the last num characters, or returns str unchanged when it is not longer. For
		/// example, a 14-character string with 12 keeps the characters from index 2 onward.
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
