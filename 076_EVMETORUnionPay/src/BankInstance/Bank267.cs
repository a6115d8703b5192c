/*
 * Drives a card and QR-code payment terminal through a native library. A generic transaction
 * request is mapped to a one-letter code, written into the fixed-width character fields of a
 * request structure, and sent in one native call. The response structure is then turned back into
 * a generic result. Request picks the code, and CallMeth does all field filling, dialogs, the
 * native call and response parsing, helped by the right-padding helpers fun and Space. On a
 * successful card or QR payment, the result's Memo is built in the same slash-separated layout
 * that a later cancel or return splits apart, so that string carries state from one transaction to
 * the next. Both structures must keep the field order and sizes of the native layout.
 */
using System;
using System.Runtime.InteropServices;
using BankUtil;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;
using System.Net.Sockets;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Reports bank code "267" with NeedRefNo false. Every transaction goes through Request into
    /// CallMeth, which can open modal dialogs for payments and QR refunds, so it has to run on a
    /// thread that can show Windows Forms UI.
    /// </summary>
    public class Bank267 : BankBase
    {
        public Bank267()
        {
            BankCode = "267";
            BankName = "北京捷文科技MIS接口（Ver 3.24）";
            NeedRefNo = false;
        }

        public override BankParm Request(BankParm input)
        {
            // Maps the generic type to the one-letter code that CallMeth switches on. Printing the
            // last receipt and printing a given transaction both use "P", so both take the same
            // path and a result for either reports PrintLast.
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.Settle: return CallMeth(input, "0");
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                // Any unlisted type returns at once with the "no such interface" text and never
                // reaches the native library.
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// 输入请求需要Struct的结构，
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// This is the request layout, passed by reference to the native call. Field order and
            /// each SizeConst fix the offsets the library reads, so inserting, reordering or
            /// resizing a field shifts every field after it. Values written through fun are meant
            /// to fit the SizeConst of their field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] transType;							// 交易类型 2 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] funcid;								// 功能编码 4 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] transAmount;						// 交易金额 12
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] TipAmount;							// 卡受理方自己定义的佣金(目前不支持，传空)	12 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] TransDate;					// 交易日期 8
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] MisTraceno;		// 流水号 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)] public char[] CardNo;							// 卡号 19 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] ExpDate;							// 卡有效期 4 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)] public char[] Track2;					// 二磁道 37 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)] public char[] Track3;				// 三磁道 104
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] ReferNo;						// 退货原支付记录的参考号 8(退货时传原交易参考号 否则传空)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] AuthNo;						// 原授权码 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] Multild;					// 终端指定金管：传空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] TerminalId;					//本接口PosID 15
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] InstallmentTimes;			//分期付款期数 传空 2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] PreInput;					// 用户自定义信息,请传空 256
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] AddDatas;					// 消息扩展区 256
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QRCardNo;					// 二维码：QRCodeInfo; 银联码：银行卡序列号+[空格]+检验码+[空格]+银行行号; 51Pay:51pay_F5Code; 保留字段：试用于以后的第三方支付接口第个类别用户自定义的信息 50
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QROrderNo;					// 二维码需要打印在小票上的特殊标识 50
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public char[] PrnFeatureData;			// 打印小票的特征字符串 512
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)] public char[] BillInfo;					// 特定获取账单金额所需要的信息(账日完整月份[10字符]电表底数[10字符]抄表日期[8字符])[返回:卡折扣金额[6]+现金折扣金额[6]+总共的原金额[12]]
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] platId;                     // 平台ID，非空
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] operId;                     // 操作员ID，非空
        }
        /// <summary>
        /// 交易返回的参数
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// This is the response layout, filled by the native call, and the same ordering rule
            /// applies. CallMeth reads only RspCode and RspMessage, plus CardNo, ReferNo,
            /// transdate, TerminalId and Channel for codes C, D and R.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] TransType;							// 交易类型 2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)] public char[] CardNo;							// 卡号 19
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] Amount;							// 交易金额 12
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] TipAmount;							// 佣金 12
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] transTime;		// 交易日期时间 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] transdate;		// 交易日期时间 8
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] ExpDate;							// 卡有效期 4
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)] public char[] Track2;					// 二磁道 37
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)] public char[] Track3;				// 三磁道 104
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] public char[] ReferNo;						// 参考号 8
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] AuthNo;						// 授权码 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] RspCode;						// 响应码 2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] TerminalId;					// 终端号 15
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] MerchantId;					// 商户号 12
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] public char[] YLMerchantId;				// 银联商户号 15
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public char[] InstallmentTimes;			// 分期付款期数 2
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] TCData;					// DBCR和TC数据 256
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] MerchantNameEng;			// 英文商户名称 50
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)] public char[] MerchantNameChs;			// 中文商户名称 40
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] TerminalTraceNo;				// 终端流水号 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] public char[] TerminalBatchNo;				// 终端批次号 6
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] public char[] IcCardId;					// IC卡入口 4
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)] public char[] BankName;					// 银行名称 40
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] TransName;					// 交易名称 20
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] CardType;					// 卡类型 20
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)] public char[] TotalInfo;					// 交易统计信息 800
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)] public char[] RspMessage;				// 交易响应信息 100
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)] public char[] Remark;					// 报表打印信息、预约账单号（都是一串字符） 300
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)] public char[] WTrace;						// 工行参考号 24
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)] public char[] AIDDAT;						// 应用IC应用标识 34
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] APPLBL;						// 应用标签 20
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] APPNAM;						// 应用名称 20
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] ElecTotal;					// 电子现金余额 32
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] public char[] SettleAmount;				// 转账应收应付金额 12
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] public char[] QROrderNo;					// 二维码需要打印在小票上的特殊标识 50
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)] public char[] QRMemo;					// 给每种交易的一些备注字段 300
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)] public char[] RefNum;						// 第三方唯一标示 23
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public char[] Channel;						// 扫码交易由系统自定义的渠道类型: 1:C扫B(二维码工行C扫B) 2:C扫B(银联二维码C扫B) 3:B扫C(pos主扫) 4:B扫C(二维码被扫) 5:C扫B(银联码银联C扫B) 1
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] platId;                    //平台ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)] public char[] operId;                     // 操作员ID，非空
        }
        /// <summary>
        /// The library is loaded from an absolute path on first use. A missing file or entry point
        /// therefore appears as an exception inside the try around the call in CallMeth, which
        /// reports it as a connection failure.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /************
         * c#调用外部dll需要注明格式，StdCall可能也需要加CharSet = CharSet.Ansi因为DLL设置了0
        */

        char[] fun(int len, string str)
        {
            // Pads with spaces on the right up to len; fun(8, "1234") gives "1234" followed by
            // four spaces. A string longer than len is returned whole, not cut.
            return str.PadRight(len, ' ').ToCharArray();
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only when the terminal answers "00". Every early
            // return leaves it at 0, with either a message text or a message box already shown.
            BankParm output = new BankParm();
            MIS_POS_STR transdata = new MIS_POS_STR();       // 交易输出结构体
            MIS_POS_RESTR transresdata = new MIS_POS_RESTR();   // 交易返回结构体
            output.Response = 0;
            String ls_amount = string.Empty;
            // The position id and operator id are trimmed and padded to 20 characters to fill
            // platId and operId, which are sent with every transaction type.
            String ls_platId = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            String ls_operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            transdata.platId = new char[20];
            transdata.platId = fun(20, ls_platId);
            transdata.operId = new char[20];
            transdata.operId = fun(20, ls_operId);
            // This receipt path is returned as PrintFile on success and is deleted before each
            // native call.
            string ls_log_file = @"c:\gmc\ICBCPRTTKT.txt";
            // ls_payType becomes the fourth memo segment. It is "00" by default, "01" for a card
            // payment, "02" to "05" for QR payments, or, for cancel and return, the value read
            // back from the original memo.
            string ls_payType = "00";
            string ls_QRCardNo = "";
            switch (ls_transType)
            {
                case "C": //消费
                    output.TransType = TransType.Pay;
                    // The amount is converted to cents and left-padded to 12 digits: 12.34 becomes
                    // 1234 and then "000000001234". Convert.ToInt32 rounds to nearest with ties to
                    // even, so 0.125 gives 12.
                    String ls_tmpCash1 = Convert.ToInt32(input.Amount * 100).ToString();
                    ls_amount = ls_tmpCash1.ToString().PadLeft(12, '0');
                    transdata.transType = fun(2, "05");
                    transdata.transAmount = fun(12, ls_amount);
                    // The chooser dialog returns either the exact ordinary-payment text or a
                    // slash-separated string. An empty choice aborts with a message box and leaves
                    // Response at 0.
                    FrmBankchoose029 frmBankchoose = new FrmBankchoose029();
                    frmBankchoose.ShowDialog();
                    string bankNo = frmBankchoose.bankNo;
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                    if (bankNo == "普通支付01")
                    {
                        ls_payType = "01";
                        transdata.transType = fun(2, "05");
                    }
                    else
                    {
                        ls_payType = "02";
                        // For a QR payment, the part after the first slash is taken as the scanned
                        // code. It goes into QRCardNo, and the type code changes from 05 to 46.
                        string[] bankInfo = bankNo.Split('/');
                        ls_QRCardNo = bankInfo[1];
                        transdata.QRCardNo = fun(50, ls_QRCardNo.Trim() + Space(50 - ls_QRCardNo.Trim().Length));
                        transdata.transType = fun(2, "46");
                        // The classifier's text picks the pay code in order of comparison: the
                        // first label gives 02, the second 03, the third 04, and anything else 05.
                        string qrType = Util.confirmPayType(ls_QRCardNo);
                        if (qrType == "支付宝")
                        {
                            ls_payType = "02";
                        }
                        else if (qrType == "微信")
                        {
                            ls_payType = "03";

                        }
                        else if (qrType == "银联码")
                        {
                            ls_payType = "04";

                        }
                        else
                        {
                            ls_payType = "05";

                        }
                    }
                    break;
                case "D":    //撤销
                case "R":    //退货
                    // Cancel and return share this branch. The TransType set here is provisional;
                    // the non-QR return path sets it to Return further down.
                    output.TransType = TransType.Cancel;
                    DateTime D1 = DateTime.Now.Date;
                    DateTime D2 = input.OperDate.Date;

                    // dDay counts whole calendar days from the original OperDate to today. The
                    // same day gives 0 and a void. An earlier day gives a return, and a future
                    // OperDate gives a negative value that also falls into the return branch.
                    int dDay = (D1 - D2).Days;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //处理memo字段
                    string[] ss1 = input.Memo.Split('/');
                    if (ss1.Length < 4)
                    {
                        output.MessageText = "请确认您是否输入有误!";
                        return output;
                    }
                    //银联二维码
                    string QRSource = ss1[3].Trim();
                    ls_payType = QRSource;
                    // Codes 02 to 05 mark a QR-based original. Its refund data is typed into a
                    // dialog as "code/order" instead of being taken from the memo, and is sent as
                    // type 47 with the requested amount.
                    if (QRSource == "02" || QRSource == "03" || QRSource == "04" || QRSource == "05")
                    {
                        output.TransType = TransType.Cancel;
                        FrmBankchooseretinput029 form = new FrmBankchooseretinput029();
                        form.ShowDialog();
                        string retinfo = form.retinfo;
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                        string[] qrInfo = retinfo.Split('/');
                        if (qrInfo.Length < 2)
                        {
                            MessageBox.Show("请确认您是否输入有误!");
                            return output;
                        }
                        transdata.transType = fun(2, "47");
                        transdata.QRCardNo = fun(50, qrInfo[0]);
                        transdata.QROrderNo = fun(50, qrInfo[1]);
                        transdata.transAmount = fun(12, ls_amount);
                    }
                    else
                    {
                        // Card originals use type code 04 in both the void and the return branch.
                        // The two differ only in the memo checks and in which fields are filled.
                        transdata.transType = fun(2, "04"); //04撤销

                        if (dDay >= 0 && dDay < 1)  //撤销
                        {
                            output.TransType = TransType.Cancel;
                            transdata.transAmount = fun(12, ls_amount);

                            // Because ss1 already has at least four segments, only the
                            // longer-than-18-characters test can fail here.
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                            {
                                transdata.ReferNo = fun(8, ss1[0].ToString());
                                transdata.TransDate = fun(8, ss1[1].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }
                        else //退货
                        {
                            // A return also sends the original terminal id from ss1[2]; as with
                            // the void, the length test is the only one that can fail.
                            output.TransType = TransType.Return;
                            transdata.transAmount = fun(12, ls_amount);

                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                            {
                                transdata.ReferNo = fun(8, ss1[0].ToString());
                                transdata.TransDate = fun(8, ss1[1].ToString());
                                transdata.TerminalId = fun(15, ss1[2].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }
                    }

                    break;
                case "I": //查询余额
                    output.TransType = TransType.Query;
                    // Balance query, settlement and sign-in send only the type code plus platId
                    // and operId; the amount and card fields stay unset.
                    transdata.transType = fun(2, "10");

                    break;
                case "0"://金额汇总
                    output.TransType = TransType.Settle;
                    transdata.transType = fun(2, "15");
                    break;
                case "P": //上笔小票打印
                    output.TransType = TransType.PrintLast;
                    transdata.transType = fun(2, "13");
                    // Takes the first 8 chars of the reference. A shorter value is sent padded
                    // with spaces.
                    if (input.ReferenceNo.Length > 0)
                    {
                        transdata.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }
                    break;
                case "A": //签到 
                    output.TransType = TransType.SignIn;
                    transdata.transType = fun(2, "09");
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                // Deleting the receipt file first means any file found at this path afterwards was
                // written during this call.
                if (File.Exists(ls_log_file))
                {
                    File.Delete(ls_log_file);
                }
                // The request is logged before the call and the response after it. An exception
                // from logging, from loading the library or from the call itself lands in the
                // catch, returning Response 0 with the exception text.
                GLog.GetTData<MIS_POS_STR>(transdata, "传入数据:");
                // The uint return value is not read; success is judged only from RspCode.
                misposTrans(ref transdata, ref transresdata);
                GLog.GetTData<MIS_POS_RESTR>(transresdata, "传出数据:");
            }
            catch (Exception e)
            {
                string ls_msg = "连接银联pos失败:" + e.Message;
                output.MessageText = ls_msg;
                return output;
            }
            // The native side fills fixed-size char arrays, so each field is turned into a string
            // and stripped of trailing NULs, then whitespace, before it is compared.
            string ls_responseMsg = new string(transresdata.RspMessage);
            string ls_responseMsg2 = ls_responseMsg.TrimEnd('\0').Trim();

            string ls_response = new string(transresdata.RspCode);
            string ls_response2 = ls_response.TrimEnd('\0').Trim();
            // Only "00" counts as success. Any other code, including an empty one, yields the
            // failure text with the code and the terminal message joined together.
            if (ls_response2 == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_data = new string(transresdata.CardNo);
                    string ls_data2 = ls_data.TrimEnd('\0').Trim();
                    if (ls_data2.Trim() == "")
                    {
                        // A blank card number is replaced by nineteen 9s, so a successful C, D or
                        // R result always carries a non-empty CardNo.
                        ls_data2 = "9999999999999999999";
                    }
                    string ls_referNo = new string(transresdata.ReferNo);
                    // The reference is padded with '0' to 8 characters, so "1234" becomes
                    // "12340000". This is the value a later cancel reads back as ss1[0] and sends
                    // as ReferNo for a void.
                    string ls_referNo2 = ls_referNo.TrimEnd('\0').Trim().PadRight(8, '0'); //参考号
                    string ls_transdate = new string(transresdata.transdate);
                    string ls_transdate2 = ls_transdate.TrimEnd('\0').Trim();
                    string ls_posId = new string(transresdata.TerminalId);
                    string ls_posId2 = ls_posId.TrimEnd('\0').Trim();
                    string ls_channel = new string(transresdata.Channel);
                    string ls_channel2 = ls_channel.TrimEnd('\0').Trim();
                    string ls_type = "银联卡";
                    // The channel code picks the label stored as the fifth memo segment. Channel 4
                    // gives one wallet label unless ls_payType is "02", which gives the other. Any
                    // code other than 1, 2 or 4 keeps the bank-card label.
                    if (ls_channel2 == "1")
                    {
                        ls_type = "工银二维码";
                    }
                    else if (ls_channel2 == "2")
                    {
                        ls_type = "银联二维码";
                    }
                    else if (ls_channel2 == "4" && ls_payType != "02")
                    {
                        ls_type = "微信支付";
                    }
                    else if (ls_channel2 == "4")
                    {
                        ls_type = "支付宝";
                    }
                    // The result has the form "12340000/date/terminal/01/label", whose first four
                    // segments are what the cancel and return branch splits into ss1.
                    string memo = ls_referNo2 + "/" + ls_transdate2 + "/" + ls_posId2 + "/" + ls_payType + "/" + ls_type;
                    output.Response = 1;

                    output.CardNo = ls_data2;
                    // Amount is echoed from the request, not read from the terminal's Amount
                    // field.
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_referNo2;
                    output.PrintFile = ls_log_file;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                }
                else
                {
                    // Non-payment types that succeed report Response 1 with a blank card,
                    // reference and memo and an Amount of 0, but PrintFile still points at the
                    // receipt path.
                    output.Response = 1;

                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_log_file;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";

                }


            }
            else
            {
                output.MessageText = "交易失败，响应码：" + ls_response2 + ls_responseMsg2;
            }
            return output;
        }

        /// <summary>
        /// 自定义的右侧补最大长度空格函数
        /// </summary>
        /// <param name="count">补多少个空格</param>
        /// <returns>返回的字符串信息是在右边拼接了空格</returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces, and a count of 0 gives an empty
            // string.
            string temp = string.Empty.PadLeft(count, ' ');
            return temp;
        }

        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters: "123456789" with num 4 gives "6789". A string of
            // length num or shorter comes back unchanged.
            int ll_pos = 0;
            if (str.Length > num)
            {
                ll_pos = str.Length - num;
                str = str.Substring(ll_pos, num);
            }
            return str;
        }


    }
}
