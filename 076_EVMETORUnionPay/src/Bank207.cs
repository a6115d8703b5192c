/*
 * Drives one bank terminal transaction through a native library call. Request turns the caller's
 * transaction kind into a one-letter code. CallMeth then fills the fixed-width request struct from
 * the BankParm input, showing dialogs to pick a sale's payment method or to re-enter a QR refund's
 * code and order number. Next it deletes the receipt file, calls misposTrans with the request and
 * response structs, logs the reply, writes the reply message to returnbank.txt and maps the reply
 * to a BankParm. A successful sale, void or return gets a Memo of the form
 * ReferNo/date/TerminalId/Type/999, which later void and return calls split to find the original
 * transaction.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
	/// <summary>
	/// 建行应用接口封装
	/// </summary>
	public class Bank207 : BankBase
	{
		/// <summary>
		/// 建行应用接口结构体
		/// 请求结构体
		/// </summary>
		public struct MIS_POS_STR
		{
			//交易类型
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			public char[] transType;
			//功能码
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public char[] funcid;
			//金额
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] transAmount;
			//加价费
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] TipAmount;
			//日期
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public char[] TransDate;
			//商户系统流水号

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] MisTraceno;
			//卡号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
			public char[] CardNo;
			//有效期
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public char[] ExpDate;
			//第2磁道信息
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
			public char[] track2;
			//第3磁道信息
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
			public char[] track3;
			//ECR参考号/原系统流水号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public char[] ReferNo;
			//授权号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] AuthNo;
            //终端号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
			public char[] TerminalId;
			//分期期数
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			public char[] InstallmentTimes;
			//保留字段
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public char[] PreInput;
			//附加数据
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public char[] AddDatas;
			//二维码
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public char[] QRCardNo;
			//订单号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public char[] QROrderNo;
			//平台ID
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] platId;
			//操作员ID
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] operId;


		}

		/// <summary>
		/// 建行应用接口结构体
		/// 响应结构体
		/// </summary>
		public struct MIS_POS_RESTR
		{
			//交易类型
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			public char[] TransType;
			//卡号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
			public char[] CardNo;
			//金额
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] TransAmount;
			//小费金额
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] TipAmount;
			//时间
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] transTime;
			//日期
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public char[] transdate;
			//卡片有效期
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public char[] ExpDate;
			//二磁道
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
			public char[] track2;
			//三磁道
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
			public char[] track3;
			//系统参考号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public char[] ReferNo;
			//授权代码
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] AuthNo;
			//响应码
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			public char[] RspCode;
			//终端号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
			public char[] TerminalId;
			//商户编号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] MerchantId;
			//银联商户号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
			public char[] YLMerchantId;
			//分期期数
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
			public char[] InstallmentTimes;
			//54域小费数据
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
			public char[] TCData;
			//英文商户名
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public char[] MerchantNameEng;
			//中文商户名
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
			public char[] MerchantNameChs;
			//终端交易流水号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] TerminalTraceNo;
			//终端批次号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
			public char[] TerminalBatchNo;
			//IC卡片序列号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
			public char[] IcCardId;
			//发卡银行
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] BankName;
			//交易名称
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] TransName;
			//卡类型
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] CardType;
			//账表数据
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
			public char[] TotalInfo;
			//返回文本信息字符串
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
			public char[] RspMessage;
			//保留域
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
			public char[] Remark;
			//公共域 系统跟踪号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
			public char[] WTrace;
			//公共域 AID数据
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
			public char[] AIDDAT;
			//公共域 应用标签
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] APPLBL;
			//公共域 应用名
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] APPNAM;
			//电子现金余额
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public char[] ElecTotal;
			//银联清算金额
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
			public char[] SettleAmount;
			//二维码
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public char[] QRCardNo;
			//订单号
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
			public char[] QROrderNo;
			//备注
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
			public char[] QRMemo;
			//平台ID
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] platId;
			//操作员ID
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
			public char[] operId;

		}

		#region "测试用"
        /// <summary>
        /// Both structs are passed by reference, so the native side reads the request and fills the
        /// response struct in place; each char[] field has the fixed length given by its SizeConst
        /// in the native layout.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
		private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

		//将字符串右补空格到指定长度
		//返回字符数组
		private char[] fun(int len, string str)
		{
			// PadRight only lengthens, never cuts: a string longer than len comes back longer than
			// len, so callers must shorten it first, as the print case does with the reference
			// number.
			return str.PadRight(len, ' ').ToCharArray();
		}
		#endregion

		/// <summary>
		/// Identifies this adapter by code 207 and a display name, both set on fields inherited
		/// from BankBase.
		/// </summary>
		public Bank207()
		{
			BankCode = "207";
			BankName = "北京捷文科技工行接口V3.04*";
		}

		/// <summary>
		/// 调用银行接口方法
		/// </summary>
		/// <param name="input">输入参数</param>
		/// <returns>返回参数</returns>
		public override BankParm Request(BankParm input)
		{
			// Each supported kind becomes the one-letter code that CallMeth switches on; an
			// unsupported kind returns a BankParm whose Response is left at its default and whose
			// MessageText holds the error.
			switch (input.TransType)
			{
				case TransType.Pay:
					return CallMeth(input, "C"); //C消费
				case TransType.Cancel:
					return CallMeth(input, "D"); //D消费撤销
				case TransType.Return:
					return CallMeth(input, "R"); //R退货
				case TransType.Query:
					return CallMeth(input, "I"); //I余额查询
				// Sign-in goes out as terminal type 09, but CallMeth labels its result as a Query.
				case TransType.SignIn:
					return CallMeth(input, "A"); //A签到
				case TransType.PrintLast:
					return CallMeth(input, "P"); //P最后交易
				// Both print kinds share code P, so printing a given transaction and printing the
				// last one differ only in whether input.ReferenceNo is filled.
				case TransType.PrintTheTrans:
					return CallMeth(input, "P"); //P打印指定交易
				case TransType.Settle:
					return CallMeth(input, "0"); //0结算
				default: //默认 
					return new BankParm { MessageText = "没有此接口" };
			}
		}

		public BankParm CallMeth(BankParm input, string ls_transType)
		{
			// msg starts with Response 0 and is returned as is on every early exit, so callers
			// must treat Response 0 as failure.
			BankParm msg = new BankParm();
			MIS_POS_STR str = new MIS_POS_STR();
			MIS_POS_RESTR restr = new MIS_POS_RESTR();
			string ls_pramIn = string.Empty;
			uint li_ret;

			msg.Response = 0;
			string ls_jine = string.Empty; //金额
			// PosID and OperID must be at most 20 characters after trimming; a longer value gives
			// Space a negative count, and PadLeft throws.
			string platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
			string operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
			str.platId = new char[20];
			str.platId = fun(20, platId); //平台ID
			str.operId = new char[20];
			str.operId = fun(20, operId); //操作员ID
			// Receipt path handed back in PrintFile; it is deleted before each terminal call.
			string file_path = @"c:\gmc\ICBCPRTTKT.txt"; //小票文件
			string sdate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

			// Stays 00 unless a sale sets it to 01–04; it later picks the payment brand and
			// becomes the fourth part of the Memo.
			string Type = "00";
			string ss = string.Empty;

			#region 分类
			switch (ls_transType)
			{
				//商品交易
				case "C": //消费
					msg.TransType = TransType.Pay;
					// Amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234 and
					// then 000000001234.
					ls_jine = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
					str.transAmount = fun(12, ls_jine);
					FrmBankchoose029 fb;
					fb = new FrmBankchoose029();
					// The modal dialog returns the chosen method in bankNo; if it is empty, the
					// sale stops with Response 0 and no MessageText, after a message box only.
					fb.ShowDialog();
					ss = fb.bankNo;
					fb.Dispose();
					if (string.IsNullOrEmpty(ss))
					{
						MessageBox.Show("未选择交易方式！");
						return msg;
					}
					break;
				case "D": //消费撤销
					break;
				case "R": //退货
					break;
				case "I":  //余额查询
					msg.TransType = TransType.Query;
					str.transType = fun(2, "10");
					break;
				case "0":  //结算
					msg.TransType = TransType.Settle;
					str.transType = fun(2, "15");
					break;
				case "P": //打印上笔签购单
					msg.TransType = TransType.PrintLast;
					str.transType = fun(2, "13");
					// A null ReferenceNo would throw here; an empty one leaves ReferNo unset.
					if (input.ReferenceNo.Length > 0)
					{
						// Only the first 8 characters are sent. A shorter reference number is sent
						// padded with spaces.
						str.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo); //系统流水号
					}
					break;
				case "A":  //签到
					msg.TransType = TransType.Query;
					str.transType = fun(2, "09");
					break;
                default:
                    msg.MessageText = "没有此交易类型";
                    return msg;
			}
			#endregion

			#region 二维码类型
			// A sale's terminal type depends on the dialog value: card sales use 05 and
			// scanned-code sales use 46.
			if (ls_transType == "C")
			{
            if (ss == "普通支付01")
            {
                Type = "01";
                str.transType = fun(2, "05");

            }
            else
            {
                Type = "02";
                // A code payment's dialog value must contain a slash with the scanned code after
                // it; without one, index 1 throws IndexOutOfRangeException.
                string[] sz_select3 = ss.Split('/');
                string QRCardNo = sz_select3[1];
                str.QRCardNo = fun(50, QRCardNo.Trim() + Space(50 - QRCardNo.Trim().Length)); //被扫支付订单编码
                str.transType = fun(2, "46");
                // Util.confirmPayType sorts the scanned code into one of three wallet labels; Type
                // ends as 02, 03 or 04 to match. An empty result stops the sale, and any other
                // label leaves Type at 02.
                string bankType = Util.confirmPayType(QRCardNo);
                if (string.IsNullOrEmpty(bankType) || bankType == "")
                {
                    msg.MessageText = "只支持微信支付宝银联二维码！";
                    return msg;
                }
                if (bankType == "支付宝")
                {
                    Type = "02";
                }
                if (bankType == "微信")
                {
                    Type = "03";
                }
                if (bankType == "银联码")
                {
                    Type = "04";
                }
            }
			}
			#endregion

			#region 退货退款
			// Voids and refunds read the memo written by an earlier successful sale, in the form
			// "ReferNo/date/TerminalId/Type/999". A memo with fewer than four parts is rejected
			// with an error message.
			if (ls_transType == "D" || ls_transType == "R")
			{
				msg.TransType = TransType.Cancel;
				// Days counts whole calendar days from the original operation date to today. 0
				// (same day) sends a void carrying reference and date; any other value, including
				// a future date, sends a return that also carries the terminal id.
				DateTime noew = DateTime.Now.Date;
				DateTime selectdate = input.OperDate.Date;
				sdate = selectdate.Year + selectdate.Month.ToString().PadLeft(2, '0') + selectdate.Day.ToString().PadLeft(2, '0') + selectdate.Hour.ToString().PadLeft(2, '0') + selectdate.Minute.ToString().PadLeft(2, '0') + selectdate.Second.ToString().PadLeft(2, '0');
				TimeSpan ts = noew - selectdate;
				int Days = ts.Days;
				ls_jine = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
				string memo = input.Memo;
				// For a memo 12345678/<date>/<terminal>/03/999 the parts are reference, date,
				// terminal and Type, and 03 sends this call down the QR refund path.
				string[] array = memo.Split('/');
				if (array.Length < 4)
				{
					msg.MessageText = "请确认您是否输入有误!";
					return msg;
				}
				string bankType = array[3].Trim();
				// Scanned-wallet sales (Type 02, 03 or 04) need the cashier to re-enter
				// "code/order" for a QR refund (type 47). Card sales use type 04 instead. Input
				// with no slash is rejected with a message.
				if (bankType == "02" || bankType == "03" || bankType == "04")
				{
					FrmBankchooseretinput029 fmretinput = new FrmBankchooseretinput029();
					fmretinput.ShowDialog();
					string retinfo = fmretinput.retinfo;
					if (string.IsNullOrEmpty(retinfo))
					{
						MessageBox.Show("二维码信息为空,不能退货！");
						return msg;
					}

					// The cashier must enter code/order; only the first two slash-separated parts
					// are used.
					string[] retinfoattay = retinfo.Split('/');
					if (retinfoattay.Length < 2)
					{
						MessageBox.Show("请确认您是否输入有误!");
						return msg;
					}

					str.transType = fun(2, "47");
					str.QRCardNo = fun(50, retinfoattay[0]);
					str.QROrderNo = fun(50, retinfoattay[1]);
				}
				else
				{
					str.transType = fun(2, "04");
				}
				if (Days >= 0 && Days < 1)
				{
					msg.TransType = TransType.Cancel;
					str.transAmount = fun(12, ls_jine);
					// The length check comes on top of the four-part check: an eight-character
					// reference plus an eight-character date with two slashes is already 18
					// characters, so a memo must reach past them.
					if (input.Memo.Length > 18)
					{

						str.ReferNo = fun(8, array[0].ToString()); //系统流水号
						str.TransDate = fun(8, array[1].ToString()); //系统交易日期
					}
					else
					{
						msg.MessageText = "请确认您是否输入有误!";
						return msg;
					}
				}
				else
				{
					msg.TransType = TransType.Return;
					str.transAmount = fun(12, ls_jine);
					if (input.Memo.Length > 18)
					{
						str.ReferNo = fun(8, array[0].ToString()); //系统流水号
						str.TransDate = fun(8, array[1].ToString()); //系统交易日期
						str.TerminalId = fun(15, array[2].ToString()); //终端号
					}
					else
					{
						msg.MessageText = "请确认您是否输入有误!";
						return msg;
					}

				}

			}
			#endregion
			try
			{
				// Removing the old receipt first means no file from an earlier call is left at
				// file_path when this call returns.
				if (File.Exists(file_path))
				{
					File.Delete(file_path); // 删除小票文件
				}
				// The numeric return value is not examined; success is judged only from RspCode in
				// the response struct.
				li_ret = misposTrans(ref str, ref restr);
			}
			catch (Exception ex)
			{

				throw ex;
			}
			// Response char arrays carry trailing NUL padding from the native side, which
			// TrimEnd('\0') removes before the whitespace trim.
			string ResMsg = (new string(restr.RspMessage)).TrimEnd('\0').Trim();
			string RspCode = (new string(restr.RspCode)).TrimEnd('\0').Trim();

			// Both branches log the same fields; the card number and QR code are cut to their last
			// four characters before they are written.
			if (RspCode == "00")
			{
				
				string CardNo = (new string(restr.CardNo)).TrimEnd('\0').Trim();
				string amount = (new string(str.transAmount)).TrimEnd('\0').Trim();
				if (amount.Trim() == "")
				{
					amount = "000000000000";
				}
				// A short reference is filled with zeros to eight characters, so 1234 becomes
				// 12340000; this padded value is what goes into the Memo and ReferenceNo.
				string ReferNo = (new string(restr.ReferNo)).TrimEnd('\0').Trim().PadRight(8, '0');
				string transdate = (new string(restr.transdate)).TrimEnd('\0').Trim();
				string TerminalId = (new string(restr.TerminalId)).TrimEnd('\0').Trim();
				string QRCardNo = GetLastStr((new string(restr.QRCardNo)).TrimEnd('\0'), 4);
				string QROrderNo = (new string(restr.QROrderNo)).TrimEnd('\0').Trim();
                GLog.WriteLog(" 参数1：" + RspCode + " 参数2：" + ResMsg + " 参数3：" + GetLastStr(CardNo, 4) + " 参数4：" + amount + " 参数5：" + ReferNo + " 参数6：" + transdate + " 参数7：" + TerminalId + " 参数8：" + QRCardNo + " 参数9：" + QROrderNo);

			}
			else
			{
				string CardNo = (new string(restr.CardNo)).TrimEnd('\0').Trim();
				string amount = (new string(str.transAmount)).TrimEnd('\0').Trim();

				string ReferNo = (new string(restr.ReferNo)).TrimEnd('\0').Trim().PadRight(8, '0');
				string transdate = (new string(restr.transdate)).TrimEnd('\0').Trim();
				string TerminalId = (new string(restr.TerminalId)).TrimEnd('\0').Trim();
				string QRCardNo = GetLastStr((new string(restr.QRCardNo)).TrimEnd('\0'), 4);
				string QROrderNo = (new string(restr.QROrderNo)).TrimEnd('\0').Trim();
                GLog.WriteLog(" 参数1：" + RspCode + " 参数2：" + ResMsg + " 参数3：" + GetLastStr(CardNo, 4) + " 参数4：" + amount + " 参数5：" + ReferNo + " 参数6：" + transdate + " 参数7：" + TerminalId + " 参数8：" + QRCardNo + " 参数9：" + QROrderNo);

			}

			// returnbank.txt always ends up holding only this call's response message plus a fixed
			// suffix.
			string fileName = Application.StartupPath + "\\returnbank.txt";
			if (System.IO.File.Exists(fileName))
			{
				System.IO.File.Delete(fileName);
				System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ResMsg + "----北京捷文科技建行测试日志");
			}
			else
			{
				System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ResMsg + "----北京捷文科技建行测试日志");
			}

			// On failure the terminal's response code and message are joined with no separator, as
			// in 51 followed by the message text.
			if (RspCode != "00")
			{

				msg.MessageText = RspCode +  ResMsg;
				return msg;
			}
			//消费显示品牌
			if (RspCode == "00")
			{
				// Only money-moving transactions return card, reference and Memo details; query,
				// settle, sign-in and print results get the else branch with empty fields.
				if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					string CardNo = (new string(restr.CardNo)).TrimEnd('\0').Trim();
					string amount = (new string(str.transAmount)).TrimEnd('\0').Trim();
					if (amount.Trim() == "")
					{
						amount = "000000000000";
					}
					if (CardNo.Trim() == "")
					{
						// Code payments may return no card number; nineteen nines stand in so
						// CardNo is never empty.
						CardNo = "9999999999999999999";
					}
					string ReferNo = (new string(restr.ReferNo)).TrimEnd('\0').Trim().PadRight(8, '0');
					string transdate = (new string(restr.transdate)).TrimEnd('\0').Trim();
					string TerminalId = (new string(restr.TerminalId)).TrimEnd('\0').Trim();
					string QRCardNo = GetLastStr((new string(restr.QRCardNo)).TrimEnd('\0'), 4);
					string QROrderNo = (new string(restr.QROrderNo)).TrimEnd('\0').Trim();
					// A void or return keeps Type 00, so none of these branches runs and payway
					// and payname stay unset.
					if (Type == "01")
					{
						msg.payway = UnionPayType.YL1;
						msg.payname = "银联|银联卡";
					}
					else if (Type == "02")
					{
						msg.payway = UnionPayType.YL2;
						msg.payname = "银联|支付宝";
					}
					else if (Type == "03")
					{
						msg.payway = UnionPayType.YL3;
						msg.payname = "银联|微信支付";
					}
					else if (Type == "04")
					{
						msg.payway = UnionPayType.YL4;
						msg.payname = "银联|银联扫码";
					}
					decimal total = decimal.Round(Convert.ToDecimal(amount)/100,2);
					// This string becomes msg.Memo, and a later void or return splits it on
					// slashes. Its fourth part, Type, picks the QR refund path for 02–04 and the
					// card path for anything else.
					string amt = ReferNo + "/" + transdate + "/" + TerminalId +"/" + Type + "/" + "999";
					msg.Response = 1;
					msg.CardNo = CardNo;
					// The amount echoes the caller's input, not the terminal's reply.
					msg.Amount = input.Amount;
					msg.ReferenceNo = ReferNo;
					msg.PrintFile = file_path;
					msg.OperID = input.OperID;
					msg.OperName = input.OperName;
					msg.Memo = amt;

					msg.MessageText = "";
				}
				else
				{
					// Non-money transactions still report success with Response 1 and the receipt
					// path, but send back no card, amount or Memo.
					msg.Response = 1;
					msg.CardNo = "";
					msg.Amount = 0;
					msg.ReferenceNo = "";
					msg.PrintFile = file_path;
					msg.OperID = input.OperID;
					msg.OperName = input.OperName;
					msg.Memo = "";
					msg.MessageText =  "";
				}
				
			}
			else
			{

				msg.MessageText = "交易失败，响应码：" + RspCode + ResMsg;

			}
			return msg;
		}
		protected string Space(int count)
		{
			// PadLeft on an empty string yields count spaces; a negative count throws
			// ArgumentOutOfRangeException.
			string s = string.Empty.PadLeft(count, ' ');
			return s;
		}

		protected string GetLastStr(string str, int num)
		{
			int len = 0;
			// Returns the last num characters, so abcdef with num 4 gives cdef; a string of num
			// characters or fewer comes back unchanged.
			if (str.Length > num)
			{
				len = str.Length - num;
				str = str.Substring(len, num);
			}
			return str;
		}
	}
}
