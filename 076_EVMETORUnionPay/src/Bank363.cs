/*
 * Drives a card and QR-code payment terminal through one blocking native call, misposTrans, for
 * sales, voids, refunds, queries, settlement, sign-in and receipt reprints. Request turns the
 * caller's TransType into a one-letter code. CallMeth turns that letter into a terminal
 * transaction type, fills the fixed-width MIS_POS_STR request, makes the call and reads
 * MIS_POS_RESTR back into a BankParm. A successful sale returns its order or reference number,
 * date, terminal id and subtype in Memo, joined with '/', and a later void or refund must be given
 * that Memo to locate the original transaction. The shared flag Config.IsCancelPay is cleared just
 * before the native call and set back to true on every way out of it.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank363 : BankBase
    {
        /// <summary>
        /// BankCode also prefixes the log entries written before and after each terminal call.
        /// </summary>
        public Bank363()
        {
            this.BankCode = "363";
            this.BankName = "北京捷文科技工行接口V3.10";
        }

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on. PrintLast and
        /// PrintTheTrans both become "P", so both reprint through the same terminal call and are
        /// reported as PrintLast. Any other type returns a BankParm carrying only a message,
        /// without calling the terminal.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default: return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Native entry point loaded from a fixed path, taking the request and response records by
        /// reference so the filled response is copied back after the call. Struct char fields use
        /// the default Ansi marshalling, one byte per character.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi,
           CallingConvention = CallingConvention.StdCall)]
        static extern UInt32 misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);


        /// <summary>
        /// Request record laid out in declaration order, each field an inline char array of its
        /// SizeConst width. CallMeth pads values to that width before the call, and only the fields
        /// it assigns carry data.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;    //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;    //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;  //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;    //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;     //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;    //批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;    //交易卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;    //卡片有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;    //2磁道数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;    //3磁道数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;    //原业务检索号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;     //授权码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;     //国际代码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;     //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;     //分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;     //预输入内容
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;     //附加数据(备用)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;     //二维码支付卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;     //二维码定单语
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;     //收银员机具号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;     //收银员号
        }

        /// <summary>
        /// Response record filled by the native call. CallMeth reads each text field by building a
        /// string and trimming trailing NULs and then spaces, so unused room in a field is ignored.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;    //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;    //交易卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;  //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;    //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;     //交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;     //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;    //卡片有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;    //2磁道数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;    //3磁道数据
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;    //原业务检索号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;     //授权码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;     //响应码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;     //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;     //商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;     //银联商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;     //分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;     //TC密文
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;     //英文商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;     //中文商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;     //终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;     //终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;     //ic卡序列号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;     //发卡行名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;     //交易名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;     //卡片类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;     //全部返回域
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;     //响应信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;     //备注信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;     //流水号(配基站使用)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;     //应用ID(4F)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;     //应用标签(50)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;     //应用名称(9F12)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;     //电子现金余额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;     //结算金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;     //二维码定单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;     //二维码备注
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;     //收银员机具号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;     //收银员号
        }

        /// <summary>
        /// Static, so it is shared by all instances and holds the most recent dialog delegate
        /// started for a QR sale.
        /// </summary>
        static Action ln;


        /// <summary>
        /// Pads str on the right with spaces to len chars, e.g. fun(2, "5") gives "5 ". A str
        /// longer than len is returned whole, not cut.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// Builds one terminal request for a letter code from Request, calls the terminal and
        /// converts the reply. Response starts at 0 and becomes 1 only when the terminal answers
        /// "00". Bad Memo input, a failed call and other answer codes return with Response 0 and a
        /// MessageText. Failures in the QR refund dialog show a message box instead and return
        /// without setting MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
            // Fixed receipt path. It is deleted before each call, and successful sales, voids,
            // refunds, reprints and settlements hand it back as PrintFile.
            string PrintFileName = @"c:\gmc\ICBCPRTTKT.txt";
            MIS_POS_STR str_input = new MIS_POS_STR();
            str_input.transType = new char[2];
            str_input.platId = new char[20];
            // Cashier terminal and operator ids go through Util.fun with space fill and isLeft
            // false, at the 20-char width of platId and operId.
            str_input.platId = fun(input.PosID.Trim(), 20, ' ', false);
            str_input.operId = new char[20];
            str_input.operId = fun(input.OperID.Trim(), 20, ' ', false);


            string strAmt = Convert.ToInt32(input.Amount * 100).ToString();
            string subtype = "00";
            string payName = "";
            string TransDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            TransDate = TransDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');



            switch (ls_transType)
            {
                case "C":          //消费
                    output.TransType = TransType.Pay;
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234".
                    strAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    str_input.transType = fun(2, "05");
                    str_input.transAmount = fun(12, strAmt);

                    // With no PayCode this is a card sale: type 05, subtype 01, and the QR fields
                    // stay unset.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        subtype = "01";
                        str_input.transType = fun(2, "05");
                        break;
                    }

                    // A PayCode means a scanned QR sale sent as type 46. The code goes into
                    // QRCardNo, and the subtype records its kind, which the void/refund path later
                    // reads back from Memo part 3.
                    subtype = "02";
                    payName = input.PayCode;

                    str_input.QRCardNo = fun(50, payName.Trim() + Space(50 - payName.Trim().Length));

                    str_input.transType = fun(2, "46");

                    // Util.confirmPayType classifies the code by name. The three recognised names
                    // map to 02, 03 and 04, and any other result falls to 05.
                    string zhifufs = Util.confirmPayType(input.PayCode);
                    if (zhifufs == "支付宝")
                    {
                        subtype = "02";
                        break;
                    }
                    if (zhifufs == "微信")
                    {
                        subtype = "03";
                        break;
                    }
                    if (zhifufs == "银联码")
                    {
                        subtype = "04";
                        break;
                    }
                    subtype = "05";
                    break;
                // Void and refund share this path. Both start as Cancel, and the card branch below
                // may switch the result to Return.
                case "D":  //退货 撤销 退款            
                case "R":
                    output.TransType = TransType.Cancel;

                    // tian is the whole-day gap between today and the original operation, with
                    // time of day dropped from both: an original from yesterday gives 1, one from
                    // today gives 0.
                    DateTime dt = DateTime.Now.Date;

                    DateTime dt2 = input.OperDate.Date;
                    TransDate = dt2.Year.ToString() + dt2.Month.ToString().PadLeft(2, '0') + dt2.Day.ToString().PadLeft(2, '0');
                    TransDate = TransDate + dt2.Hour.ToString().PadLeft(2, '0') + dt2.Minute.ToString().PadLeft(2, '0') + dt2.Second.ToString().PadLeft(2, '0');


                    int tian = (dt - dt2).Days;

                    strAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');



                    string memo = input.Memo;
                    // A Memo with fewer than four '/'-separated parts is rejected. The
                    // layout is the one written at the end of a successful sale: part 0 and part 1
                    // go to ReferNo and TransDate, part 2 to TerminalId, and part 3 is the
                    // subtype.
                    string[] uu = memo.Split(new char[] { '/' });
                    if (uu.Length < 4)
                    {
                        output.MessageText = "请确认您是否输入有误!";
                        return output;
                    }
                    // Part 3 picks the route. Subtypes 02 to 05 are QR sales refunded as type 47,
                    // and 01 or any other value is handled as a card transaction.
                    string tktype = uu[3].Trim();
                    subtype = tktype;
                    if (tktype == "02" || tktype == "03" || tktype == "04" || tktype == "05")
                    {
                        output.TransType = TransType.Cancel;

                        // For QR refunds the operator enters the original details in a modal
                        // dialog. Its text is split on '/', and it must contain at least two
                        // parts: the QR card number, then the order number. Input with no '/' is
                        // rejected with a message.
                        dotNetPOS.FrmBankchooseretinput029 ff = new dotNetPOS.FrmBankchooseretinput029();
                        // ShowDialog blocks until the operator closes the form, so retinfo is read
                        // only after the operator has finished entering it.
                        ff.ShowDialog();

                        string retinfo = ff.retinfo;
                        if (string.IsNullOrEmpty(retinfo))
                        {
                            System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                        string[] hh = retinfo.Split(new char[] { '/' });
                        if (hh.Length < 2)
                        {
                            System.Windows.Forms.MessageBox.Show("请确认您是否输入有误!");
                            return output;
                        }
                        // QR refunds send type 47 with the card and order numbers from the dialog
                        // and the amount from input. Memo parts 0 to 2 and any dialog parts after
                        // the second are not sent.
                        str_input.transType = fun(2, "47");

                        str_input.QRCardNo = fun(50, hh[0]);
                        str_input.QROrderNo = fun(50, hh[1]);
                        str_input.transAmount = fun(12, strAmt);
                    }
                    else
                    {

                        // Card reversals are sent as type 04 in both branches. What differs is
                        // which original details go with them and how the result is reported.
                        str_input.transType = fun(2, "04");
                        // tian is an integer, so this holds only when it is 0, meaning the
                        // original was today; that case is reported as Cancel and sends ReferNo
                        // and TransDate. An earlier original (tian 1 or more) or a future OperDate
                        // (negative tian) goes to the else branch.
                        if (tian >= 0 && tian < 1)
                        {
                            output.TransType = TransType.Cancel;
                            str_input.transAmount = fun(12, strAmt);
                            // Memo already has at least four parts here, so the check that decides
                            // is the length over 18 chars; a shorter Memo is rejected.
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                            {
                                str_input.ReferNo = fun(8, uu[0].ToString());
                                str_input.TransDate = fun(8, uu[1].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }

                        }
                        else
                        {
                            // An original from another day is reported as Return and also sends
                            // the original terminal id from Memo part 2.
                            output.TransType = TransType.Return;
                            str_input.transAmount = fun(12, strAmt);
                            if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                            {
                                str_input.ReferNo = fun(8, uu[0].ToString());
                                str_input.TransDate = fun(8, uu[1].ToString());
                                str_input.TerminalId = fun(15, uu[2].ToString());
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                        }
                    }
                    break;
                // Query, settlement and sign-in send only the type code plus the cashier ids, with
                // no amount.
                case "I":
                    output.TransType = TransType.Query;
                    str_input.transType = fun(2, "10");
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    str_input.transType = fun(2, "15");
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    str_input.transType = fun(2, "13");
                    // The first 8 chars of ReferenceNo select the receipt to reprint; a shorter
                    // value is sent padded with spaces. An empty value reprints without a
                    // reference.
                    if (input.ReferenceNo.Length > 0)
                        str_input.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    str_input.transType = fun(2, "09");
                    break;
                // Reached only by a letter Request never produces, since every letter it maps to
                // has a case above.
                default:
                    output.MessageText = "不支持此交易类型";
                    return output;
            }
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            try
            {
                // Deleting the old receipt first means the file returned as PrintFile cannot be
                // one left over from an earlier transaction.
                if (System.IO.File.Exists(PrintFileName))
                    System.IO.File.Delete(PrintFileName);
                GLog.GetTData(str_input, BankCode + "输入参数:");
                // Set back to true after the call, in the catch and in finally, so it is true
                // again however the try block ends.
                Config.IsCancelPay = false;
                // For a QR sale, a FrmManager dialog is started through the delegate's
                // BeginInvoke, so it runs on a thread-pool thread while this thread blocks in
                // misposTrans. Nothing here waits for that dialog or closes it.
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    ln = () =>
                                        {
                                            FrmManager act = new FrmManager();
                                            act.ShowDialog();
                                        };
                    ln.BeginInvoke(null, null);
                }
                // Blocks until the terminal finishes. Success is then judged from RspCode in the
                // response, not from the returned value.
                misposTrans(ref str_input, ref str_output);
                Config.IsCancelPay = true;
                GLog.GetTData(str_output, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                // Any exception from the call or the logging, such as the DLL failing to load,
                // ends here with Response 0 and the exception message.
                Config.IsCancelPay = true;
                GLog.WriteLog("连接银联pos失败:" + ex.Message);
                output.MessageText = "连接银联pos失败:" + ex.Message;
                return output;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            // Trailing NULs are trimmed before spaces, so a code padded with either still compares
            // equal to "00".
            string rspcode = new string(str_output.RspCode);
            string restCode = rspcode.TrimEnd('\0').Trim();
            if (restCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // A blank card number is replaced by 19 nines, the same placeholder the
                    // non-card results below use.
                    string cardno = new string(str_output.CardNo);
                    string retcardno = cardno.TrimEnd('\0').Trim();
                    if (retcardno.Length == 0)
                        retcardno = "9999999999999999999";

                    string orderid = new string(str_output.QROrderNo);
                    string retorderid = orderid.TrimEnd('\0').Trim();

                    // The Memo built below joins order id (the reference number for card sales),
                    // this TransDate value, terminal id and subtype with '/'. A later void or
                    // refund splits it in that order.
                    string referNo = new string(str_output.TransDate);
                    string retreferNo = referNo.TrimEnd('\0').Trim();

                    string terNo = new string(str_output.TerminalId);
                    string retterNo = terNo.TrimEnd('\0').Trim();


                    // The reported amount is the one sent, read back from the request:
                    // "000000001234" gives 1234 / 100 = 12.34.
                    string strretAmt = new string(str_input.transAmount);
                    string retAmt = strretAmt.TrimEnd('\0').Trim();

                    output.Response = 1;
                    output.CardNo = retcardno;
                    output.Amount = Math.Round(Convert.ToDecimal(retAmt) / 100, 2);

                    string referNos = new string(str_output.ReferNo);
                    output.ReferenceNo = referNos.TrimEnd('\0').Trim();

                    string marNos = new string(str_output.MerchantId);
                    output.MerchantNo = marNos.TrimEnd('\0').Trim();

                    string termNos = new string(str_output.TerminalId);
                    output.TerminalNo = termNos.TrimEnd('\0').Trim();

                    output.PrintFile = PrintFileName;

                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // Example: with an empty order id, ReferenceNo R, date D, terminal T and
                    // subtype 01, Memo is "R/D/T/01". The void path splits it back into uu[0] to
                    // uu[3].
                    output.Memo = (retorderid.Length > 0 ? retorderid : output.ReferenceNo) + "/" + retreferNo + "/" + retterNo + "/" + subtype;
                    output.MessageText = "";
                }
                else if (ls_transType == "P" || ls_transType == "0")
                {
                    // Reprint and settlement succeed with the placeholder card number, the amount
                    // echoed from input and the receipt file.
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "";
                    output.PrintFile = PrintFileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
                else
                {
                    // Only query and sign-in reach here. They succeed the same way as reprint and
                    // settlement but return no print file.
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "";
                    output.PrintFile = "";
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // On any other code the terminal's RspMessage is shown after the code, with
                // Response left at 0.
                string rspmessage = new string(str_output.RspMessage);
                string retrspmessage = rspmessage.TrimEnd('\0').Trim();
                output.Response = 0;
                output.MessageText = "返回码:" + restCode + ",详细信息如下:\r\n" + retrspmessage;
            }
            return output;

        }

        /// <summary>
        /// Returns count spaces, or an empty string for 0. A negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }

        /// <summary>
        /// Passes the fill char and side through to Util.fun and turns its result into a char
        /// array. isLeft defaults to true, but CallMeth passes false for both of its uses.
        /// </summary>
        private char[] fun(string str, int len, char ch, bool isLeft = true)
        {
            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }



    }
}
