/*
 * Runs card and QR-code payments through a native payment terminal library: Request maps the
 * caller's transaction kind to a one-letter code, and CallMeth turns that code into the terminal's
 * transaction type. CallMeth fills a fixed-width input record from the BankParm, calls
 * MisPosInterface once, and reads the result back from a fixed-width output record. A successful
 * payment stores "posTrace/hostTrace/dateTime/code" in Memo, and a later cancel or return parses
 * that same Memo to choose between a same-day cancel and a later-day return. Modal dialogs collect
 * the payment method and, for QR refunds, the code to send, so CallMeth must run on a UI thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using dotNetPOS;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Adapter for bank code 118; all work goes through the single native entry point declared
    /// below, and no instance state beyond the base fields is kept between calls.
    /// </summary>
    public class Bank118 : BankBase
    {

        /// <summary>
        /// Input record passed by reference to the native call. The struct uses the default
        /// sequential, ANSI layout, so each char[] field takes exactly SizeConst single-byte chars
        /// in declaration order; adding, removing or reordering fields shifts every later offset
        /// the library reads. Most widths are one more than the data width, leaving room for a
        /// terminating null.
        /// </summary>
        public struct MIS_POS_STR  //用于send
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;            //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;          //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] InstallmentTimes;        //分期次数     

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldPostrace;             //原交易POS流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OldHostTrace;            //原交易银行流水号
            /// <summary>
            /// Filled with four characters of the stored date string, so one slot remains for the
            /// null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] OldTransDate;              //原交易日期  
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] oldAuthNo;                  //原交易授权码

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] ProjectCode;           //任务书号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] PersonNum;              //人员编号 

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] OldTerminaNum;          //原交易终端编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] OldBatchNum;           //原交易批次号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] Track2;                 //二磁道信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 105)]
            public char[] Track3;                   //三磁道信息  

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;           //商户编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;                 //终端编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;            //商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;             //商户英文名称

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] CashTraceNum;            //收银流水号
            /// <summary>
            /// Filled from a PosID padded with spaces to 15 characters, with the sixteenth slot
            /// left as a null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;                 //收款机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;                //收银员号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] LongQRPay;            //支付宝支付、微信支付、翼支付时，表示二维码，银联码支付时表示02二维码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 38)]
            public char[] CouponNum;            //优惠券编号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] PlatID;                 //发起平台标识

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] MerOrderID;                 //商户订单号（支付宝、微信交易时使用）
        }

        /// <summary>
        /// Output record that the native call fills in place. The same sequential single-byte
        /// layout rule applies, so the field order and sizes must match the library's record
        /// exactly. Text comes back padded with nulls, which is why every read trims '\0'.
        /// </summary>
        public struct MIS_POS_RESTR //用于receive
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] TransType;            //交易类型 
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] RspCode;              //响应码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] RspMessage;            //响应信息  

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 26)]
            public char[] MerchantNum;          //商户编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 9)]
            public char[] TerminalNum;          //终端编号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameCH;       //商户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 61)]
            public char[] MerchantNameEN;       //商户英文名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] AcquirerCode;         //收单机构号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] Issuer;               //发卡机构
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
            public char[] PosCenter;            //POS中心号

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] CardNum;              //卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] OperID;               //操作员
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public char[] OldTransType;         //原交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public char[] ExpDate;              //有效日期


            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] BatchNum;             //批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] PosTraceNum;          //终端流水号
            /// <summary>
            /// Its trimmed value becomes the third part of the success Memo, and a later-day return
            /// takes the four characters after its first four from there.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TransDateTime;        //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public char[] AuthorNum;            //授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] HostTrace;            //银行授权流水
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TransAmount;          //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TipsAmount;           //丙方金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] SumAmount;            //总计金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] TotalAmount;          //总账户金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] ForeignCardCPCode;    //境外卡国际地区代码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] CardHoldAmount;       //持卡人钱包余额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] OfflineFlag;          //脱机标识码 Y-脱机   N-非脱机
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashPcNum;            //收款机号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public char[] CashierNum;           //收银员号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21)]
            public char[] CashTraceNum;         //收银流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] TransName;            //交易名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] OriginalAmount;       //原始金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public char[] DiscountAmount;       //优惠金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] PublicQRCode;         //返回扫码支付用的公共固定二维码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
            public char[] OrderCode;            //扫码支付查询用的订单号，需与支付时传入的流水号一致
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 101)]
            public char[] Sigfre;               //保留
            /// <summary>
            /// The three 1001-slot fields make this record much larger than the input record; the
            /// marshaler must copy the full size both ways on each call.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] ESignDate;            //电子签名信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] Remark;               //备注信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1001)]
            public char[] QrType;               //二维码类型 W-微信、Z-支付宝、B-银联条码、N-银联二维码
        }

        /// <summary>
        /// The library is loaded from a fixed absolute path on the first call. Both records go by
        /// ref, so the input is marshaled in and the output is copied back after the call returns.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint MisPosInterface(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Identifies this adapter as bank "118". NeedRefNo is set to false, and a print request
        /// can go through with an empty ReferenceNo.
        /// </summary>
        public Bank118()
            : base()
        {
            this.BankCode = "118";
            this.BankName = "示例公司建行接口V01.07";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps the caller's TransType to the one-letter code that CallMeth switches on. Both print
        /// kinds share "P", so they reach the terminal as the same request. A kind with no case
        /// returns a BankParm that carries only an error message, and the terminal is not called.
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
                    // SignIn goes out as code "A", which CallMeth sends as terminal type "51"
                    // while reporting the output as a Query.
                    return CallMeth(input, "A");

                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");

                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Right-pads with '\0' to len chars so a string fits a fixed-width record field: fun(3,
        /// "02") gives '0','2','\0'. A string longer than len is returned at its full length, not
        /// truncated.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, '\0').ToCharArray();
        }

        /// <summary>
        /// Builds the input record for one code ("C", "D", "R", "I", "0", "P", "A"), calls the
        /// terminal, and maps the output record to a BankParm. Response stays 0 unless RspCode is
        /// "00". Every early return (no method chosen, bad Memo, empty QR code) leaves Response at
        /// 0 and makes no native call.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm output = new BankParm();
            MIS_POS_STR str_input = new MIS_POS_STR();
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();

            output.Response = 0;

            string ls_amt = string.Empty;

            // Pads PosID with spaces to 15 characters, e.g. "P1" becomes "P1" plus 13 spaces.
            // PosID and OperID must trim to at most 15 characters, because a longer value gives
            // Space a negative count and PadLeft throws.
            string ls_pcNum = input.PosID.Trim() + Space(15 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(15 - input.OperID.Trim().Length);

            str_input.CashPcNum = fun(16, ls_pcNum);
            str_input.CashierNum = fun(16, ls_operid);

            // FlowNo is padded to 20 characters, so it must trim to at most 20 characters for the
            // same reason.
            string flowno = input.FlowNo.Trim() + Space(20 - input.FlowNo.Trim().Length);

            // The receipt path is deleted before the native call and returned as PrintFile on
            // success, so no file from an earlier call is left there.
            string file_return = @"c:\gmc\xyprint.txt";

            string ls_transDate;
            // ls_transTimes is the two-character code sent as TransType. ls_transtype is the
            // five-character code that ends the success Memo, and later refunds read it to find
            // out how the payment was made.
            string ls_transTimes = "00";
            string ls_transtype = "00000";

            ls_transDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_transDate = ls_transDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            "".PadRight(12, '0');

            ls_transTimes = "00";
            ls_transtype = "00000";
            string strqrpay = "";

            // Only payments ask for a method. The dialog's bankNo must start with a two-character
            // prefix; "02" and "03" must also carry "/code" after it, because element [1] of the
            // split is read without a check.
            if (ls_transType == "C")
            {
                dotNetPOS.FrmBankchoose092 frmType;
                frmType = new FrmBankchoose092();
                frmType.ShowDialog();
                string payType = frmType.bankNo;
                if (string.IsNullOrEmpty(payType))
                {
                    MessageBox.Show("未选择交易方式！");
                    return output;
                }
                else
                {
                    // "01" is a card payment, terminal type "01" with stored code "00101"; no QR
                    // code is sent.
                    if (payType.Substring(0, 2) == "01")
                    {
                        ls_transTimes = "01";
                        ls_transtype = "00101";
                    }
                    else if (payType.Substring(0, 2) == "02")
                    {
                        // "02" sends terminal type "70" with the code after the slash, stored as
                        // "00270".
                        ls_transTimes = "70";
                        ls_transtype = "00270";
                        string[] paytype2;
                        paytype2 = payType.Split('/');
                        strqrpay = paytype2[1];
                    }
                    else if (payType.Substring(0, 2) == "03")
                    {
                        // For "03", the scanned code is classified by Util.confirmPayType. An
                        // empty result stops the payment with a message. Each of the three
                        // recognized results sets its own terminal type and stored code. Any other
                        // non-empty result matches none of the ifs, so the defaults "00" and
                        // "00000" stay and the call goes ahead.
                        string[] paytype3;
                        paytype3 = payType.Split('/');
                        strqrpay = paytype3[1];
                        string szqrnub = "";
                        szqrnub = Util.confirmPayType(strqrpay);
                        if (string.IsNullOrEmpty(szqrnub) || szqrnub == "")
                        {
                            output.MessageText = "只支持微信支付宝银联二维码！";
                            return output;
                        }
                        else
                        {
                            if (szqrnub == "支付宝")
                            {
                                ls_transTimes = "74";
                                ls_transtype = "10374";
                            }
                            if (szqrnub == "微信")
                            {
                                ls_transTimes = "74";
                                ls_transtype = "20374";
                            }
                            if (szqrnub == "银联码")
                            {
                                ls_transTimes = "86";
                                ls_transtype = "30386";
                            }
                        }
                    }
                    else
                    {
                        // Any other prefix is treated as no selection: the user is told and the
                        // call is abandoned.
                        ls_transTimes = "00";
                        ls_transtype = "00000";
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }
                }
            }

            switch (ls_transType)
            {
                case "C": //消费
                    output.TransType = TransType.Pay;
                    // The amount is scaled to hundredths and zero-padded to 12 digits. An amount
                    // above int.MaxValue hundredths makes Convert.ToInt32 throw OverflowException.
                    var amt = System.Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0');
                    str_input.TransType = fun(3, ls_transTimes);
                    str_input.TransAmount = fun(13, ls_amt);
                    str_input.CashTraceNum = fun(21, flowno);
                    //长二维码支付，给定用于传银联二维码的字段，LongQRPay 
                    if (ls_transTimes != "01")
                    {
                        str_input.LongQRPay = fun(38, strqrpay.Trim());
                    }
                    break;
                // Cancel and return share one path. The calendar-day gap between today and
                // OperDate decides which kind of request is sent.
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime date;
                    date = DateTime.Now;
                    DateTime date1 = date.Date, date2 = input.OperDate.Date;
                    string dateold = "";
                    dateold = date2.Month.ToString().PadLeft(2, '0') + date2.Day.ToString().PadLeft(2, '0');
                    // The gap is whole days between midnights, so any time on the same date gives
                    // 0, and an OperDate in the future gives a negative value.
                    int by = (date1 - date2).Days;
                    var amt1 = System.Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt1.ToString().PadLeft(12, '0');
                    str_input.CashTraceNum = fun(21, flowno);
                    // Memo is expected to be the success Memo of the original payment,
                    // "posTrace/hostTrace/dateTime/code", so its last five characters are the
                    // stored code. A null Memo throws here.
                    ls_transtype = GetLastStr(input.Memo, 5);
                    string[] argfrid = input.Memo.Split('/');
                    // A Memo shorter than 6 characters cannot hold even the code and one
                    // separator, so the request is rejected before anything else is sent.
                    if (input.Memo.Length < 6)
                    {
                        output.MessageText = "请确认您是否输入有误!";
                        return output;
                    }

                    string strrry = "";
                    // For QR-based originals the refund needs the code again, which is collected
                    // in a dialog; an empty entry stops the request.
                    if (ls_transtype == "00270" || ls_transtype == "10374" || ls_transtype == "20374" || ls_transtype == "30386")
                    {
                        dotNetPOS.FrmBankchooseretinput092 frmretinput;
                        frmretinput = new FrmBankchooseretinput092();
                        frmretinput.ShowDialog();
                        strrry = frmretinput.retinfo;
                        if (string.IsNullOrEmpty(strrry))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                    }

                    // by == 0 means the original is from today: the request is a cancel. Card
                    // originals send the stored POS trace (Memo part [0]) with type "02". QR
                    // originals send types "71", "75" or "76" by stored code, together with the
                    // entered code.
                    if (by >= 0 && by < 1)
                    {
                        //当天撤销   
                        output.TransType = TransType.Cancel;
                        str_input.TransAmount = fun(13, ls_amt);
                        if (ls_transtype == "00101") //银联卡撤销
                        {
                            str_input.OldPostrace = fun(13, argfrid[0].ToString());
                            str_input.TransType = fun(3, "02");
                        }
                        else if (ls_transtype == "00270") //微信撤销
                        {
                            str_input.TransType = fun(3, "71");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                        else if (ls_transtype == "30386")   //银联码撤销
                        {
                            str_input.TransType = fun(3, "75");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                        else if (ls_transtype == "10374" || ls_transtype == "20374") //微信支付宝撤销
                        {
                            str_input.TransType = fun(3, "76");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                    }
                    else
                    {//隔天退货
                        output.TransType = TransType.Return;
                        str_input.TransAmount = fun(13, ls_amt);
                        if (ls_transtype == "00101")
                        {
                            // A Memo longer than 18 characters is required before parts [1] and
                            // [2] are read. Part [2] must still have at least 8 characters, or
                            // Substring(4, 4) throws.
                            if (input.Memo.Length > 18)
                            {  //银联退货
                                str_input.OldHostTrace = fun(13, argfrid[1].ToString());
                                // Takes the four characters after the first four of the stored
                                // date-time string.
                                str_input.OldTransDate = fun(5, argfrid[2].ToString().Substring(4, 4));
                            }
                            else
                            {
                                output.MessageText = "请确认您是否输入有误!";
                                return output;
                            }
                            str_input.TransType = fun(3, "03");
                        }
                        else if (ls_transtype == "00270") //微信撤销
                        {
                            str_input.TransType = fun(3, "71");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                        else if (ls_transtype == "30386")   //银联码撤销
                        {
                            str_input.TransType = fun(3, "75");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                        else if (ls_transtype == "10374" || ls_transtype == "20374") //微信支付宝撤销
                        {
                            str_input.TransType = fun(3, "76");
                            str_input.LongQRPay = fun(38, strrry);
                        }
                    }
                    break;
                // Query sends type "04" and no other fields.
                case "I":
                    output.TransType = TransType.Query;
                    str_input.TransType = fun(3, "04");//扫码交易类型查询
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    str_input.TransType = fun(3, "52");//交易类型结算
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    str_input.TransType = fun(3, "61");//交易类型打印上一笔交易签购单
                    // At most six characters are passed on. An empty
                    // reference asks for the last receipt.
                    if (input.ReferenceNo.Length > 0)
                    {
                        str_input.OldPostrace = fun(7, input.ReferenceNo.Substring(0, Math.Min(6, input.ReferenceNo.Length)));
                    }
                    else
                    {
                        str_input.OldPostrace = fun(7, "");
                    }
                    break;
                // Sign-in sends type "51", and its output is labeled Query.
                case "A":
                    output.TransType = TransType.Query;
                    str_input.TransType = fun(3, "51");
                    break;
                // Only codes not listed reach here, so a direct caller passing an unknown code
                // gets a message and no native call.
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                if (File.Exists(file_return))
                {
                    File.Delete(file_return);
                }
                // This is the single native call; str_output is valid only after it returns.
                MisPosInterface(ref str_input, ref str_output);
            }
            catch (Exception err)
            {
                throw err;
            }
            string ls_ommu = new string(str_output.RspMessage);
            ls_ommu.TrimEnd('\0');
            // RspCode and RspMessage are trimmed of trailing nulls before they are compared or
            // shown.
            string ls_resp = new string(str_output.RspCode);
            string ls_resp_name = ls_resp.TrimEnd('\0');
            string ls_ommumessage = new string(str_output.RspMessage);
            string ls_ommumessa = ls_ommumessage.TrimEnd('\0');




            // Dumps 37 output fields labeled 参数1 to 参数37 in struct order; QrType is the only field
            // left out.
            string trantype = " 参数1: " + new string(str_output.TransType).TrimEnd('\0') +
                    " 参数2: " + new string(str_output.RspCode).TrimEnd('\0') +
                    " 参数3: " + new string(str_output.RspMessage).TrimEnd('\0') +
                    " 参数4: " + new string(str_output.MerchantNum).TrimEnd('\0') +
                    " 参数5: " + new string(str_output.TerminalNum).TrimEnd('\0') +
                    " 参数6: " + new string(str_output.MerchantNameCH).TrimEnd('\0') +
                    " 参数7: " + new string(str_output.MerchantNameEN).TrimEnd('\0') +
                    " 参数8: " + new string(str_output.AcquirerCode).TrimEnd('\0') +
                    " 参数9: " + new string(str_output.Issuer).TrimEnd('\0') +
                    " 参数10: " + new string(str_output.PosCenter).TrimEnd('\0') +
                     " 参数11: " + new string(str_output.CardNum).TrimEnd('\0') +
                     " 参数12: " + new string(str_output.OperID).TrimEnd('\0') +
                      " 参数13: " + new string(str_output.OldTransType).TrimEnd('\0') +
                       " 参数14: " + new string(str_output.ExpDate).TrimEnd('\0') +
                        " 参数15: " + new string(str_output.BatchNum).TrimEnd('\0') +
                         " 参数16: " + new string(str_output.PosTraceNum).TrimEnd('\0') +
                          " 参数17: " + new string(str_output.TransDateTime).TrimEnd('\0') +
                           " 参数18: " + new string(str_output.AuthorNum).TrimEnd('\0') +
                            " 参数19: " + new string(str_output.HostTrace).TrimEnd('\0') +
                             " 参数20: " + new string(str_output.TransAmount).TrimEnd('\0') +
                              " 参数21: " + new string(str_output.TipsAmount).TrimEnd('\0') +
                               " 参数22: " + new string(str_output.SumAmount).TrimEnd('\0') +
                                " 参数23: " + new string(str_output.TotalAmount).TrimEnd('\0') +
                                 " 参数24: " + new string(str_output.ForeignCardCPCode).TrimEnd('\0') +
                                  " 参数25: " + new string(str_output.CardHoldAmount).TrimEnd('\0') +
                                   " 参数26: " + new string(str_output.OfflineFlag).TrimEnd('\0') +
                                    " 参数27: " + new string(str_output.CashPcNum).TrimEnd('\0') +
                                     " 参数28: " + new string(str_output.CashierNum).TrimEnd('\0') +
                                      " 参数29: " + new string(str_output.CashTraceNum).TrimEnd('\0') +
                                       " 参数30: " + new string(str_output.TransName).TrimEnd('\0') +
                                        " 参数31: " + new string(str_output.OriginalAmount).TrimEnd('\0') +
                                         " 参数32: " + new string(str_output.DiscountAmount).TrimEnd('\0') +
                                          " 参数33: " + new string(str_output.PublicQRCode).TrimEnd('\0') +
                                           " 参数34: " + new string(str_output.OrderCode).TrimEnd('\0') +
                                            " 参数35: " + new string(str_output.Sigfre).TrimEnd('\0') +
                                             " 参数36: " + new string(str_output.ESignDate).TrimEnd('\0') +
                                              " 参数37: " + new string(str_output.Remark).TrimEnd('\0');

            // The dump goes to the application log and also to returnbank.txt in the startup
            // folder.
            GLog.WriteLog(trantype.ToString());
            // Both branches end with the same file, which is overwritten on each call with the
            // latest dump.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", trantype + "----示例公司建行测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", trantype + "----示例公司建行测试日志");
            }
           
            // On success, Response becomes 1 and PrintFile points at the receipt path for every
            // code.
            if (ls_resp_name == "00")
            {
                // Payments, cancels and returns also fill card number, amount, reference and the
                // Memo that a later refund parses.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = new string(str_output.CardNum);
                    ls_cardno = ls_cardno.TrimEnd('\0');
                    // Spaces inside the card number are removed. An empty result becomes nineteen
                    // 9s, and a longer one is cut to 19 characters.
                    ls_cardno = ls_cardno.Replace(" ", "");
                    string ls_amt1 = new string(str_input.TransAmount);
                    ls_amt1 = ls_amt1.TrimEnd('\0');
                    if (ls_cardno.Trim() == "")
                    {
                        ls_cardno = "9999999999999999999";
                    }
                    else
                    {
                        if (ls_cardno.Length >= 19)
                        {
                            ls_cardno = ls_cardno.Substring(0, 19);
                        }
                    }

                    string syno = new string(str_output.PosTraceNum);
                    string syrqd = syno.TrimEnd('\0');
                    string yhno = new string(str_output.HostTrace);
                    string yhjid = yhno.TrimEnd('\0');
                    string jyrq = new string(str_output.TransDateTime);
                    string restdateTime = jyrq.TrimEnd('\0');
                    // Builds the Memo that the "D"/"R" path reads back: element [0] is the POS
                    // trace, [1] the host trace, [2] the date-time, and the last five characters
                    // the stored code. For a cancel or return, ls_transtype was reloaded from the
                    // incoming Memo, so the code carries over.
                    string ret = syrqd + '/' + yhjid + '/' + restdateTime + '/' + ls_transtype;

                    output.Response = 1;
                    output.CardNo = ls_cardno;
                    output.Amount = input.Amount;
                    // The POS trace number becomes ReferenceNo, which is also what a print request
                    // can pass back in as OldPostrace.
                    output.ReferenceNo = syrqd;
                    output.PrintFile = file_return;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ret;
                    output.MessageText = "";
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = file_return;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // On failure, Response stays 0, and the message combines the raw response code and
                // text.
                output.MessageText = "交易失败，响应码：" + ls_resp_name + ls_ommumessa;
            }

            return output;
        }





        /// <summary>
        /// Returns count spaces; 0 gives an empty string, and a negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num. For
        /// "12/34/56/00101" and num 5 it computes i = 14 - 5 = 9 and returns "00101". A null str
        /// throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
    }
}
