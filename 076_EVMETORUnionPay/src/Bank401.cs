/*
 * Adapts a BankBase payment interface to two native libraries: a card-terminal function that takes
 * text codes and returns one fixed-position reply string, and QrCodeTranMain, which exchanges the
 * fixed-size QRCODE_IN and QRCODE_OUT structs. Request maps the caller's TransType to a one-letter
 * code, and CallMeth turns that code into a native call and a new BankParm. CallMeth picks the
 * card or the scan path from the pay code, a chooser dialog, the stored Memo or a pending-order
 * dialog, in that order. The Memo written on success is later split on '/' by voids and refunds to
 * find the original references, so its layout is a contract between calls. Config.IsCancelPay is
 * held false only while the card call runs, and a scan payment that comes back pending is polled
 * up to ten times.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 工行MisPos
    /// </summary>
    public class Bank401 : BankBase
    {
        /// <summary>
        /// Sets the identity fields inherited from BankBase that callers use to tell this
        /// implementation apart, and declares that no reference number is required up front.
        /// </summary>
        public Bank401()
        {
            this.BankCode = "401";
            this.BankName = "工银二维码聚合支付V2.0+MISPOS刷卡";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Takes six ANSI strings, of which the calls here fill only the first two (a four-digit
        /// operation code and a comma-separated parameter list). It returns a pointer that CallMeth
        /// reads as a BSTR holding the whole reply.
        /// </summary>
        [DllImport(@"c:\gmc\MposCore.dll", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        static extern IntPtr DoICBCZJMisTranSTD(String id, String preinput, String rsv1, String rsv2, String rsv3, String rsv4);

        /// <summary>
        /// Both structs go by reference, so the native side fills QRCODE_OUT in place. CallMeth
        /// judges the outcome from QRCODE_OUT.return_code and error_code.
        /// </summary>
        [DllImport(@"C:\QrCode\QrCodeClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint QrCodeTranMain(ref QRCODE_IN str_input, ref QRCODE_OUT str_output);


        /// <summary>
        /// 二维码接口传入参数
        /// </summary>
        public struct QRCODE_IN
        {

            /// <summary>
            /// 交易类型：必输
            /// C --支付
            /// 
            /// D --撤销
            /// 
            /// R --退货
            /// 
            /// M --查询
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String transtype;//交易类型：必输
            /// <summary>
            /// 二维码内容：用户出示
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String qr_code;
                                   
            /// <summary>
            /// 订单号：任选其中一种
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String out_trade_no;
            /// <summary>
            /// 银行订单号：任选一种
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String order_id;                   //必输
            /// <summary>
            /// 订单交易金额：交易、退货时有，取值范围：大于1的正整数，单位：分，右对齐
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String order_amt;
            /// <summary>
            /// 商户退款单号：退货时有，字符集必须为：数字
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String reject_no;
            /// <summary>
            /// 商户编号：必输
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String mer_id;
            /// <summary>
            /// 门店编号：：必输
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String store_code;           //必输
            /// <summary>
            /// 原交易请求日期：撤销时必输
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public String trade_date;           //可选
            /// <summary>
            /// 原交易请求时间：撤销时必输
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public String trade_time;           //可选
            /// <summary>
            /// 买家标识：可选
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public String cust_id;              //可选
            /// <summary>
            /// 附加数据：可选
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public String Attach;               //可选
            /// <summary>
            /// 平台终端号：后台终端登记号（平台保留域）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String platId;               //保留目前不启用
            /// <summary>
            /// 操作员：后台操作员号（平台保留域）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String operId;               //保留目前不启用
        }


        /// <summary>
        /// 二维码传出参数
        /// </summary>
        public struct QRCODE_OUT
        {
            /// <summary>
            /// 交易类型
            /// C --支付
            /// 
            /// D --撤销
            /// 
            /// R --退货
            /// 
            /// M --查询
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String transtype;                //交易类型
            /// <summary>
            /// 01（失败或异常）02（成功）03（已撤销）06（处理中）08（已冲正）
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String return_code;              //01（失败或异常）02（成功）03（已撤销）06（处理中）08（已冲正）
            /// <summary>
            /// 第三方返回错误码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public String error_code;               //第三方返回错误码
            /// <summary>
            /// 第三方返回错误信息
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 101)]
            public String error_msg;                //第三方返回错误信息

            /// <summary>
            /// Each ByValTStr field is an inline null-terminated buffer, so it holds at most
            /// SizeConst minus one characters. The field order here fixes the memory layout the
            /// native library reads, so reordering or resizing fields shifts every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public String mer_id;                   //商户编号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public String card_no;                  //卡号
            /// <summary>
            /// Amount in cents as text. CallMeth trims it and divides by 100, so "1234" becomes
            /// 12.34. An empty value makes Convert.ToDecimal throw.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String total_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String point_amt;                //积分金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String ecoupon_amt;              //商户优惠码满减优惠金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String coupon_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String bank_disc_amt;            //银行优惠金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String payment_amt;              //实收金额
            /// <summary>
            /// Echo of the merchant order number. On success it becomes the second '/' segment of
            /// ret.Memo and is later sent back as out_trade_no for a void or refund.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String out_trade_no;
            /// <summary>
            /// The bank-side order id, which CallMeth copies into ret.ReferenceNo on success.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String order_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public String pay_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public String rejectNo;                 //商户退款单号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public String cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String total_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String reject_mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String reject_bank_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public String reject_total_disc_amt;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public String bank_name;


            /// <summary>
            /// Two-character channel code, which CallMeth maps to a display name for codes 91, 92,
            /// 93 and 99 and otherwise keeps as received.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String channel;          //支付渠道

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public String Attach;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public String tp_cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 24)]
            public String trx_ser_no;
            /// <summary>
            /// The 301-character buffers are the largest in the struct. Longer native text is cut
            /// to 300 characters by the marshaller.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
            public String qrcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 301)]
            public String TotalInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String platId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public String operId;
        }


        /// <summary>
        /// Every print request maps to "P", and CallMeth then splits it by whether ReferenceNo is
        /// empty. Query maps to "I", which CallMeth always sends down the card path. An unmapped
        /// type returns a BankParm whose Response keeps its default.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return this.CallMeth(input, "C");
                case TransType.Cancel://消费撤消
                    return this.CallMeth(input, "D");
                case TransType.Return://消费退货
                    return this.CallMeth(input, "R");
                case TransType.Query://余额查询
                    return this.CallMeth(input, "I");
                case TransType.SignIn://签到
                    return this.CallMeth(input, "A");
                case TransType.PrintLast://打印明细
                    return this.CallMeth(input, "P");
                case TransType.PrintTheTrans://打印明细
                    return this.CallMeth(input, "P");
                case TransType.Settle://结算
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }
        }

        /// <summary>
        /// Pads str on the right with spaces up to len. A longer str is returned whole, because
        /// PadRight never truncates.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }
        /// <summary>
        /// (A)签到
        /// 
        /// (C)/(D)/(R)/(I)/(P)/(0)
        /// 交易
        /// 
        /// (M)扫码订单查询
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // The method runs in three stages. First it decides autoFlag ("01" selects the card
            // path, anything else the scan path), possibly rewriting ls_transType, PayCode and
            // Memo on the way. Then it builds and sends the request for that path. Last, it maps
            // the reply into ret.
            BankParm ret = new BankParm();

            // Response 0 marks failure, and every early return below leaves it at 0, so callers
            // must treat MessageText as the reason.
            ret.Response = 0;

            //A签到M查询
            string path = @"c:\gmc\ICBCPRTTKT.txt";
            // Left empty when no rule below sets it, and then falls through to the scan path.
            // There, an unhandled code reaches the default error.
            string autoFlag = "";

            String chanel = "";
            // AutoFlag "2" means the caller left the choice of card or QR code to the cashier. The
            // dialog result overwrites PayCode, so the channel check below then sees an empty code
            // for card or the scanned code for QR.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                // The condition is always true inside this branch, so the dialog is always opened
                // in pay mode.
                FrmBankchoose146 FBC = new FrmBankchoose146(ls_transType == "C" ? true : false);
                FBC.ShowDialog();
                string cardtype = FBC.bankNo;//银行卡是空
                string qrCode = FBC.QrCode;
                FBC.Dispose();
                // An empty bankNo is how the dialog reports that it was closed without a choice.
                if (string.IsNullOrEmpty(cardtype))
                {
                    ret.MessageText = "收银员取消交易!";
                    return ret;
                }
                if (cardtype == "银行卡")
                {
                    input.PayCode = "";
                    autoFlag = "01";
                }
                else
                {
                    input.PayCode = qrCode;
                    autoFlag = "02";
                }
            }
            // For pay and scan query, an empty PayCode means card. Any non-empty code must be
            // recognised by Util.confirmPayType, and an empty result ends the call before any
            // device is touched.
            if (ls_transType == "C" || ls_transType == "M")
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    chanel = "银联卡";
                    autoFlag = "01";
                }
                else
                {
                    autoFlag = "02";
                    chanel = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(chanel) || chanel == "")
                    {
                        ret.MessageText = "只支持微信支付宝银联二维码！";
                        return ret;
                    }
                }
            }

            string amt = "";
            string i1 = "";

            string amt1 = "";
            string i2 = "";
            string i3 = "";
            string[] list;
            // Void and refund route by the first '/' segment of the original Memo. The scan path
            // writes a channel name or "扫码" there, while the card path writes an authorisation
            // number, which matches none of these names and so selects "01".
            if (ls_transType == "D" || ls_transType == "R")
            {
                list = input.Memo.Split('/');
                if (list[0] == "微信" || list[0] == "支付宝" || list[0] == "银联二维码" || list[0] == "工银二维码" || list[0] == "扫码")
                {
                    autoFlag = "02";
                }
                else
                {
                    autoFlag = "01";
                }
            }

            // Sign-in, settlement, printing and balance query exist only on the card device, so
            // these codes always take the card path.
            if (ls_transType == "A" || ls_transType == "0" || ls_transType == "P" || ls_transType == "I")
            {
                autoFlag = "01";
            }

            // This check runs after the channel check above, so PayCode "11" must already have
            // passed Util.confirmPayType. It then serves as a trigger to look up an earlier order
            // instead of paying anew.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The log file name uses UTC+8 whatever the machine's time zone, so the lookup
                // finds the same day's file on any machine.
                DateTime today = DateTime.UtcNow.AddHours(8);
                String fileName = "UnionPayHistoryOrder_" + today.ToString("yyyy-MM-dd") + ".txt";
                // The log folder is resolved relative to the running assembly's directory, not the
                // current working directory.
                string filepath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                filepath += "\\log\\UnionPayHistoryOrder\\" + fileName;
                if (System.IO.File.Exists(filepath))
                {
                    FormVerification FV = new FormVerification();
                    FV.ShowDialog();
                    string resultx = FV.retinfo;
                    FV.Dispose();


                    GLog.WriteLog("银联接口查询结果,选中:" + resultx);
                    if (string.IsNullOrEmpty(resultx))
                    {
                        ret.MessageText = "没有选择订单进行相应查询！";
                        return ret;
                    }
                    // The selection is read as at least four '|' fields: [0] order number, [1]
                    // amount with two decimals, [3] pay code. A shorter string throws
                    // IndexOutOfRangeException here, outside any try block.
                    string[] result = resultx.Split('|');
                    // The amounts are compared as text, so an input of 12.5 must match "12.50"
                    // exactly. Any other amount ends the call.
                    if (input.Amount.ToString("F2") == result[1])
                    {
                        // Rewrites the request into a scan query for the stored order number, so
                        // the scan path below sends transtype "02" instead of paying again.
                        ls_transType = "M";
                        input.Memo = result[0];

                        input.PayCode = result[3];

                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);

                        // A stored order with no pay code was a card payment, which this lookup
                        // does not handle.
                        if (string.IsNullOrEmpty(result[3]))
                        {
                            autoFlag = "01";//刷卡
                            ret.MessageText = "刷卡不支持核销！";
                            return ret;
                        }
                        else
                        {
                            autoFlag = "02";//扫码
                        }
                    }
                    else
                    {
                        ret.MessageText = "金额不一样，无需异常订单查询！";
                        return ret;
                    }
                }
                else
                {
                    ret.MessageText = "输入条码错误！";
                    return ret;
                }
            }
            // Only "01" reaches the card device. Every other value, including an empty one, goes
            // to the scan branch.
            if (autoFlag == "01")
            {
                #region 刷卡
                // The card path keeps no print file, so PrintFile comes back empty on every card
                // success.
                path = "";

                string iAmtx = Convert.ToInt32(input.Amount * 100).ToString();
                amt = iAmtx;
                amt1 = string.Empty;
                i1 = string.Empty;
                i2 = string.Empty;
                i3 = string.Empty;
                switch (ls_transType)
                {
                    case "C": //消费
                        {

                            ret.TransType = TransType.Pay;
                            // Convert.ToInt32 rounds to the nearest cent, ties to even. For
                            // example, 12.34 gives 1234, padded to "000000001234". amt1 is kept
                            // because the success branch reports this requested amount, not a
                            // value from the reply.
                            string iAmt = Convert.ToInt32(input.Amount * 100).ToString();
                            amt1 = iAmt.ToString().PadLeft(12, '0');
                            // The four-digit operation code and AMT1 are set only when PayCode is
                            // empty. The routing above sends a pay here only in that case.
                            if (string.IsNullOrEmpty(input.PayCode))
                            {
                                i1 = "1001";
                                i2 = "AMT1=" + amt1;
                            }
                        }
                        break;
                    case "D": //消费撤消退货
                    case "R": //退货
                        {
                            ret.TransType = TransType.Cancel;
                            DateTime dtmNow = DateTime.Now;
                            DateTime day = dtmNow.Date;
                            DateTime livedate = input.OperDate.Date;
                            // The whole days between today and the original operation date pick
                            // the card operation. 0 (same day) sends 1101 with the authorisation
                            // number only. Any other value, including a negative one from a future
                            // OperDate, sends 1102 with all three stored references. An original
                            // from yesterday gives 1.
                            int inumber = (day - livedate).Days;

                            string iAmt = Convert.ToInt32(input.Amount * 100).ToString();
                            amt1 = iAmt.ToString().PadLeft(12, '0');

                            list = input.Memo.Split('/');
                            // A card success writes exactly four segments (authorisation, trace,
                            // merchant, flag), so fewer means the Memo did not come from that
                            // branch.
                            if (list.Length < 4)
                            {
                                ret.MessageText = "请确认您是否输入有误!";
                                return ret;
                            }
                            // Reads back the flag stored as the fourth segment. A card Memo stores
                            // "01", which reaches the else branch.
                            autoFlag = list[3].Trim();
                            if (autoFlag == "02" || autoFlag == "03" || autoFlag == "04")
                            {

                            }
                            else
                            {
                                if (inumber >= 0 && inumber < 1)
                                {
                                    ret.TransType = TransType.Cancel;
                                    i1 = "1101";
                                    i2 = "AMT1=" + amt1;
                                    // For example, a stored Memo "A1/T2/M3/01" gives
                                    // "AMT1=000000001234,I1=A1" on the same day, and adds
                                    // ",I2=T2,I3=M3" on any other day.
                                    i2 += ",I1=" + list[0].ToString();
                                }
                                else
                                {
                                    ret.TransType = TransType.Return;
                                    i1 = "1102";
                                    i2 = "AMT1=" + amt1;
                                    i2 += ",I1=" + list[0].ToString();
                                    i2 += ",I2=" + list[1].ToString();
                                    i2 += ",I3=" + list[2].ToString();
                                }
                            }
                        }
                        break;
                    case "I":
                        {
                            ret.TransType = TransType.Query;
                            i1 = "2002";
                            i2 = "";
                        }
                        break;
                    case "0":  //结算
                        {
                            ret.TransType = TransType.Settle;
                            i1 = "4002";
                            i2 = "";
                        }
                        break;
                    case "P":  //打印
                        i1 = "4005";
                        // ReferenceNo must not be null here. A non-empty value asks for a reprint
                        // of one transaction and an empty value asks for the last one.
                        if (input.ReferenceNo.Length > 0)
                        {

                            ret.TransType = TransType.PrintTheTrans;
                            // The reference is formatted by Util.fun with length 8, fill character
                            // '0' and the left flag set.
                            i2 = "I1=" + new string(fun(input.ReferenceNo, 8, '0', true));
                        }
                        else
                        {
                            ret.TransType = TransType.PrintLast;
                            i2 = "";
                        }
                        break;
                    case "A":  //签到
                        {
                            ret.TransType = TransType.SignIn;

                            i1 = "4001";
                            i2 = "";
                        }
                        break;
                    default:
                        ret.MessageText = "不支持此交易类型";
                        return ret;
                }

                try
                {

                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    // IsCancelPay is shared state held false only while the blocking native call
                    // runs. The catch and finally blocks set it back to true on every exit path.
                    Config.IsCancelPay = false;

                    GLog.WriteLog("输入参数:" + i1 + "|" + i2);
                    IntPtr ip = DoICBCZJMisTranSTD(i1, i2, "", "", "", "");
                    Config.IsCancelPay = true;
                    // Reads the returned pointer as a BSTR, so amt is replaced by the full reply
                    // text.
                    amt = Marshal.PtrToStringBSTR(ip);

                    GLog.WriteLog("输出参数:" + amt);
                }
                catch (System.Exception ex)
                {
                    Config.IsCancelPay = true;
                    GLog.WriteLog("连接银联pos失败:" + ex.Message);
                    ret.MessageText = "连接银联pos失败:" + ex.Message;
                    return ret;
                }
                finally
                {
                    Config.IsCancelPay = true;
                }
                // A blank reply is treated as failure before any substring is taken.
                if (amt.Trim().Length < 1)
                {
                    ret.Response = 0;
                    ret.MessageText = "刷卡接口返回的数据长度为0";
                    return ret;
                }
                // Success replies start with "00".
                if (amt.StartsWith("00"))//交易成功 (0)/(I)有的结果
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Fixed reply positions: 0–1 result code, 2–20 card number, 21–28 trace
                        // number, 53–60 authorisation code, 77–91 merchant number. A success reply
                        // must be at least 92 characters long, or Substring throws; these calls
                        // are outside the try block. An empty card number is replaced by nineteen
                        // nines.
                        String cardno = amt.Substring(2, 19).Trim();//取卡号
                        if (cardno.Length == 0)
                            cardno = "9999999999999999999";
                        String authNO = amt.Substring(53, 8).Trim();//授权码
                        String refer = amt.Substring(21, 8).Trim();//取流水号
                        String appID = amt.Substring(77, 15).Trim();//取商户号
                        string tran_amt = amt1.Trim();
                        ret.Response = 1;
                        ret.CardNo = cardno;
                        // The reported amount comes from amt1, the requested amount, so
                        // "000000001234" becomes 12.34 whatever the device charged.
                        ret.Amount = Math.Round(Convert.ToDecimal(tran_amt) / 100, 2);
                        ret.ReferenceNo = authNO.Trim();
                        ret.TerminalNo = appID.Trim();
                        ret.PrintFile = path;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        // This four-part Memo is exactly what the void and refund branch above
                        // splits and checks.
                        ret.Memo = authNO + "/" + refer + "/" + appID + "/" + autoFlag;
                        ret.MessageText = "";
                    }
                    else if (ls_transType == "P" || ls_transType == "0")
                    {
                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "";
                        ret.PrintFile = path;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                    else
                    {
                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = input.Amount;
                        ret.ReferenceNo = "";
                        ret.PrintFile = "";
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else//刷卡交易失败
                {
                    // On failure the first two characters are the result code and the rest is the
                    // message shown to the cashier.
                    String info = amt.Substring(2).ToString().Trim();
                    String returnCode = amt.Substring(0, 2).ToString().Trim();
                    ret.Response = 0;
                    ret.MessageText = "返回码:" + returnCode + ",详细信息如下:\r\n" + info;
                }
                #endregion
            }
            else
            {

                //先判断是取消是否扫码微信还是刷卡  按照memo参数逻辑判断是 扫码还是刷卡
                //如果取消是扫码 则 调用工行提供的QrCodeClient.dll
                //如果取消是刷卡则 调用的是东软的
                #region 扫码
                QRCODE_IN qRCODE_IN = new QRCODE_IN();
                // The QR print file is deleted before each native call, so a file present after
                // the call can only come from that call.
                path = "C:\\QrCode\\QrPay.txt";
                string times = DateTime.Now.ToString("yyyyMMddHH");
                // Builds a 20-digit merchant order number from two clock reads: date and hour,
                // then hour, minutes, seconds and ten-thousandths. It serves as out_trade_no for a
                // pay, as reject_no for a void or refund, and as the key the polling loop queries.
                string orderid = times + DateTime.Now.ToString("HHmmssffff");
                //撤销和退货Memo按照/进行拆分，如果取不到数据则直接
                switch (ls_transType)
                {
                    case "C":
                        // This path sends two-digit type codes: "01" to pay, "02" to query and
                        // "03" for both void and refund.
                        qRCODE_IN.transtype = "01";
                        ret.TransType = TransType.Pay;
                        int amountScan = Convert.ToInt32(input.Amount * 100);
                        // The amount in cents is left-padded to 12 digits, filling the
                        // 13-character order_amt buffer. 12.34 becomes "000000001234".
                        qRCODE_IN.order_amt = amountScan.ToString().PadLeft(12, '0');
                        // Padded to 20 characters so the value fills the 21-character buffer. A
                        // null PosID or OperID throws here.
                        qRCODE_IN.platId = input.PosID.PadRight(20, ' ');
                        qRCODE_IN.operId = input.OperID.PadRight(20, ' ');
                        qRCODE_IN.out_trade_no = orderid;
                        qRCODE_IN.qr_code = input.PayCode;
                        ret.TransType = TransType.Pay;
                        break;
                    case "D"://撤销
                    case "R":
                        {
                            // Void and refund need at least two Memo segments, because the
                            // original out_trade_no is the second segment written by a scan
                            // success.
                            if (input.Memo.Length > 0)
                            {
                                string[] parmes = input.Memo.Split('/');
                                if (parmes.Length > 1)
                                {
                                    qRCODE_IN.transtype = "03";
                                    // Each void or refund gets its own new refund number, taken
                                    // from the generated order id.
                                    qRCODE_IN.reject_no = orderid;
                                    int AmountCancel = Convert.ToInt32(input.Amount * 100);
                                    qRCODE_IN.order_amt = AmountCancel.ToString().PadLeft(12, '0');
                                    qRCODE_IN.out_trade_no = parmes[1];
                                    qRCODE_IN.platId = input.PosID.PadRight(20, ' ');
                                    qRCODE_IN.operId = input.OperID.PadRight(20, ' ');
                                    ret.TransType = TransType.Cancel;
                                    // Leaves the switch only when a valid Memo was found. The
                                    // other paths return, so control never falls into the "M"
                                    // case.
                                    break;
                                }
                                else
                                {
                                    ret.Response = 0;
                                    ret.MessageText = "Memo信息有误";
                                    return ret;
                                }
                            }
                            else
                            {
                                ret.Response = 0;
                                ret.MessageText = "Memo信息有误";
                                return ret;
                            }
                        }
                    case "M":
                        ret.TransType = TransType.Query;
                        qRCODE_IN.transtype = "02";
                        // A scan query sends the stored order number from Memo, which the
                        // pending-order lookup above placed there.
                        qRCODE_IN.out_trade_no = input.Memo;
                        break;
                    default:
                        ret.MessageText = "没有此交易类型";
                        return ret;
                }
                QRCODE_OUT qRCODE_OUT = new QRCODE_OUT();
                try
                {
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    GLog.GetTData(qRCODE_IN, "传入数据:");
                    uint Result = QrCodeTranMain(ref qRCODE_IN, ref qRCODE_OUT);
                    GLog.GetTData(qRCODE_OUT, "传出数据:");
                }
                catch (System.Exception ex)
                {
                    // Only a failed pay call records the flow number, pay code, generated order id
                    // and amount through WriteLog_error_new, since only a pay may have taken
                    // money.
                    if (ls_transType == "C")
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, orderid, input.Amount.ToString("F2"));
                    }
                    GLog.WriteLog("银联接口异常，" + ex.Message);
                    ret.MessageText = "银联接口异常，" + ex.Message;
                    return ret;
                }

                // "00" is the only code treated as success, both here and in the polling loop.
                if (qRCODE_OUT.return_code.Trim() == "00")
                {
                    // Pay, refund and query return order details. A successful void takes the
                    // placeholder branch below.
                    if (ls_transType == "C" || ls_transType == "R" || ls_transType == "M")
                    {
                        string cardno = qRCODE_OUT.card_no;//取卡号
                        if (cardno.Trim().Length == 0)
                            cardno = "9999999999999999999";
                        // Trims the card number and keeps at most its first 20 characters.
                        if (cardno.Trim().Length >= 20)
                            cardno = cardno.Trim().Substring(0, 20);
                        String total_amt = qRCODE_OUT.total_amt.Trim();//交易金额
                        String order_id = qRCODE_OUT.order_id.Trim();//订单ID
                        String out_trade_no = qRCODE_OUT.out_trade_no.Trim();//取流水号
                        String payType = qRCODE_OUT.channel.Trim();//支付渠道
                        chanel = payType;
                        // Codes other than the four listed are kept as received.
                        switch (payType)
                        {
                            case "91":
                                chanel = "微信";
                                break;
                            case "92":
                                chanel = "支付宝";
                                break;
                            case "93":
                                chanel = "银联二维码";
                                break;
                            case "99":
                                chanel = "工银二维码";
                                break;
                        }
                        // The stored first segment must be one of the names checked in the void
                        // and refund routing above for a later void or refund to take the scan
                        // path.
                        if (string.IsNullOrEmpty(chanel))
                        {
                            chanel = "扫码";
                        }
                        // Builds the three-part scan Memo, channel/order number/"扫码". Its second
                        // segment is what a void or refund sends back as out_trade_no.
                        string refcode = chanel + "/" + out_trade_no.Trim() + "/" + "扫码";

                        ret.Response = 1;
                        ret.CardNo = cardno.Trim();
                        ret.MerchantNo = qRCODE_OUT.mer_id.Trim();
                        // Rounds the cents value to two decimals with midpoint away from zero.
                        ret.Amount = Math.Round(Convert.ToDecimal(total_amt.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
                        ret.ReferenceNo = order_id.Trim();
                        ret.OperDate = input.OperDate;
                        ret.PrintFile = path;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = refcode;
                        ret.MessageText = "";
                    }
                    else
                    {
                        // A successful void carries no amount or card, so placeholders are
                        // returned.
                        ret.Response = 1;
                        ret.CardNo = "9999999999999999999";
                        ret.Amount = 0;
                        ret.ReferenceNo = "";
                        ret.PrintFile = path;
                        ret.OperID = input.OperID;
                        ret.OperName = input.OperName;
                        ret.Memo = "";
                        ret.MessageText = "";
                    }
                }
                else if (ls_transType == "C")
                {
                    // Return code Q1 with this error code marks a payment that is still pending,
                    // and only a pay starts polling. Any other failure ends at once.
                    if (qRCODE_OUT.return_code.Trim() == "Q1" && qRCODE_OUT.error_code.Trim() == "LC000000000Q1")
                    {
                        //1:每次轮训间隔3秒 
                        //2:退出机制为1-10次[30秒失败退出，取消订单或者销售订单提示人工查单,查询的时候如果状态不为90或者Q1 则取消订单或者销售订单提示人工查单]
                        //失败判断失败 跳出

                        int i = 0;
                        // The first query runs at once, and the next nine follow 3 seconds apart,
                        // so polling lasts about 27 seconds plus call time at most.
                        bool Continue = true;
                        while (Continue)
                        {
                            //3秒轮询 如果第一次轮询 则不延迟
                            if (i != 0)
                            {
                                System.Threading.Thread.Sleep(3000);
                            }

                            GLog.WriteLog("需要进行第" + (i + 1) + "次轮询，开始组装查询接口数据");
                            //1：组装查询数据 2：调用查询 3：退出10次时候跳出循环
                            i++;

                            // Fresh structs on each round, so values from an earlier reply never
                            // carry into the next query.
                            QRCODE_IN SPAY = new QRCODE_IN();
                            QRCODE_OUT SPAYR = new QRCODE_OUT();
                            try
                            {
                                SPAY.transtype = "02";
                                // The poll looks up the order by the number generated for this
                                // pay, not by anything in the reply.
                                SPAY.out_trade_no = orderid;
                                if (System.IO.File.Exists(path))
                                {
                                    System.IO.File.Delete(path);
                                }
                                GLog.GetTData(SPAY, "传入数据:");
                                uint Result = QrCodeTranMain(ref SPAY, ref SPAYR);
                                GLog.GetTData(SPAYR, "传出数据:");
                                if (SPAYR.return_code.Trim() == "00")
                                {
                                    string cardno = SPAYR.card_no;//取卡号
                                    if (cardno.Trim().Length == 0)
                                        cardno = "9999999999999999999";
                                    if (cardno.Trim().Length >= 20)
                                        cardno = cardno.Trim().Substring(0, 20);
                                    String total_amt = SPAYR.total_amt.Trim();//交易金额
                                    String order_id = SPAYR.order_id.Trim();//订单ID
                                    String out_trade_no = SPAYR.out_trade_no.Trim();//取流水号
                                    String payType = SPAYR.channel.Trim();//支付渠道
                                    chanel = payType;
                                    switch (payType)
                                    {
                                        case "91":
                                            chanel = "微信";
                                            break;
                                        case "92":
                                            chanel = "支付宝";
                                            break;
                                        case "93":
                                            chanel = "银联二维码";
                                            break;
                                        case "99":
                                            chanel = "工银二维码";
                                            break;
                                    }
                                    // As in the first-call path, an empty channel is stored as
                                    // "扫码" so that a later void or refund uses the QR code DLL.
                                    if (string.IsNullOrEmpty(chanel))
                                    {
                                        chanel = "扫码";
                                    }
                                    string refcode = chanel + "/" + out_trade_no.Trim() + "/" + "扫码";
                                    ret.Response = 1;
                                    ret.CardNo = cardno.Trim();
                                    ret.MerchantNo = SPAYR.mer_id.Trim();
                                    ret.Amount = Math.Round(Convert.ToDecimal(total_amt.Trim()) / 100, 2, MidpointRounding.AwayFromZero);
                                    ret.ReferenceNo = order_id.Trim();
                                    ret.OperDate = input.OperDate;
                                    ret.PrintFile = path;
                                    ret.OperID = input.OperID;
                                    ret.OperName = input.OperName;
                                    ret.Memo = refcode;
                                    ret.MessageText = "";
                                    Continue = false;
                                    //结束查询查询成功后 将数据代入返回值 
                                    //跳出查询
                                }
                                else if (SPAYR.return_code.Trim() == "Q1" && SPAYR.error_code.Trim() == "LC000000000Q1")
                                {
                                    // Still pending, so the loop keeps going until the tenth
                                    // query.
                                    Continue = true;
                                }
                                else
                                {
                                    // Any other code ends polling as a failure and records the
                                    // order with WriteLog_error_new.
                                    Continue = false;
                                    ret.Response = 0;
                                    ret.MessageText = "交易失败，响应信息：" + SPAYR.error_msg.Trim().Trim();

                                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, orderid, input.Amount.ToString("F2"));
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // An exception while polling shows a message box to the cashier
                                // and returns at once, skipping the ten-round check.
                                Continue = false;
                                GLog.WriteLog_error_new(input.FlowNo, input.PayCode, orderid, input.Amount.ToString("F2"));
                                string muyinfm = "连接银联pos失败:" + ex.Message;
                                MessageBox.Show(muyinfm);
                                GLog.WriteLog("银联接口异常：" + muyinfm);
                                ret.Response = 0;
                                ret.MessageText = "交易失败，银联接口异常：" + muyinfm;
                                return ret;
                            }
                            // After the tenth query, an order that is still pending is reported as
                            // failed and recorded with WriteLog_error_new.
                            if (i >= 10)
                            {
                                if (Continue)
                                {
                                    Continue = false;
                                    ret.Response = 0;
                                    ret.MessageText = "交易失败，响应信息：" + SPAYR.error_msg.Trim().Trim();
                                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, orderid, input.Amount.ToString("F2"));

                                }
                            }
                        }
                    }
                    else
                    {
                        // A non-pending pay failure is recorded with WriteLog_error_new, as in the
                        // polling loop.
                        ret.Response = 0;
                        ret.MessageText = "交易失败，响应信息：" + qRCODE_OUT.error_msg.Trim().Trim();
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, orderid, input.Amount.ToString("F2"));
                    }
                }
                else
                {
                    // Void, refund and query failures report the native message and are not
                    // recorded with WriteLog_error_new.
                    ret.Response = 0;
                    ret.MessageText = "交易失败，响应信息：" + qRCODE_OUT.error_msg.Trim().Trim();

                }
                #endregion
            }

            // Every path that does not return early arrives here, with Response 1 only if a
            // success branch set it.
            return ret;
        }
        /// <summary>
        /// Returns count spaces, or an empty string for zero. A negative count makes PadLeft throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Passes its arguments straight to Util.fun and returns the result as a character array.
        /// </summary>
        private char[] fun(string str, int len, char ch, bool isLeft = true)
        {
            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }
    }
}
