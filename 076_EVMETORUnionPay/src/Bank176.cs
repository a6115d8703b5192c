/*
 * Drives a card and QR-code payment terminal through the native MisPosInterface call in
 * KeeperClient.DLL. Request maps each supported TransType to a one-letter code for CallMeth.
 * CallMeth fills a fixed-width MIS_POS_STR, deletes the old receipt file, makes one native call
 * and turns the returned MIS_POS_RESTR into a BankParm. For a sale the cashier picks a payment
 * method in FrmBankchoose176, and on success that method name and the terminal's trace or order
 * numbers are stored in Memo as slash-separated text. Cancel and return read that same Memo back
 * to find the original transaction, so the written and parsed formats must stay in step.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 捷文科技商场MIS建行接口V01.10
    /// </summary>
    public class Bank176 : BankBase
    {
        /// <summary>
        /// BankCode is also the prefix of the log lines written before and after the native call.
        /// </summary>
        public Bank176()
        {
            BankCode = "176";
            BankName = "捷文科技商场MIS建行接口V01.10";
            NeedRefNo = false;
        }

        /// <summary>
        /// Turns the caller's TransType into the single letter CallMeth switches on. Both reprint
        /// kinds share "P", and CallMeth then tells them apart by whether ReferenceNo is empty. Any
        /// other TransType returns a BankParm with only MessageText set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:         // 消费
                    return CallMeth(input, "C");
                case TransType.Cancel:        // 撤销
                    return CallMeth(input, "D");
                case TransType.Return:      // 退货
                    return CallMeth(input, "R");
                case TransType.Query:       // 余额查询
                    return CallMeth(input, "I");
                case TransType.QueryLast:   // 查询最后一笔交易
                    return CallMeth(input, "Q");
                case TransType.SignIn:      // 签到
                    return CallMeth(input, "A");
                case TransType.Settle:      // 结算
                    return CallMeth(input, "0");
                case TransType.PrintLast:   // 重打印最后一张  
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans:   // 签购单重打印 
                    return CallMeth(input, "P");
            }
            return new BankParm() { MessageText = "没有此接口" };
        }

        /// <summary>
        /// Builds and sends one request. It sets the common header fields, then a per-letter switch
        /// sets the request code and any reference fields. A sale adds fields for the chosen
        /// payment method, and cancel or return adds the original transaction's fields parsed from
        /// input.Memo. Then comes the native call and the reading of its reply. Every early exit
        /// returns with Response still 0, so callers can treat 0 as not done, whichever check
        /// failed.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm returnData = new BankParm();
            returnData.Response = 0;
            
            String isOK;
            String ls_cardno; 
            String ls_refno;
            // Fixed receipt path: deleted before the native call and reported as PrintFile on
            // success; this method never writes to it.
            String printFilename = "c:\\gmc\\xyprint.txt";
            int li_amt; // 金额
            MIS_POS_STR struct_input = new MIS_POS_STR();
            MIS_POS_RESTR struct_output = new MIS_POS_RESTR();

            // Each funEOC call in this method passes a width equal to the target array's SizeConst
            // (16 here for CashPcNum and CashierNum), keeping values in step with the marshalled
            // field sizes.
            struct_input.CashPcNum = Util.funEOC(input.PosID.Trim(), 16, ' ', false);
            struct_input.CashierNum = Util.funEOC(input.OperID.Trim(), 16, ' ', false);

            string bankNo = string.Empty;
            FrmBankchoose176 frmbank = null;
            DateTime now = System.DateTime.Now;
            // Default merchant order number: the 18-character local timestamp (year down to
            // ten-thousandths of a second) in the 31-wide field; the "Q" branch replaces it with
            // the caller's reference number.
            struct_input.MerOrderID = Util.funEOC(now.ToString("yyyyMMddHHmmssffff"), 31, '0', true);

            switch (ls_transType)
            {
                case "C":                       // 消费
                    returnData.TransType = TransType.Pay;
                    // The form is modal; its bankNo names the chosen payment method and is empty
                    // when the cashier backs out, which ends the call here before any native call.
                    // The form stays undisposed on success because the sale block below still
                    // reads QrCode and Prefer from it.
                    frmbank = new FrmBankchoose176();
                    frmbank.ShowDialog();
                    bankNo = frmbank.bankNo;
                    if (string.IsNullOrEmpty(bankNo))
                    {
                        returnData.MessageText = "收银员取消交易!";
                        frmbank.Dispose();
                        return returnData;
                    }
                    break;
                // Nothing is set here; the cancel/return block after this switch fills the request
                // code and original-transaction fields from input.Memo.
                case "D":                       // 撤消
                case "R":                       // 退货

                    break;
                case "I":                       // 查询余额
                    returnData.TransType = TransType.Query;
                    // Request codes are passed with (char)0 as fill character into the 3-char
                    // TransType array, the same width as the reply's RspCode.
                    struct_input.TransType = Util.funEOC("04", 3, (char)0, false);
                    break;
                case "0":                       // 结算
                    returnData.TransType = TransType.Settle;
                    struct_input.TransType = Util.funEOC("52", 3, (char)0, false);
                    break;
                case "P":                       // 重打印
                    // A non-empty ReferenceNo asks to reprint that transaction, given in the
                    // 7-wide OldPostrace; otherwise a blank OldPostrace asks for the last receipt.
                    // Both send code "61".
                    if (input.ReferenceNo.Length > 0)
                    {
                        returnData.TransType = TransType.PrintTheTrans;
                        struct_input.OldPostrace = Util.funEOC(input.ReferenceNo, 7, '0', true);
                    }
                    else
                    {
                        returnData.TransType = TransType.PrintLast;
                        struct_input.OldPostrace = Util.funEOC("", 7, ' ', true);
                    }
                    struct_input.TransType = Util.funEOC("61", 3, (char)0, false);
                    break;
                case "A":                       // 签到
                    returnData.TransType = TransType.SignIn;
                    struct_input.TransType = Util.funEOC("51", 3, (char)0, false);
                    break;
                case "Q":                       // 查询(撤消交易用以查看)
                    // Runs only with a reference number: the cashier's Yes/No answer picks code
                    // "09" or "95", and the reference replaces the timestamp as MerOrderID.
                    if (input.ReferenceNo.Length > 0)
                    {
                        DialogResult rel = MessageBox.Show("补打小票－YES  异常查询－NO？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rel == DialogResult.Yes)
                        {

                            struct_input.TransType = Util.funEOC("09", 3, (char)0, false);
                        }
                        else
                        {
                            struct_input.TransType = Util.funEOC("95", 3, (char)0, false);
                        }
                        returnData.TransType = TransType.QueryLast;
                        struct_input.MerOrderID = Util.funEOC(input.ReferenceNo, 31, '0', false);
                    }
                    break;
                default:
                    returnData.MessageText = "不支持此交易类型";
                    return returnData;
            }
            //银行卡消费才需要金，退货和撤消需要覆盖
            if (ls_transType == "C")
            {
                // Sale amount goes over in cents: Amount 12.34 gives li_amt 1234, sent as "1234"
                // in the 13-wide TransAmount with '0' as fill character.
                li_amt = Convert.ToInt32(input.Amount * 100);
                struct_input.TransAmount = Util.funEOC(li_amt.ToString(), 13, '0', true);

                // bankNo is the method name the form returned; each case sets its own request code
                // plus the QR code, coupon number and platform id that method needs. Plain bank
                // card sends only the code, and an unknown name disposes the form and returns
                // without calling the terminal.
                switch (bankNo)                 // 对不同的交易方式进行判断!
                {
                    case "聚合支付":
                        struct_input.TransType = Util.funEOC("92", 3, (char)0, false);//交易类型
                        struct_input.LongQRPay = Util.funEOC(frmbank.QrCode, 38, ' ', false);//长码二维码
                        // PlatID is filled from the register id, in a 5-wide field.
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识
                        break;
                    case "立减银联二维码":
                        struct_input.TransType = Util.funEOC("85", 3, (char)0, false);;//交易类型
                        struct_input.LongQRPay = Util.funEOC(frmbank.QrCode, 38, ' ', false);//长码二维码
                        struct_input.CouponNum = Util.funEOC(frmbank.Prefer, 38, ' ', false);//优惠券号
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识
                        break;
                    case "立减云闪付":
                        struct_input.TransType = Util.funEOC("87", 3, (char)0, false);//交易类型
                        struct_input.LongQRPay = Util.funEOC(frmbank.QrCode, 38, ' ', false);//长码二维码
                        struct_input.CouponNum = Util.funEOC(frmbank.Prefer, 38, ' ', false);//优惠券号
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识
                        break;
                    case "立减微信支付宝":
                        struct_input.TransType = Util.funEOC("82", 3, (char)0, false);//交易类型
                        struct_input.LongQRPay = Util.funEOC(frmbank.QrCode, 38, ' ', false);//长码二维码
                        struct_input.CouponNum = Util.funEOC(frmbank.Prefer, 38, ' ', false);//优惠券号
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识
                        break;
                    case "立减银行卡":
                        struct_input.TransType = Util.funEOC("81", 3, (char)0, false);//交易类型
                        struct_input.CouponNum = Util.funEOC(frmbank.Prefer, 38, ' ', false);//优惠券号
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识
                        break;

                    case "银行卡":
                        struct_input.TransType = Util.funEOC("01", 3, (char)0, false);//交易类型
                        break;
                    case "立减聚合支付":
                        struct_input.TransType = Util.funEOC("05", 3, (char)0, false);//交易类型
                        struct_input.LongQRPay = Util.funEOC(frmbank.QrCode, 38, ' ', false);//长码二维码
                        struct_input.CouponNum = Util.funEOC(frmbank.Prefer, 38, ' ', false);//优惠券号
                        struct_input.PlatID = Util.funEOC(input.PosID.Trim(), 5, ' ', false);//平台标识


                        break;
                    default:
                        returnData.MessageText = "未知交易方式!";
                        frmbank.Dispose();
                        return returnData;
                }
                // Disposed only after the last read of frmbank.QrCode and frmbank.Prefer above.
                frmbank.Dispose();
            }
            // Cancel and return depend on input.Memo as written by an earlier successful sale:
            // "method/order" for QR methods and "method/posTrace/hostTrace" for card methods. A
            // Memo shorter than 6 characters is rejected before splitting.
            if (ls_transType == "D" || ls_transType == "R")
            {
                if (input.Memo.Length >= 6)
                {
                    // ary[0] is the payment method name and decides whether ary[1] is read as an
                    // order number or a terminal trace number.
                    string[] ary = input.Memo.Split('/');
                    bankNo = ary[0];
                    switch (bankNo)
                    {
                        case "聚合支付":
                        case "立减微信支付宝":
                        case "立减银联二维码":
                        case "立减云闪付":
                        case "立减聚合支付":
                            // QR methods are always sent as a return with code "94" against the
                            // original order number in MerOrderID, whatever the original date.
                            returnData.TransType = TransType.Return;
                            li_amt = Convert.ToInt32(input.Amount * 100);
                            struct_input.TransAmount = Util.funEOC(li_amt.ToString(), 13, '0', true);
                            struct_input.TransType = Util.funEOC("94", 3, (char)0, false);//交易类型 退货
                            struct_input.MerOrderID = Util.funEOC(ary[1], 31, ' ', false);//商户订单号
                            break;
                        case "银行卡":
                        case "立减银行卡":
                            // Card methods compare calendar dates only. A sale from today gives di
                            // 0 and is sent as a cancel ("02") with the original terminal trace. A
                            // sale from yesterday gives di 1 and goes as a return ("03") with the
                            // host trace and the original date as MMdd. A future OperDate gives a
                            // negative di and also takes the return branch.
                            DateTime dtNow = DateTime.Now.Date;
                            DateTime dtDate = input.OperDate.Date;

                            int di = (dtNow - dtDate).Days;
                            if (di >= 0 && di < 1)
                            {
                                returnData.TransType = TransType.Cancel;
                                li_amt = Convert.ToInt32(input.Amount * 100);
                                struct_input.TransAmount = Util.funEOC(li_amt.ToString(), 13, '0', true);
                                struct_input.TransType = Util.funEOC("02", 3, (char)0, false);//交易类型 撤销
                                // ary[1] is the terminal trace number that the success path stored
                                // in the sale's memo.
                                struct_input.OldPostrace = Util.funEOC(ary[1], 7, '0', true);
                            }
                            else
                            {
                                returnData.TransType = TransType.Return;
                                struct_input.TransAmount = Util.funEOC((Convert.ToInt32(input.Amount * 100)).ToString(), 13, '0', true);
                                struct_input.TransType = Util.funEOC("03", 3, (char)0, false);//交易类型 退货
                                // ary[2] is the host trace from the same memo, so a card memo
                                // needs three slash-separated parts here.
                                struct_input.OldHostTrace = Util.funEOC(ary[2], 13, '0', true);
                                struct_input.OldTransDate = Util.funEOC(input.OperDate.ToString("MMdd"), 5, '0', true);
                            }
                            break;
                        // Method names not listed above, including an empty one, are refused
                        // before any native call.
                        default: returnData.MessageText = string.Format("[{0}]不支持退货！", bankNo);
                            return returnData;
                    }
                }
                else
                {
                    returnData.MessageText = "退货信息有误，请确认!";
                    return returnData;
                }
            }

            try
            {
                // Removing the old receipt first means a file found at printFilename afterwards
                // was not left over from an earlier transaction.
                if (System.IO.File.Exists(printFilename))
                {
                    System.IO.File.Delete(printFilename);
                }
                // Both structs are logged around the blocking native call. The call's uint return
                // value is not read; the outcome comes from RspCode alone.
                GLog.GetTData<MIS_POS_STR>(struct_input, BankCode + "输入参数:");
                MisPosInterface(ref struct_input, ref struct_output);
                GLog.GetTData<MIS_POS_RESTR>(struct_output, BankCode + "输出参数:");
            }
            catch (Exception exp)
            {
                // Any exception from deleting the file, logging or marshalling ends the call with
                // Response 0 and the exception text.
                GLog.WriteLog("银联接口异常，" + exp.Message);
                returnData.MessageText = "银联接口异常，" + exp.Message;
                return returnData;
            }

            // RspCode is a 3-char array; trailing NULs and spaces are stripped, so "00" followed
            // by a NUL counts as success.
            isOK = (new string(struct_output.RspCode)).TrimEnd('\0').Trim();
            if (isOK == "00")                   // 交易成功
            {
                // Only sale, cancel and return report card, reference and memo. Query, settle,
                // sign-in, reprint and last-transaction query report success with an empty card,
                // zero amount and blank memo.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // CardNum can hold 31 characters but is cut to its first 19, and an empty card
                    // number becomes nineteen 9s, so CardNo is never blank on success.
                    ls_cardno = (new string(struct_output.CardNum)).TrimEnd('\0').Trim();
                    #region 验证卡

                    if (ls_cardno.Trim() == "")
                    {
                        ls_cardno = "9999999999999999999";
                    }
                    else
                    {
                        if (ls_cardno.Length >= 19)
                        {
                            ls_cardno = ls_cardno.Substring(0, 19);
                        };
                    }
                    #endregion
                    // PosTraceNum and HostTrace become the second and third memo parts for card
                    // methods, which a later cancel or return reads back.
                    ls_refno = (new string(struct_output.PosTraceNum)).TrimEnd('\0').Trim();
                    string hostNo = (new string(struct_output.HostTrace)).TrimEnd('\0').Trim();
                   string ls_memo = "";
                    // For cancel and return, bankNo came from the old memo, so the new memo keeps
                    // the same method name with this call's own trace or order numbers.
                    if (bankNo == "聚合支付")
                    {
                        ls_memo = bankNo + "/" + (new string(struct_output.OrderCode)).TrimEnd('\0').Trim();
                    }
                    else if (bankNo == "银行卡" || bankNo == "立减银行卡")
                    {
                        ls_memo = bankNo + "/" + ls_refno + "/" + hostNo;
                    }
                    else if (bankNo == "立减微信支付宝" || bankNo == "立减银联二维码"||bankNo=="立减云闪付"||bankNo=="立减聚合支付")
                    {
                        ls_memo = bankNo + "/" + (new string(struct_output.OrderCode)).TrimEnd('\0').Trim();
                    }
                    else
                    {
                        // Names outside the lists above produce "name/" with nothing after the
                        // slash.
                        ls_memo = bankNo + "/";
                    } 
                    returnData.Response = 1;
                    returnData.CardNo = ls_cardno;
                    // Amount echoes the caller's amount, not the TransAmount the terminal
                    // returned.
                    returnData.Amount = input.Amount;
                    if (string.IsNullOrEmpty(ls_refno))
                    {
                        // Used when the terminal returns an empty trace number, so ReferenceNo is
                        // never blank on success.
                        returnData.ReferenceNo = "123456";
                    }
                    else
                    {
                        returnData.ReferenceNo = ls_refno;
                    }
                    returnData.PrintFile = printFilename;
                    returnData.OperID = input.OperID;
                    returnData.OperName = input.OperName;
                    returnData.Memo = ls_memo;
                    returnData.MessageText = "";
                }
                else
                {
                    returnData.Response = 1;
                    returnData.CardNo = "";
                    returnData.Amount = 0;
                    returnData.ReferenceNo = "";
                    returnData.PrintFile = printFilename;
                    returnData.OperID = input.OperID;
                    returnData.OperName = input.OperName;
                    returnData.Memo = "";
                    returnData.MessageText = "";
                }

            }
            else
            {
                returnData.Response = 0;
                // The message combines the response code with the 31-char RspMessage, both
                // stripped of trailing NULs.
                returnData.MessageText = "交易失败，响应码：" + isOK + ",详细信息如下:\r\n" + (new string(struct_output.RspMessage)).TrimEnd('\0').Trim();
            }
            return returnData;
        }

        /// <summary>
        /// Native entry point at a fixed path, stdcall with ANSI marshalling. Both structs go by
        /// reference, so the native side fills MIS_POS_RESTR in place.
        /// </summary>
        [DllImport("c:\\gmc\\KeeperClient.DLL", EntryPoint = "MisPosInterface", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Request layout in declaration order. Each char array is marshalled inline as SizeConst
        /// characters, so field order and sizes must stay fixed for the native side to read each
        /// field at its offset. Arrays not assigned in CallMeth stay null in the managed struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;		        // 交易类型8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;			// 交易金额8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] InstallmentTimes;		// 分期付款期数   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldPostrace;			// 原交易流水号   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OldHostTrace;			// 原主机流水号   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] OldTransDate;			// 原交易日期     NO--5
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldAuthNo;		        // 原授权码       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] ProjectCode;			// 项目号         NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] PersonNum;			// 人数           NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] OldTerminaNum;        // 原交易POS终端号NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldBatchNum;		// 原终端批次号   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] Track2;			// 第二磁道信息8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 105)]
            public char[] Track3;			// 第三磁道信息8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;			// 商户编号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;			// 终端编号8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;		// 商户名称       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;		// 商户名称英文   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CashTraceNum;			// 前置交易流水号 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;			// 收银机号8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;			// 收银员号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] LongQRPay;			// 长码二维码     NO

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] CouponNum;			// 优惠券号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] PlatID;			    // 平台标识       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] MerOrderID;			// 商户订单号       NO
        }

        /// <summary>
        /// Reply layout filled by the native call. CallMeth reads only RspCode, RspMessage,
        /// CardNum, PosTraceNum, HostTrace and OrderCode, but every field must stay declared so
        /// those land at the right offsets.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;			// 交易类型8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] RspCode;				// 响应码         NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] RspMessage;			// 响应信息       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;			// 商户编号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;			// 终端编号8583   NO

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;		// 商户名称       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;		// 商户名称英文   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] AcquirerCode;			// 收单方机构编号 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] Issuer;				// 发卡方机构     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public char[] PosCenter;			// 中心编号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CardNum;				// 主账号8583     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] OperID;				// 操作员号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] OldTransType;			// 原交易类型8583 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] ExpDate;				// 有效期8583     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] BatchNum;				// 批次号         NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] PosTraceNum;			// 交易流水号     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TransDateTime;		// 交易时间8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] AuthorNum;			// 授权码8583     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] HostTrace;			// 主机流水号8583 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;			// 交易金额8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TipsAmount;			// 小费金额       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] SumAmount;			// 手续费         NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TotalAmount;			// 总金额         NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] ForeignCardCPCode;	// 外卡组织代码   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] CardHoldAmount;		// 外卡预授权金额 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] OfflineFlag;			// 离线交易标志   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;			// 收银机号8583   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;			// 收银员号       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CashTraceNum;			// 前置交易流水号 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] TransName;			// 交易名称       NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OriginalAmount;		// 原始交易金额   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] DiscountAmount;		// 支付优惠金额   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] PublicQRCode;			// 公共二维码     NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] OrderCode;			// 充值缴费订单号 NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 101)]
            public char[] Sigfre;		        // 电签摘要数据   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] ESignDate;			// 电子签名数据   NO
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] Remark;				// 备注字段       NO?
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] QrType;				// 二维码类型     NO 
        }

    }
}
