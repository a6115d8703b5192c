/*
 * Sends payments, refunds, queries, settlement, sign-in and reprints either to the native
 * misposTrans export or, for trade type "02", through the ICBCPay forms. Request turns the
 * TransType into a one-letter code, and CallMeth fills a fixed-width MIS_POS_STR, calls the DLL
 * and reads MIS_POS_RESTR back. For pays and refunds the success memo is a '/'-separated record:
 * reference, date, terminal, trade type and channel, or parCode, order number, cents, "02" and a
 * marker. A later refund splits that memo to rebuild the original transaction's keys, so both
 * formats must stay in step.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using dotNetPOS;
using EVMETOR.UnionPay;
using EVMETOR.UnionPay.ICBCPay;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank264:BankBase
    {

        /// <summary>
        /// Right-pads with spaces to len characters. Longer strings are returned at full length,
        /// not cut.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return (str.PadRight(len,' ').ToCharArray());
        }

        /// <summary>
        /// Sets the code, name and reference-number flag that BankBase exposes for this bank.
        /// </summary>
        public Bank264()
        {
            this.BankCode = "264";
            this.BankName = "工银二维码被扫支付+3.25";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Loads the DLL from a fixed absolute path with the stdcall convention. Both structs are
        /// passed by reference, so the native side fills str_output in place.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Maps TransType to the letter CallMeth switches on. PrintLast and PrintTheTrans share
        /// "P", and Settle uses the digit "0".
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
            }
            // Unlisted types return a message without touching the device.
            return new BankParm { MessageText = "没有此接口" };
        }

        #region 调用方法

        /// <summary>
        /// Returns a BankParm whose Response is 1 only on success. Trade type "02" returns straight
        /// after the forms, and every other path goes through misposTrans and checks its response
        /// code.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm request = new BankParm();
			MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            UInt32 response;
            ICBCPayRetParam icbcRet = new ICBCPayRetParam();
            request.Response = 0;
            int payAmount;
            //平台标识
            string platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            //操作员号
            string operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            str_input.platId = new char[20];
            str_input.platId = fun(20, platId);
            str_input.operId = new char[20];
            str_input.operId = fun(20, operId);
            // Deleted before each native call, so the file present afterwards comes from that
            // call.
            string printFile = "c:\\gmc\\ICBCPRTTKT.txt";
            // Builds a fourteen-character timestamp: four-digit year, then zero-padded month, day,
            // hour, minute and second.
            string orderTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            orderTime = orderTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            // Despite its name, payTime later holds the amount in cents as 12 digits. For example
            // 12.34 becomes 1234 and then "000000001234".
            string payTime = "".PadRight(12, '0');
            // "00" is the default. Pays set "01" or "02", and refunds copy it from the stored
            // memo. "02" alone selects the form path after the switch.
            string tradeType = "00";
            switch (ls_transType)
            {
                case "C":
                    request.TransType = TransType.Pay;
                    // Convert.ToInt32 rounds a half-cent to even, so 12.345 gives 1234.
                    payAmount = Convert.ToInt32(input.Amount * 100);
                    payTime = payAmount.ToString().PadLeft(12, '0');
                    str_input.transType = fun(2,"05");
                    str_input.transAmount = fun(12, payTime);
					FrmBankchoose159 bankFrm = new FrmBankchoose159();
					bankFrm.ShowDialog ();
					string aa = bankFrm.bankNo;
					bankFrm.Dispose ();
					// Closing the chooser without a choice aborts with Response 0.
					if (string.IsNullOrEmpty (aa)) {
						MessageBox.Show ("未选择交易方式！");
						return request;
					}
					// Only this exact label keeps the native card path. Any other choice takes the
					// "02" form path and never calls the DLL.
					if (aa == "01银联消费") {
						tradeType = "01";
						str_input.transType = fun (2, "05");
					} else {
						tradeType = "02";
						var iCBCPayInit = new FrmICBCPayInit (input);
						iCBCPayInit.ShowDialog ();
						icbcRet = iCBCPayInit.RetInfo;
						iCBCPayInit.Dispose ();
					}
                    break;
                case "D":
                case "R":
                    request.TransType = TransType.Cancel;
                    DateTime now = DateTime.Now;
					DateTime operDate = input.OperDate.Date;
                    DateTime today = now.Date;
                    DateTime operDay = operDate.Date;
                    // operDate is already a date, so the time part of this timestamp is always
                    // 000000.
                    orderTime = operDate.Year.ToString() + operDate.Month.ToString().PadLeft(2, '0') + operDate.Day.ToString().PadLeft(2, '0');
                    orderTime = orderTime + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');
                    TimeSpan dayGap = today - operDay;
                    // Whole days between the original pay day and today. 0 means the same day.
                    int ts = dayGap.Days;
					payAmount = Convert.ToInt32(input.Amount * 100);
                    payTime = payAmount.ToString().PadLeft(12, '0');
					// Memo is the string this class stored on the original payment:
					// ref/date/terminal/tradeType/channel. A memo with fewer than four parts
					// returns the refund-information error.
					string[] memoParts = input.Memo.Split('/');
					if (memoParts.Length < 4)
					{
						request.MessageText = "退款信息有误!";
						return request;
					}
					tradeType = memoParts[3].Trim();
					if (tradeType == "02") {
						request.TransType = TransType.Return;
						// A "02" memo needs five fields with the marker last, exactly as written
						// after a successful form payment.
						string[] refInfo = input.Memo.Split('/');
						string batchNo = string.Empty;
						string ticket = string.Empty;
						string transDate = string.Empty;

						string branch = string.Empty;
						string flag = string.Empty;

						if (refInfo.Length >= 5)
						{
							batchNo = refInfo[0];
							transDate = refInfo[1];
							flag = refInfo[2];

							branch = refInfo[4];
							if (branch != "ICBCPayRetInfo")
							{
								request.MessageText = "退款信息有误!";
								return request;
							}
							else
							{
								// The values read from the memo are written onto the form's
								// result, so the result memo keeps the original parCode and order
								// number.
								var frmICBCPayManager = new FrmICBCPayManager(input, "");
								frmICBCPayManager.ShowDialog();
								icbcRet = frmICBCPayManager.Ret;
								frmICBCPayManager.Dispose();
								icbcRet.parCode = batchNo;
								icbcRet.orderNo = ticket;
								icbcRet.orderNo_SX = transDate;
							}
						}
						else
						{
							request.MessageText = "退款信息有误!";
							return request;
						}
					} else {
						// Native refunds use code "04" whether they end up as a cancel or a
						// return.
						str_input.transType = fun(2, "04");
						// A same-day refund is sent as a cancel with the reference and date. Any
						// other gap, including a negative one, becomes a return that also needs
						// the terminal id.
						if (ts >= 0 && ts < 1)
							{
								request.TransType = TransType.Cancel;
								str_input.transAmount = fun(12, payTime);
								// Memo fields 0, 1 and 2 come from the native success memo:
								// reference, transaction date and terminal id.
								if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
								{
									str_input.ReferNo = fun(8, memoParts[0].ToString());
									str_input.TransDate = fun(8, memoParts[1].ToString());
								}
								else
								{
									request.MessageText = "请确认您是否输入有误!";
									return request;
								}
							}
							else
							{
								request.TransType = TransType.Return;
								str_input.transAmount = fun(12, payTime);
								if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
								{
									str_input.ReferNo = fun(8, memoParts[0].ToString());
									str_input.TransDate = fun(8, memoParts[1].ToString());
									str_input.TerminalId = fun(15, memoParts[2].ToString());
								}
								else
								{
									request.MessageText = "请确认您是否输入有误!";
									return request;
								}
							}
					}
					break;
                case "I":
                    request.TransType = TransType.Query;
                    // Query, settle, reprint and sign-in only set their two-digit code and pass
                    // straight to the DLL.
                    str_input.transType = fun(2, "10");
                    break;
                case "0":
                    request.TransType = TransType.Settle;
                    str_input.transType = fun(2, "15");
                    break;
                case "P":
                    request.TransType = TransType.PrintLast;
                    str_input.transType = fun(2, "13");
					if (input.ReferenceNo.Length > 0) {
						// Only the first eight characters of the reference are sent for a reprint.
						str_input.ReferNo = fun (8,input.ReferenceNo.Substring (0, 8));
					}
                    break;
                case "A":
                    request.TransType = TransType.SignIn;
                    str_input.transType = fun(2, "09");
                    break;
                default:
                    request.MessageText = "没有此交易类型";
                    return request;
            }

			// The form path ends here. Status "02" is treated as success, and the DLL and print
			// file are not used.
			if (tradeType == "02") {
				if (icbcRet.status == "02") {
					// Amount in cents for the memo, for example 12.34 gives "1234".
					string ss = SISString.TryStr (SISString.TryInt(input.Amount *100));
							request.Response = 1;
							request.CardNo = "99999999999999999999";
							request.Amount = input.Amount;
							request.ReferenceNo = string.IsNullOrEmpty(icbcRet.orderNo_SX ) ? string.Empty : icbcRet.orderNo_SX;
							request.OperID = input.OperID;
							request.OperName = input.OperName;
							// This five-field layout is what the "02" refund branch checks,
							// including the literal marker in the last field.
							request.Memo = icbcRet.parCode + "/" + icbcRet.orderNo_SX + "/" + ss + "/" + tradeType + "/" + "ICBCPayRetInfo";
							request.MessageText = request.TransType == TransType.Pay ? "付款成功！" : "退款成功！";
					// The payway and payname are set only when jalvinoPayType is 3 and a parCode
					// is present. Trim throws if parCode is null.
					if (!string.IsNullOrEmpty (icbcRet.parCode.Trim ()) && input.jalvinoPayType == 3) {
						string payType = Util.confirmPayType (icbcRet.parCode);
						if (payType == "支付宝") {
							request.payway = UnionPayType.YL2;
							request.payname = "银联|支付宝";
						} else if (payType == "微信") {
							request.payway = UnionPayType.YL3;
							request.payname = "银联|微信";
						} else {
							request.payway = UnionPayType.YL4;
							request.payname = "银联|银联码";
						}
					}
				} else {
					request.MessageText = icbcRet.Msg;
				}
				return request;
			}
            //调用银联pos
            try
            {
				if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }

                // The input and output structs are logged around the call for tracing.
                GLog.GetTData<MIS_POS_STR>(str_input, "传入数据:");
                response = misposTrans(ref str_input, ref str_output);
                GLog.GetTData<MIS_POS_RESTR>(str_output, "传出数据:");
            }
            catch (System.Exception e)
            {
                string errMsg = "连接银联pos失败:" + e.Message;

                request.MessageText = errMsg;
                return request;
            }
            // The native buffers are NUL-padded fixed arrays, so trailing NULs and spaces are
            // stripped before comparing.
            string outRespMessage = new string(str_output.RspMessage).TrimEnd('\0').Trim();
            string outRespCode = new string(str_output.RspCode).TrimEnd('\0').Trim();

            // "00" is the only response code treated as success.
            if (outRespCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
				{
					
					string outCardNo = new string(str_output.CardNo).TrimEnd('\0').Trim();
					if(outCardNo.Trim()==""){
						// An empty card number is replaced by nineteen nines.
						outCardNo = "9999999999999999999";
					   }
					// Short references are padded with '0' to eight characters, for example
					// "12345" becomes "12345000", so a later refund can send them as an
					// 8-character ReferNo.
					string outRefNo = new string(str_output.ReferNo).TrimEnd('\0').Trim().PadRight(8,'0');
					string outTransDate = new string(str_output.transdate).TrimEnd('\0').Trim();
					string outTerminalId = new string(str_output.TerminalId).TrimEnd('\0').Trim();
                    string channel = new string(str_output.Channel).TrimEnd('\0').Trim();
					
                    string payChannel = "银联卡";
                    // Channel digits 1 to 4 map to labels. Anything else keeps the card label.
                    if (channel == "1")
                    {
                        payChannel = "工银二维码";
                    }
                    else if (channel == "2")
                    {
                        payChannel = "银联二维码";
                    }
		            else if (channel == "3")
                    {
                        payChannel = "微信支付";
                    }
		            else if (channel == "4")
                    {
                        payChannel = "支付宝";
                    }

                    // The field order must match the refund branch, which reads reference, date
                    // and terminal at indexes 0 to 2 and the trade type at index 3.
                    string memoValue = outRefNo + "/" + outTransDate + "/" + outTerminalId + "/" + tradeType+ "/"+ payChannel;
                    request.Response = 1;
                    request.CardNo = outCardNo;
                    request.Amount = input.Amount;
                    request.ReferenceNo = outRefNo;
                    request.PrintFile = printFile;
                    request.OperID = input.OperID;
                    request.OperName = input.OperName;
                    request.Memo = memoValue;
                    request.MessageText = "";
                }
                else
                {
                    // Query, settle, reprint and sign-in succeed with empty card, reference and
                    // memo and a zero amount, but still point at the printer file.
                    request.Response = 1;
                    request.CardNo = "";
                    request.Amount = 0.0M;
                    request.ReferenceNo = "";
                    request.PrintFile = printFile;
                    request.OperID = input.OperID;
                    request.OperName = input.OperName;
                    request.Memo = "";
                    request.MessageText = "";
                }
            }
            else
            {
                // The failure message carries the device's code and text.
                request.MessageText = "交易失败，响应码：" + outRespCode + outRespMessage;
            }

            return request;
        }
        #endregion
     

        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
        /// <summary>
        /// Keeps the last num characters, for example ("ABCDEFG", 3) gives "EFG". Shorter strings
        /// come back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int temp = 0;
            if (str.Length > num)
            {
                temp = str.Length - num;
                str = str.Substring(temp, num);
            }
            return str;
        }

        #region 结构体

        /// <summary>
        /// Output record filled in place by misposTrans. These structs use the default sequential
        /// Ansi layout, so each char[] becomes a fixed run of single-byte characters of its
        /// SizeConst length. Field order and sizes must match the native record exactly, or every
        /// later field is read from the wrong offset.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Amount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] transdate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate; //有效期

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            /// <summary>
            /// Two characters. CallMeth treats "00" as success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;

            /// <summary>
            /// Fields such as this, TotalInfo and Remark are marshaled but not read by CallMeth.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo; //终端流水号:原终端流水号供撤销交易、隔日退货、退货撤销和冲正交易使用

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;


            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] BankName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;



            //二维码相关信息收集
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] Channel;//支付渠道1工行银联，2银联二维码，3微信，4支付宝

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// Input record passed by reference to misposTrans. Field order and SizeConst values must
        /// match the native layout. CallMeth fills only transType, transAmount, ReferNo, TransDate,
        /// TerminalId, platId and operId, depending on the operation.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;

            /// <summary>
            /// Eight characters. Refunds and reprints fill it from the memo or from ReferenceNo.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;

            /// <summary>
            /// Fifteen characters, sent only for returns that are not same-day.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
            public char[] PrnFeatureData;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)]
            public char[] BillInfo;

            /// <summary>
            /// Filled from PosID padded to 20 characters. operId is filled the same way from
            /// OperID.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        #endregion 结构体
    }
}
