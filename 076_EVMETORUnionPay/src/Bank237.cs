/*
 * Runs bank-card and QR-code payments, voids, refunds and terminal housekeeping through a single
 * native export, Bank_Pos_Exch, which exchanges two fixed-width ANSI structures. Request turns a
 * TransType into a one-letter code. CallMeth uses that code to fill TRAN_STRIN: a payment opens a
 * selection dialog, while a void or refund parses input.Memo. It then deletes the old print file,
 * calls the native function and maps TRAN_STROUT into a BankParm. On success, Memo is written as
 * "kind/refno/traceno" for cards or "kind/orderid" for QR payments, which is the same layout the
 * void and refund branch splits. Every string field passes through fun, which pads it with NULs to
 * its buffer width.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank237 : BankBase
    {
        #region Dll 定义
        /// <summary>
        /// StdCall with ANSI marshaling; both structures go by ref, so the native side reads the
        /// request and fills the reply in place. The uint result is not used for success; success
        /// is judged only from szRetCode.
        /// </summary>
        [DllImport(@"c:\YXBR\MisPosClient.dll", EntryPoint = "Bank_Pos_Exch", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint Bank_Pos_Exch(ref TRAN_STRIN str_in, ref TRAN_STROUT str_out);
        #endregion

        #region Dll 参数
        /// <summary>
        /// Sequential layout places the fields in declaration order, and ByValTStr makes each one
        /// an inline char buffer of SizeConst bytes. Field order and sizes must therefore match the
        /// native structure exactly, or every later field is read at the wrong offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TRAN_STRIN
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String szTradeType; //交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szTradeAmt; //交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public String szClientNo; //POS终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 11)]
            public String szOperNo; //操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String szMisTradeNo; //交易流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String szTradeDate; //交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String szTraceNo; //交易凭证
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szRefNo; //交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String szPayType;       //支付方式 银联卡：00 支付宝:11 微信:12 银联扫码13 其他扫码 19
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public String szOrderID;         //订单号码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public String szTxnComments;     //订单描述
        }
        /// <summary>
        /// Filled by the native call. Each field the code reads is later trimmed of '\0', because
        /// fixed buffers come back with trailing NULs.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TRAN_STROUT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public String szTradeType; //交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szTradeAmt; //交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szTradeRealAmt;      //实际消费金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szTradeDiscountAmt;  //优惠金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String szRetCode; //返回码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 120)]
            public String szRetInfo; //返回信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String szPan; //卡号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public String szTradeDate; //交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String szTradeTime; //交易时间
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
            public String szClearDate; //清算日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public String szTermNo; //终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String szCardBankCode; //银行卡内部编码
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String szTradeBankCode; //交易机构
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public String szBankName; //收单行名称
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String szBatchNo; //批次号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String szTraceNo; //交易凭证
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String szRefNo; //交易参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 41)]
            public String szOrderId; //订单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public String szPrintInfoLen; //打印信息长度
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2048)]
            public String szPrintInfo; //打印信息
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public String szPrintFilePath; //打印字符串path  15-10-28/YXBR_CONFIG\print\print.txt路径
        }
        #endregion

        public Bank237()
        {
            this.BankCode = "237";
            this.BankName = "银信博荣MISPOS(V1.4.2.2)";
            this.NeedRefNo = false;
        }
        //3 发送请求
        public override BankParm Request(BankParm input)
        {
            // PrintTheTrans and PrintLast both map to "P". CallMeth tells them apart by whether
            // ReferenceNo is blank, not by the requested type. Unknown types return a BankParm
            // with only a message set.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C"); //消费
                case TransType.Cancel:
                    return this.CallMeth(input, "D"); //撤销
                case TransType.Return:
                    return this.CallMeth(input, "R"); //退货
                case TransType.Query:
                    return this.CallMeth(input, "Q"); //查询
                case TransType.SignIn:
                    return this.CallMeth(input, "I"); //签到
                case TransType.SignOut:
                    return this.CallMeth(input, "O"); //签退
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P"); //打印交易
                case TransType.SettlePrint:
                    return this.CallMeth(input, "S"); //结算打印
                case TransType.PrintLast:
                    return this.CallMeth(input, "P");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Builds the request for one letter code, performs the native exchange and converts the
        /// reply. Every early return leaves Response at 0, and only a "00" return code sets it to
        /// 1.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            // 0 means failure to the caller. It is set first so that each early return below
            // reports failure without further work.
            output.Response = 0;
            TRAN_STRIN stin = new TRAN_STRIN();

            string ls_PathFile = @"c:\YXBR\YXBR_CONFIG\print\print.txt";

            // A two-digit year followed by zero-padded month and day; a month of 3 becomes "03".
            // Together with the HHmmss time and three random digits this forms a 15-character
            // trade number, which fun pads with one NUL to fill the 16-byte field.
            string ls_date = DateTime.Now.Year.ToString().Substring(2, 2) + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_traceno = "";
            Random rm = new Random();
            while (ls_traceno.Length < 3)
            {
                ls_traceno = ls_traceno + rm.Next(9).ToString();
            }

            #region 传入参数
            stin.szMisTradeNo = fun(16, ls_date + ls_time + ls_traceno); //POS流水号，唯一代替银行 POS 参考号
            // Terminal and operator IDs are cut to 10 characters, so the 11-byte fields always
            // keep a trailing NUL. PosID and OperID must not be null.
            stin.szClientNo = fun(11, input.PosID.Length <= 10 ? input.PosID : input.PosID.Substring(0, 10)); //终端号
            stin.szOperNo = fun(11, input.OperID.Length <= 10 ? input.OperID : input.OperID.Substring(0, 10)); //操作员号
            string getCode = "";
            string sm = "", qrstr = "", paytype = "";
            #endregion
            switch (ls_transType)
            {

                case "C":
                    {
                        // The dialog's choice is read from bankNo after it closes. An empty choice
                        // aborts with a message box, and Response stays 0.
                        FrmBankchoose064 choose = new FrmBankchoose064();
                        choose.ShowDialog();
                        sm = choose.bankNo;
                        choose.Dispose();
                        if (string.IsNullOrEmpty(sm))
                        {
                            MessageBox.Show("未选择交易方式！");
                            return output;
                        }
                        // The choice is either the card entry or a string starting with "POS" in
                        // the form "POS/<scanned code>". In the second case, the text after the
                        // slash is the QR content.
                        if (sm == "银行卡01")
                        {
                            paytype = "银联卡";
                            stin.szTradeType = fun(2, "2");// 金额消费
                            stin.szPayType = fun(3, "00"); //银联卡
                        }
                        else if (sm.Substring(0, 3) == "POS")
                        {
                            string[] codes = sm.Split('/');
                            qrstr = codes[1].Trim();
                            // The classification result must be one of the labels compared below.
                            // An empty result rejects the payment before any native call.
                            getCode = Util.confirmPayType(qrstr);
                            if (string.IsNullOrEmpty(getCode) || getCode == "")
                            {
                                output.MessageText = "只支持微信支付宝银联二维码！";
                                return output;
                            }
                            if (getCode == "支付宝")
                            {
                                paytype = "支付宝";
                                stin.szTradeType = fun(2, "P");// 后台实时交易QR
                                stin.szPayType = fun(3, "11"); //支付宝
                                stin.szTxnComments = fun(41, "Union-ZFB QrCode");
                                // For QR payments, the scanned code itself is sent in the order-ID
                                // field. The same code appears as szOrderId in the reply and is
                                // stored in Memo for later refunds.
                                stin.szOrderID = fun(41, qrstr);
                            }
                            else if (getCode == "微信")
                            {
                                paytype = "微信";
                                stin.szTradeType = fun(2, "P");// 后台实时交易QR
                                stin.szPayType = fun(3, "12"); //微信
                                stin.szTxnComments = fun(41, "Union-WX QrCode");
                                stin.szOrderID = fun(41, qrstr);
                            }
                            else if (getCode == "银联码")
                            {
                                paytype = "银联扫码";
                                stin.szTradeType = fun(2, "P");// 后台实时交易QR
                                stin.szPayType = fun(3, "13"); //银联码
                                stin.szTxnComments = fun(41, "Union-YLP QrCode");
                                stin.szOrderID = fun(41, qrstr);
                            }
                            else
                            {
                                paytype = "其它扫码";
                                stin.szTradeType = fun(2, "P");// 后台实时交易QR
                                stin.szPayType = fun(3, "19"); //其它QR
                                stin.szTxnComments = fun(41, "Union-ELSE QrCode");
                                stin.szOrderID = fun(41, qrstr);
                            }
                        }
                        else
                        {
                            paytype = "11";
                        }
                        // The amount is converted to cents and zero-padded to 12 digits: 12.34
                        // becomes 1234, which becomes "000000001234" plus one NUL. Convert.ToInt32
                        // on a decimal rounds halves to even, so 12.345 gives 1234.5 and then
                        // 1234.
                        stin.szTradeAmt = fun(13, Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                        output.TransType = TransType.Pay;
                        break;
                    }
                case "D":
                case "R":
                    {
                        // Memo is expected in the layout this method writes on success. For a card
                        // that is "银联卡/refno/traceno", so meth[1] is the reference number and
                        // meth[2] the trace number. For a QR payment it is "kind/orderid".
                        if (input.Memo.Length > 0)
                        {
                            string[] meth = input.Memo.Split('/');
                            //清算机构和交易类型都没变，也没有卡号，户名总是银联卡
                            if (meth[0] == "银联卡")
                            {
                                paytype = "银联卡";
                                //查询是否当日交易
                                var inSeconds = (DateTime.Now.Date - input.OperDate.Date).TotalDays;
                                if (inSeconds >= 0 && inSeconds < 1) //撤销应判断条件为0<inSeconds</=1，前端已拦截1<，保留0<以防万一
                                {
                                    stin.szTradeType = fun(2, "3");//消费冲正
                                    stin.szPayType = fun(3, "00");//交易类型为00银联卡交易
                                    stin.szTradeAmt = fun(13, Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                    stin.szTraceNo = fun(7, meth[2]);
                                    output.TransType = TransType.Cancel;
                                }
                                else //银联退货，退货应判断条件为inSeconds>1，前端已拦截1<=，保留1>以防万一
                                {
                                    stin.szTradeType = fun(2, "4"); //消费退货（银行卡用）
                                    stin.szPayType = fun(3, "00");//交易类型为00银联卡交易
                                    stin.szTradeAmt = fun(13, Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                    stin.szRefNo = fun(13, meth[1]);
                                    // "MMdd" is 4 characters, which fits the 5-byte field with its
                                    // terminator, so no fun padding is applied here.
                                    stin.szTradeDate = input.OperDate.ToString("MMdd"); //应为月日
                                    output.TransType = TransType.Return;
                                }
                            }
                            else
                            {
                                // QR reversals are always sent as refunds (type "R"), whatever the
                                // age of the sale. They are identified by the order ID in meth[1]
                                // and the original MMdd date.
                                output.TransType = TransType.Return;
                                if (meth[0] == "支付宝")
                                {
                                    paytype = "支付宝";
                                    stin.szTradeType = fun(2, "R"); //退货交易
                                    stin.szPayType = fun(3, "11"); //支付宝
                                    stin.szTxnComments = fun(41, "Union-ZFB Return");
                                }
                                else if (meth[0] == "微信")
                                {
                                    paytype = "微信";
                                    stin.szTradeType = fun(2, "R"); //退货交易
                                    stin.szPayType = fun(3, "12"); //微信
                                    stin.szTxnComments = fun(41, "Union-WX Return");
                                }
                                else if (meth[0] == "银联扫码")
                                {
                                    paytype = "银联扫码";
                                    stin.szTradeType = fun(2, "R"); //退货交易
                                    stin.szPayType = fun(3, "13"); //银联码
                                    stin.szTxnComments = fun(41, "Union-YLP Return");
                                }
                                else if (meth[0] == "其它扫码")
                                {
                                    paytype = "其它扫码";
                                    stin.szTradeType = fun(2, "R"); //退货交易
                                    stin.szPayType = fun(3, "19"); //其它QR
                                    stin.szTxnComments = fun(41, "Union-ELSE Return");
                                }
                                else
                                {
                                    output.MessageText = "未知交易方式";
                                    return output;
                                }
                                stin.szTradeAmt = fun(13, Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                                stin.szOrderID = fun(41, meth[1]); //订单号
                                stin.szTradeDate = input.OperDate.ToString("MMdd");
                            }
                        }
                        else
                        {
                            // An empty Memo gives no payment kind to reverse, so the request is
                            // rejected before any native call.
                            output.Response = 0;
                            output.MessageText = "Memo信息有误";
                            return output;
                        }
                        break;
                    }
                case "Q":
                    {
                        stin.szTradeType = fun(2, "5"); //查询交易
                        stin.szPayType = fun(3, "00");
                        output.TransType = TransType.Query;
                        break;
                    }
                case "I":
                    {
                        stin.szTradeType = fun(2, "1"); // 签到
                        stin.szPayType = fun(3, "00");
                        output.TransType = TransType.SignIn;
                        break;
                    }
                case "O":
                    {
                        stin.szTradeType = fun(2, "6"); // 签退
                        stin.szPayType = fun(3, "00");
                        output.TransType = TransType.SignOut;
                        break;
                    }
                case "P":
                    {
                        stin.szTradeType = fun(2, "7"); //打印指定交易
                        stin.szPayType = fun(3, "00");
                        // A non-blank ReferenceNo prints that specific trace, using its first 6
                        // characters. A blank one sends "000000" and reports PrintLast, even if
                        // PrintTheTrans was requested.
                        if (input.ReferenceNo.Trim() != string.Empty)
                        {
                            output.TransType = TransType.PrintTheTrans; //打印指定交易
                            stin.szTraceNo = fun(7, input.ReferenceNo.Trim().Length <= 6 ? input.ReferenceNo.Trim() : input.ReferenceNo.Trim().Substring(0, 6)); //交易流水号
                        }
                        else
                        {
                            output.TransType = TransType.PrintLast; //打印上一笔交易
                            stin.szTraceNo = fun(7, "000000"); //交易流水号
                        }
                        break;
                    }
                case "S":
                    {
                        stin.szTradeType = fun(2, "8"); // 结算
                        stin.szPayType = fun(3, "00");
                        output.TransType = TransType.SettlePrint;
                        break;
                    }
                default:
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
            }
            // The reply structure starts with null strings, which the native call fills in. If the
            // call throws, none of its fields are read.
            TRAN_STROUT ls_outBuf = new TRAN_STROUT();
            try
            {
                // Removes a receipt left at the fixed path by an earlier exchange before this call
                // runs. On success, the print path is taken from the reply instead.
                if (File.Exists(ls_PathFile))
                {
                    File.Delete(ls_PathFile);
                }
                // Both structures are logged, before and after the call, so that request and reply
                // can be compared.
                GLog.GetTData<TRAN_STRIN>(stin, "传入数据:");
                uint vd = Bank_Pos_Exch(ref stin, ref ls_outBuf);
                GLog.GetTData<TRAN_STROUT>(ls_outBuf, "传出数据:");
            }
            catch (Exception e)
            {
                // Covers failures of the file delete, the logging and the native call, including a
                // missing library or entry point. Response stays 0 and the exception text becomes
                // the message.
                GLog.WriteLog("银联接口异常," + e.Message);
                output.MessageText = "银联接口异常，" + e.Message;
                return output;
            }

            // Only "00" counts as success. Any other code leaves Response at 0 and surfaces
            // szRetInfo as the message.
            string ls_resp = ls_outBuf.szRetCode.Trim(new char[] {'\0'});
            if (ls_resp.Trim() == "00")
            {
                // Only payment, void and refund return card and money details. QR payments have no
                // card number, so an empty szPan is replaced by nineteen 9s.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = ls_outBuf.szPan.Trim(new char[] {'\0'});
                    if (ls_cardno.Trim().Length == 0) { ls_cardno = "9999999999999999999"; }
                    string ls_amount = ls_outBuf.szTradeAmt.Trim(new char[] {'\0'});
                    string ls_refNo = ls_outBuf.szRefNo.Trim(new char[] {'\0'});
                    string ls_TracNo = ls_outBuf.szTraceNo.Trim(new char[] {'\0'});
                    string ls_bankname = "";
                    // The Memo built here uses the layout the void and refund branch splits: card
                    // reversals need the reference and trace numbers, while QR refunds need the
                    // order ID.
                    if (paytype == "银联卡")
                    {
                        ls_bankname = "银联卡/" + ls_refNo.Trim() + "/" + ls_TracNo.Trim();
                    }
                    else
                    {
                        string ls_orderid = ls_outBuf.szOrderId.Trim(new char[] {'\0'});
                        ls_bankname = paytype + "/" + ls_orderid.Trim();
                    }

                    ls_PathFile = ls_outBuf.szPrintFilePath.Trim(new char[] {'\0'});
                    output.Response = 1;
                    output.CardNo = ls_cardno.Trim();
                    output.TerminalNo = ls_outBuf.szTermNo.Trim(new char[] {'\0'}).Trim();
                    // MerchantNo is filled from szCardBankCode.
                    output.MerchantNo = ls_outBuf.szCardBankCode.Trim(new char[] {'\0'}).Trim();
                    // The amount echoes the requested amount rather than the szTradeAmt field of
                    // the reply.
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_refNo.Trim();
                    output.PrintFile = ls_PathFile.Trim();
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ls_bankname.Trim();
                    output.MessageText = "";
                }
                else
                {
                    // Query, sign-in, sign-out, print and settlement succeed with placeholder card
                    // data, a zero amount and an empty Memo. Only the print-file path comes from
                    // the reply.
                    ls_PathFile = ls_outBuf.szPrintFilePath.Trim(new char[] {'\0'});
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = 0.00M;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_PathFile.Trim();
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // Response remains 0 here, and the native return text becomes the message shown to
                // the caller.
                output.MessageText=ls_outBuf.szRetInfo.Trim(new char[]{'\0'}).Trim();
            }
            return output;
        }
        /// <summary>
        /// Pads str with NULs up to len, so fun(3, "00") gives "00\0". A longer string is returned
        /// unchanged, and the ByValTStr marshaler then cuts it to fit the field.
        /// </summary>
        private string fun(int len, string str)
        {
            return str.PadRight(len, '\0');
        }
    }
}
