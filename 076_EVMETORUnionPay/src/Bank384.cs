/*
 * Bank384 passes the POS's BankBase requests to two native clients: a card terminal library
 * reached through misposTrans and a QR payment library reached through QrCodeTranMain. Request
 * turns each TransType into a one-letter code and hands it to CallMeth. CallMeth picks a channel
 * ("01" for the terminal, anything else for the QR client) from the pay code, an operator dialog,
 * or the Memo of the original sale. It then fills the matching fixed-layout struct, calls the
 * library and copies the reply into a new BankParm. The Memo written on a successful sale links
 * later calls, since a void or refund splits it on "/" to find the route and the original
 * references.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank384 : BankBase
    {
        /// <summary>
        /// BankCode also prefixes the input and output log labels written around the terminal call.
        /// NeedRefNo is set to false.
        /// </summary>
        public Bank384()
        {
            this.BankCode = "384";
            this.BankName = "工行 北京捷文科技刷卡V3.27+扫码";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps the shared TransType to the one-letter code that CallMeth branches on: Pay "C",
        /// Cancel "D", Return "R", Query "I", SignIn "A", both print types "P", Settle "0".
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
 return this.CallMeth(input, "C");
                case TransType.Cancel:
 return this.CallMeth(input, "D");
                case TransType.Return:
 return this.CallMeth(input, "R");
                case TransType.Query:
 return this.CallMeth(input, "I");
                case TransType.SignIn:
 return this.CallMeth(input, "A");
                case TransType.PrintLast:
                // Both print requests send the same code, so CallMeth cannot tell them apart; each
                // becomes a PrintLast request to the terminal.
                case TransType.PrintTheTrans:
 return this.CallMeth(input, "P");
                case TransType.Settle:
 return this.CallMeth(input, "0");
            }
            // Any TransType without a case returns a BankParm whose Response keeps its default
            // value, with only a message set.
            return new BankParm { MessageText = "没有此接口" };
        }

        /// <summary>
        /// The library is loaded from a fixed absolute path with stdcall and ANSI marshalling; its
        /// uint return value is not read, and the outcome is judged from the output struct's
        /// RspCode.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        /// <summary>
        /// Output record that misposTrans fills. Field order and each SizeConst fix the byte layout
        /// shared with the native library, so reordering, adding or resizing a field moves every
        /// later offset.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;
            /// <summary>
            /// Copied into the second field of the sale Memo, which a later card void or refund
            /// sends back as TransDate.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;                      
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            /// <summary>
            /// Always copied into BankParm.ReferenceNo, and used as the Memo reference when the
            /// channel is "01".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            /// <summary>
            /// Two characters; "00" is the only value CallMeth treats as success, after trailing
            /// NULs and spaces are removed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;
            /// <summary>
            /// Copied into TerminalNo and into the third Memo field, which a card refund on a later
            /// day sends back.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;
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
            /// <summary>
            /// Shown to the operator together with RspCode when RspCode is not "00".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;//AID  标签  (9F 12)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;//应用程序名称(50 )
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;
            /// <summary>
            /// Used as the Memo reference instead of ReferNo when the channel is not "01", such as
            /// a code scanned on the terminal.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 23)]
            public char[] RefNum;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
            public char[] Channel;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] QRTradeNO;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] OpenID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AlipayID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public char[] SubOpenID;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] WXOrgCode;
            //商户端以master方式访问需要接入参数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// Request record passed by ref to misposTrans. As with the output record, order and sizes
        /// are the native layout. Fields not assigned in CallMeth stay null.
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Two-character terminal transaction code, such as "05" for a card sale or "46" for a
            /// code scanned on the terminal, set in the switch inside CallMeth.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] 
            public char[] funcid;
            /// <summary>
            /// Twelve-digit amount in hundredths, zero padded on the left; for example 12.34
            /// becomes "000000001234".
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
            public char[] transAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
            public char[] TipAmount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] 
            public char[] MisTraceno;
            /// <summary>
            /// Not assigned in CallMeth; the card number comes back in the output record.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)] 
            public char[] CardNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)] 
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)] 
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)] 
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)] 
            public char[] Multild;//原消费授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)] 
            public char[] TerminalId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] 
            public char[] InstallmentTimes;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] 
            public char[] PreInput;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] 
            public char[] AddDatas;//预留
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] 
            public char[] QRCardNo;//用cn加密的-二维码实体卡号
            /// <summary>
            /// Filled only for a void or refund of a scanned sale, from the order part the operator
            /// types into the return dialog.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)] 
            public char[] QROrderNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] 
            public char[] PrnFeatureData;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 60)] 
            public char[] BillInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] subAppId;//商户公众号ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2997)] 
            public char[] goodsDetail;//商品详细信息-需要时使用
            //商户端以master方式访问需要接入参数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            /// <summary>
            /// Set from the trimmed OperID through the four-argument fun overload, like platId from
            /// PosID.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }
      
        /// <summary>
        /// QR client entry point, also loaded from a fixed path; callers read return_code in the
        /// output struct, not the uint result.
        /// </summary>
        [DllImport(@"C:\QrCode\QrCodeClient.dll", EntryPoint = "QrCodeTranMain", CallingConvention = CallingConvention.StdCall, CharSet = CharSet.Ansi)]
        private static extern uint QrCodeTranMain(ref QRCODE_IN str_input, ref QRCODE_OUT str_output);



        /// <summary>
        /// Pads str on the right with spaces to len characters. A longer str is returned whole, not
        /// cut, and a null str throws.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// Runs one terminal or QR transaction and returns the result in a new BankParm. Response
        /// is 1 on success and 0 otherwise, and MessageText gives the reason for a failure. The local
        /// channel picks the route: "01" sends the request to the card terminal through misposTrans,
        /// and any other value sends it to the QR client through QrCodeTranMain. For a card payment
        /// or refund, channel is also written as the fourth "/"-separated field of the returned Memo.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports a failure unless a branch
            // sets it to 1.
            BankParm parm = new BankParm();
            parm.Response = 0;
            // Terminal receipt file; the QR branch replaces it with its own file path before the
            // call.
            string printFile = @"c:\gmc\ICBCPRTTKT.txt";
            // If no branch below sets channel, it stays empty and the request goes to the QR path;
            // for example an unknown code "X" then ends in that path's default case.
            string channel = "";
            string ss = "";
            string smsName = string.Empty;
            // An automatic payment with AutoFlag "2" lets the cashier choose card or QR in a
            // dialog; the dialog's QrCode becomes the pay code for the QR choice.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                
                var form4 = new FrmBankchoose146(ls_transType == "C");
                form4.ShowDialog();
                smsName = form4.bankNo;
                var qrCode = form4.QrCode;
                form4.Dispose();
                // An empty bankNo means the dialog was closed without a choice, and the sale stops
                // here.
                if (string.IsNullOrEmpty(smsName))
                {
                    parm.MessageText = "收银员取消交易!";
                    return parm;
                }
                // The card choice clears PayCode, so the check just below also resolves it to
                // channel "01".
                if (smsName == "银行卡")
                {
                    input.PayCode = "";
                    channel = "01";
                }
                else
                {
                    input.PayCode = qrCode;
                    channel = "02";
                }
            }
            // For a sale, PayCode decides the route again and overrides the dialog's choice: empty
            // means card, otherwise Util.confirmPayType must return a wallet name or the sale is
            // refused.
            if ((ls_transType == "C") || (ls_transType == "M"))
            {
                if (string.IsNullOrEmpty(input.PayCode))
                {
                    ss = "银联卡";
                    channel = "01";
                }
                else
                {
                    channel = "02";
                    ss = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ss) || ss == "")
                    {
                        parm.MessageText = "只支持微信支付宝银联二维码！";
                        return parm;
                    }
                }
            }
            // The channel of a void or refund is inferred from the original sale's Memo. A QR sale
            // stores its channel name in the first "/" field and "扫码" in the last, as built
            // further down, so those four names, or a last field "扫码" when the channel came back
            // empty or unknown, route the request to the QR path. This line throws if Memo is null.
            if ((ls_transType == "D") || (ls_transType == "R"))
            {             
                string[] memoParts = input.Memo.Split(new char[] { '/' });
                if ((((memoParts[0] == "微信") || (memoParts[0] == "支付宝")) || (memoParts[0] == "银联二维码")) || (memoParts[0] == "工银二维码") || (memoParts[memoParts.Length - 1] == "扫码"))
                {
                    channel = "02";
                }
                else
                {
                    channel = "01";
                }
            }
            // Sign-in, settlement, print and query always go to the terminal, whatever PayCode
            // holds.
            if ((((ls_transType == "A") || (ls_transType == "0")) || (ls_transType == "P")) || (ls_transType == "I"))
            {
                channel = "01";
            }
            // A sale with pay code "11" starts a recovery lookup of an earlier order instead of a
            // new payment. It is reached only when Util.confirmPayType accepted "11" above,
            // because an empty result already returned.
            if ((input.PayCode == "11") && (ls_transType == "C"))
            {
                DateTime now = DateTime.UtcNow;
                // The log day is taken from UTC plus 8 hours, not local time, so at 17:00 UTC the
                // next day's file name is used.
                DateTime utc8Time = now.AddHours(8.0);
                string logFileName = "UnionPayHistoryOrder_" + utc8Time.ToString("yyyy-MM-dd") + ".txt";

                // The log sits under log\UnionPayHistoryOrder next to the running assembly, one
                // file per day named with the yyyy-MM-dd date.
                string directoryName = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string path = $@"{directoryName}\log\UnionPayHistoryOrder\{logFileName}";
                // Recovery needs that day's log; without it the "11" code is treated as a wrong
                // barcode.
                if (File.Exists(path))
                {
                    var form2 = new FormVerification();
                    form2.ShowDialog();
                    string retinfo = form2.retinfo;
                    form2.Dispose();
                    GLog.WriteLog("银联接口查询结果,选中:" + retinfo);
                    // An empty retinfo means the operator picked no order in FormVerification.
                    if (string.IsNullOrEmpty(retinfo))
                    {
                        parm.MessageText = "没有选择订单进行相应查询！";
                        return parm;
                    }
                    // The selected row is "|"-separated: field 0 is the order number, field 1 the
                    // amount, field 3 the pay code. Fewer than four fields throw an index error
                    // below.
                    string[] selectedFields = retinfo.Split(new char[] { '|' });
                    // Amounts are compared as text in two-decimal form, so a sale of 12.5 matches
                    // only a row amount of exactly "12.50".
                    if (input.Amount.ToString("F2") != selectedFields[1])
                    {
                        parm.MessageText = "金额不一样，无需异常订单查询！";
                        return parm;
                    }
                    // Recovery becomes an "M" query, and the order number travels in Memo, which
                    // the QR branch sends as out_trade_no.
                    ls_transType = "M";
                    input.Memo = selectedFields[0];
                    input.PayCode = selectedFields[3];
                    GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    // A row with an empty pay code was a card sale, and card sales are not queried
                    // here.
                    if (string.IsNullOrEmpty(selectedFields[3]))
                    {
                        channel = "01";
                        parm.MessageText = "刷卡不支持核销！";
                        return parm;
                    }
                    else
                    {
                        channel = "02";

                    }
                }
                else
                {
                    parm.MessageText = "输入条码错误！";
                    return parm;
                }
            }
            // Card terminal path: build MIS_POS_STR, call misposTrans, then map RspCode and the
            // output fields into parm.
            if (channel == "01")
            { 
                // Every request carries the terminal and operator ids, padded to 20 characters;
                // PosID and OperID must not be null because they are trimmed first.
                MIS_POS_STR mis_pos_str = new MIS_POS_STR
                {
                    transType = new char[2],
                    platId = new char[20]
                };
                mis_pos_str.platId = this.fun(input.PosID.Trim(), 20, ' ', false);
                mis_pos_str.operId = new char[20];
                mis_pos_str.operId = this.fun(input.OperID.Trim(), 20, ' ', false);
                printFile = @"c:\gmc\ICBCPRTTKT.txt";
                // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to
                // the even value, so 12.345 becomes 1234 hundredths.
                int num = Convert.ToInt32(input.Amount * 100M);
                string amountText = num.ToString();
                string pl_zdh = "";
                string nowDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                string nowDateTime = nowDate + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                switch (ls_transType)
                {
                    case "C":
                        parm.TransType = TransType.Pay;
                        // The sale recomputes the amount and pads it to 12 digits, as every branch
                        // that sends transAmount does.
                        num = Convert.ToInt32(input.Amount * 100M);
                        amountText = num.ToString().PadLeft(12, '0');
                        mis_pos_str.transType = this.fun(2, "05");
                        mis_pos_str.transAmount = this.fun(12, amountText);
                        // Inside the card path PayCode is normally empty, so the QR case below
                        // runs only when a caller sends a pay code with a "01" channel. In that
                        // case the terminal scans the code (transaction type 46), and channel records
                        // the wallet for the Memo.
                        if (string.IsNullOrEmpty(input.PayCode))
                        {
                            channel = "01";
                            mis_pos_str.transType = this.fun(2, "05");
                        }
                        else
                        {
                            // The code is trimmed and padded with Space to 50 characters; a code
                            // longer than 50 makes the Space count negative and PadLeft throws.
                            channel = "02";
                            pl_zdh = input.PayCode;
                            mis_pos_str.QRCardNo = this.fun(50, pl_zdh.Trim() + Space(50 - pl_zdh.Trim().Length));
                            mis_pos_str.transType = this.fun(2, "46");
                            // The wallet name picks the channel written into the Memo: "02", "03"
                            // or "04"; a name outside the three checks keeps "02".
                            var payType = Util.confirmPayType(input.PayCode);
                            if (payType == "支付宝")
                            {
                                channel = "02";
                            }
                            else if (payType == "微信")
                            {
                                channel = "03";
                            }
                            else if (payType == "银联码")
                            {
                                channel = "04";
                            }

                        }
                        break;

                    case "D":
                    case "R":
                        // The Memo of a card sale is "reference/date/terminal/channel", as written at
                        // the end of the success path below. Index [3] holds the channel code; a
                        // Memo with fewer than four fields is rejected with an error message.
                        parm.TransType = TransType.Cancel;

                        // Only the calendar dates count, so a sale from late yesterday and a
                        // request early today are one day apart.
                        DateTime nowTime = DateTime.Now.Date;
                        DateTime operDate = input.OperDate.Date;
                        num = operDate.Year;
                        string operYear = num.ToString();
                        num = operDate.Month;
                        string operMonth = num.ToString().PadLeft(2, '0');
                        num = operDate.Day;
                        string operDateText = operYear + operMonth + num.ToString().PadLeft(2, '0');
                        string operDateTimeText = operDateText + operDate.Hour.ToString().PadLeft(2, '0') + operDate.Minute.ToString().PadLeft(2, '0') + operDate.Second.ToString().PadLeft(2, '0');
                        // days is whole days from the sale date to today; 0 means the same day, 1
                        // or more a later day, and a future OperDate gives a negative value that
                        // falls to the refund branch.
                        int days = (nowTime - operDate).Days;
                        num = Convert.ToInt32(input.Amount * 100M);
                        amountText = num.ToString().PadLeft(12, '0');
                        // Memo is split again here because the channel check above only picked the
                        // route; here field 3 gives the code of the original sale.
                        string[] memoParts = input.Memo.Split(new char[] { '/' });
                        if (memoParts.Length < 4)
                        {
                            parm.MessageText = "请确认您是否输入有误!";
                            return parm;
                        }
                        var _Paytype = memoParts[3].Trim();
                       
                        // channel takes the stored code, so the later choice between ReferNo and
                        // QROrderNo for the Memo follows the original sale.
                        channel = _Paytype;
                        if (_Paytype == "02" || _Paytype == "03" || _Paytype == "04")
                        {
                            parm.TransType = TransType.Cancel;

                            // For a scanned sale the operator types "code/order", which is split
                            // on "/" into QRCardNo and QROrderNo. A blank entry or one without "/"
                            // shows a message box and returns parm with no MessageText.
                            var form = new FrmBankchooseretinput029();
                            form.ShowDialog();
                            string retinfo = form.retinfo;
                            form.Dispose();
                            if (string.IsNullOrEmpty(retinfo))
                            {
                                MessageBox.Show("二维码信息为空,不能退货！");
                                return parm;
                            }
                            string[] qrParts = retinfo.Split(new char[] { '/' });
                            if (qrParts.Length < 2)
                            {
                                MessageBox.Show("请确认您是否输入有误!");
                                return parm;
                            }
                            // Voids and refunds of scanned sales all use code "47", whatever the
                            // day, and parm stays a Cancel.
                            mis_pos_str.transType = this.fun(2, "47");
                            mis_pos_str.QRCardNo = this.fun(50, qrParts[0]);
                            mis_pos_str.QROrderNo = this.fun(50, qrParts[1]);
                            mis_pos_str.transAmount = this.fun(12, amountText);
                            break;
                        }
                        // Card voids and refunds both send terminal code "04"; what differs is
                        // which original fields are filled.
                        mis_pos_str.transType = this.fun(2, "04");
                        // A same-day card request is a void: it sends the reference and date from
                        // the Memo, without the terminal id.
                        if ((days >= 0) && (days < 1))
                        {
                            parm.TransType = TransType.Cancel;
                            mis_pos_str.transAmount = this.fun(12, amountText);
                            // 18 characters only hold an 8-character reference, "/", an
                            // 8-character date and "/", so a Memo must be longer than that.
                            if (input.Memo.Length <= 0x12)
                            {
                                parm.MessageText = "请确认您是否输入有误!";
                                return parm;
                            }
                            mis_pos_str.ReferNo = this.fun(8, memoParts[0].ToString());

                            mis_pos_str.TransDate = this.fun(8, memoParts[1].ToString());

                            break;
                        }
                        // On any other day the request is reported as a Return and also sends the
                        // original terminal id from Memo field 2.
                        parm.TransType = TransType.Return;
                        mis_pos_str.transAmount = this.fun(12, amountText);
                        if (input.Memo.Length > 0x12)
                        {
                            mis_pos_str.ReferNo = this.fun(8, memoParts[0].ToString());
                            mis_pos_str.TransDate = this.fun(8, memoParts[1].ToString());
                            mis_pos_str.TerminalId = this.fun(15, memoParts[2].ToString());
                            break;
                        }
                        parm.MessageText = "请确认您是否输入有误!";
                        return parm;
                    case "I":
                        parm.TransType = TransType.Query;
                        // Terminal code "10" is sent for a query, with only the ids and the code
                        // filled.
                        mis_pos_str.transType = this.fun(2, "10");
                        break;

                    case "0":
                        parm.TransType = TransType.Settle;
                        mis_pos_str.transType = this.fun(2, "15");
                        break;

                    case "P":
                        parm.TransType = TransType.PrintLast;
                        mis_pos_str.transType = this.fun(2, "13");
                        // ReferenceNo must not be null here; an empty one leaves ReferNo unset so
                        // the terminal receives no reference.
                        if (input.ReferenceNo.Length > 0)
                        {
                            // Only the first 8 characters are sent; a shorter ReferenceNo is
                            // sent padded with spaces.
                            mis_pos_str.ReferNo = this.fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                        }
                        break;

                    case "A":
                        parm.TransType = TransType.SignIn;
                        mis_pos_str.transType = this.fun(2, "09");
                        break;

                    // An "M" request that reaches the card path, which happens when its PayCode is
                    // empty, ends here.
                    default:
                        parm.MessageText = "不支持此交易类型";
                        return parm;
                }

                MIS_POS_RESTR mis_Pos_Restr = new MIS_POS_RESTR();
                try
                {
                    // The receipt file is deleted first, so any file found afterwards was written
                    // by this call.
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);
                    }
                    GLog.GetTData(mis_pos_str, BankCode + "输入参数:");
                    // Config.IsCancelPay is false only while misposTrans runs; the lines after the
                    // call, the catch and the finally all set it back to true.
                    Config.IsCancelPay = false;
                    // For a code scanned on the terminal, FrmManager is shown through the
                    // delegate's BeginInvoke, so it runs on a pool thread and does not block the
                    // native call below.
                    if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                    {
                        Action action = () =>
                        {
                            FrmManager manager = new FrmManager();
                            manager.ShowDialog();
                        };
                        action.BeginInvoke(null, null);
                    }
                    // The call blocks this thread until the terminal answers, and its result comes
                    // back only through mis_Pos_Restr.
                    misposTrans(ref mis_pos_str, ref mis_Pos_Restr);
                    Config.IsCancelPay = true;
                    GLog.GetTData(mis_Pos_Restr, BankCode + "输出参数:");
                }
                catch (Exception exception)
                {

                    // A failure to load or call the library becomes a failed BankParm with the
                    // exception text, rather than an exception to the caller.
                    Config.IsCancelPay = true;
                    GLog.WriteLog("连接银联pos失败:" + exception.Message);
                    parm.MessageText = "连接银联pos失败:" + exception.Message;
                    return parm;
                }
                finally
                {
                    Config.IsCancelPay = true;
                }
                // Fixed char arrays come back padded with NULs and spaces; both are stripped
                // before any field is compared or stored.
                string rspCode = new string(mis_Pos_Restr.RspCode).TrimEnd(new char[] { '\0' }).Trim();
                if (rspCode == "00")
                {
                    string cardNo;
                    string referenceNo;
                    string transDate;
                    string terminalId;
                    // Only sale, void and refund results carry card data and a Memo; the other
                    // branches return fixed values.
                    if ((ls_transType == "C") || ((ls_transType == "D") || (ls_transType == "R")))
                    {
                        cardNo = new string(mis_Pos_Restr.CardNo).TrimEnd(new char[] { '\0' }).Trim();
                        // A sale with no card number, such as a scanned one, is stored as nineteen
                        // 9s.
                        if (cardNo.Length == 0)
                        {
                            cardNo = "9999999999999999999";
                        }
                        // The Memo reference is ReferNo on the card channel and QROrderNo on any
                        // other channel, while ReferenceNo below always uses ReferNo.
                        referenceNo = new string(channel == "01" ? mis_Pos_Restr.ReferNo : mis_Pos_Restr.QROrderNo).TrimEnd(new char[] { '\0' }).Trim();
                        transDate = new string(mis_Pos_Restr.TransDate).TrimEnd(new char[] { '\0' }).Trim();
                        terminalId = new string(mis_Pos_Restr.TerminalId).TrimEnd(new char[] { '\0' }).Trim();
                        // The amount is read back from the request's transAmount, not from the
                        // reply; "000000001234" divided by 100 gives 12.34.
                        string source = new string(mis_pos_str.transAmount).TrimEnd(new char[] { '\0' }).Trim();
                        parm.Response = 1;
                        parm.CardNo = cardNo;
                        parm.Amount = Math.Round((decimal.Parse(source) / new decimal(100)), 2);
                        parm.ReferenceNo = new string(mis_Pos_Restr.ReferNo).TrimEnd(new char[] { '\0' }).Trim();
                        parm.MerchantNo = new string(mis_Pos_Restr.MerchantId).TrimEnd(new char[] { '\0' }).Trim();
                        parm.TerminalNo = new string(mis_Pos_Restr.TerminalId).TrimEnd(new char[] { '\0' }).Trim();
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;

                        // This Memo is the exact input that the void and refund path later splits
                        // on "/": reference (order for a scanned code)/date/terminal/channel.
                        parm.Memo = referenceNo + "/" + transDate + "/" + terminalId + "/" + channel;
                        parm.MessageText = "";
                    }
                    else if ((ls_transType == "P") || (ls_transType == "0"))
                    {
                        // Print and settlement succeed with the receipt file path but no reference
                        // or Memo; the amount is echoed from the input.
                        parm.Response = 1;
                        parm.CardNo = "9999999999999999999";
                        parm.Amount = input.Amount;
                        parm.ReferenceNo = "";
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;

                        parm.Memo = "";

                        parm.MessageText = "";
                    }
                    else
                    {
                        // Query and sign-in succeed with no receipt file and no Memo.
                        parm.Response = 1;
                        parm.CardNo = "9999999999999999999";
                        parm.Amount = input.Amount;
                        parm.ReferenceNo = "";
                        parm.PrintFile = "";
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;

                        parm.Memo = "";

                        parm.MessageText = "";
                    }
                }
                else
                {
                    // On failure the message joins the response code and the terminal's text, and
                    // Response stays 0.
                    string rspMessage = new string(mis_Pos_Restr.RspMessage).TrimEnd(new char[] { '\0' }).Trim();
                    parm.Response = 0;

                    parm.MessageText = "返回码:" + rspCode + ",详细信息如下:\r\n" + rspMessage;
                }
            }
            else
            {
                // QR client path: build QRCODE_IN, call QrCodeTranMain, then handle success, a
                // pending sale or a failure.
                QRCODE_IN qrcode_in = new QRCODE_IN();
                int amountFen;
                // The QR receipt file replaces the terminal one and is deleted before each call,
                // including each poll.
                printFile = @"C:\QrCode\QrPay.txt";
                // The merchant order number has 20 characters: yyyyMMddHH then HHmmssffff, so the
                // hour appears twice and the last four digits are ten-thousandths of a second.
                string merchantOrderNo = DateTime.Now.ToString("yyyyMMddHH") + DateTime.Now.ToString("HHmmssffff");
                string pl_skm8583;
                switch (ls_transType)
                {
                    case "C":
                        // A QR sale sends code "01", the 12-digit amount, both ids padded to 20,
                        // the new order number and the scanned code.
                        qrcode_in.transtype = "01";
                        parm.TransType = TransType.Pay;
                        amountFen = Convert.ToInt32(input.Amount * 100M);
                        qrcode_in.order_amt = amountFen.ToString().PadLeft(12, '0');
                        // PosID and OperID must not be null here; 20 characters plus the
                        // terminator fill the 21-character ByValTStr fields.
                        qrcode_in.platId = input.PosID.PadRight(20, ' ');
                        qrcode_in.operId = input.OperID.PadRight(20, ' ');
                        qrcode_in.out_trade_no = merchantOrderNo;
                        qrcode_in.qr_code = input.PayCode;
                        break;

                    case "D":
                    case "R":
                        {
                            // Void and refund both send code "03" and are reported as Cancel,
                            // whatever the day.
                            pl_skm8583 = "03";
                            string temp = "";
                            string[] memoParts;
                            // An empty Memo, or one without "/", is refused; a null Memo throws on
                            // Length.
                            if (input.Memo.Length > 0)
                            {
                                memoParts = input.Memo.Split(new char[] { '/' });
                                if (memoParts.Length <= 1)
                                {
                                    parm.Response = 0;
                                    parm.MessageText = "Memo信息有误";
                                    return parm;
                                }
                                // Field 1 of a QR sale Memo is the original out_trade_no, which
                                // identifies the sale being reversed.
                                temp = memoParts[1];
                            }
                            else
                            {
                                parm.Response = 0;
                                parm.MessageText = "Memo信息有误";
                                return parm;
                            }

                            qrcode_in.transtype = pl_skm8583;
                            // The reversal gets its own new number in reject_no, while
                            // out_trade_no points to the original sale.
                            qrcode_in.reject_no = merchantOrderNo;
                            amountFen = Convert.ToInt32(input.Amount * 100M);
                            qrcode_in.order_amt = amountFen.ToString().PadLeft(12, '0');
                            qrcode_in.out_trade_no = temp;
                            qrcode_in.platId = input.PosID.PadRight(20, ' ');
                            qrcode_in.operId = input.OperID.PadRight(20, ' ');
                            parm.TransType = TransType.Cancel;
                            break;
                        }
                    case "M":
                        parm.TransType = TransType.Query;
                        // A recovery query sends code "02" with the order number stored in Memo,
                        // and no amount or ids.
                        qrcode_in.transtype = "02";
                        qrcode_in.out_trade_no = input.Memo;
                        break;
                    default:
                        parm.MessageText = "没有此交易类型";
                        return parm;
                }
                QRCODE_OUT qrcode_out = new QRCODE_OUT();
                try
                {
                    if (File.Exists(printFile))
                    {
                        File.Delete(printFile);
                    }
                    GLog.GetTData(qrcode_in, "传入数据:");
                    // This call blocks the calling thread; a library failure becomes a failed
                    // BankParm below.
                    QrCodeTranMain(ref qrcode_in, ref qrcode_out);
                    GLog.GetTData(qrcode_out, "传出数据:");
                }
                catch (Exception exception)
                {
                    // Only a failed sale records the flow number, pay code, order number and
                    // amount through WriteLog_error_new.
                    if (ls_transType == "C")
                    {
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, merchantOrderNo, input.Amount.ToString("F2"));
                    }
                    GLog.WriteLog("银联接口异常，" + exception.Message);
                    parm.MessageText = "银联接口异常，" + exception.Message;

                    return parm;
                }
                // "00" is success. For sale, refund and query the reply builds card, amount and
                // Memo data; a void ("D") falls to the else branch and reports success with Amount
                // 0 and an empty Memo.
                if (qrcode_out.return_code.Trim() == "00")
                {
                    if ((ls_transType == "C") || (ls_transType == "R") || (ls_transType == "M"))
                    {
                        // An empty card number becomes nineteen 9s; a value of 20 or more
                        // characters is cut to 20.
                        string cardNo = qrcode_out.card_no;
                        if (cardNo.Trim().Length == 0)
                        {
                            cardNo = "9999999999999999999";
                        }
                        if (cardNo.Trim().Length >= 20)
                        {
                            cardNo = cardNo.Trim().Substring(0, 20);
                        }

                        string totalAmt = qrcode_out.total_amt.Trim();
                        string orderId = qrcode_out.order_id.Trim();
                        string outTradeNo = qrcode_out.out_trade_no.Trim();
                        // Channel codes are turned into the wallet names that the void and refund
                        // routing above checks for. An unknown code is stored as the raw code; the
                        // last Memo field "扫码" still routes a later refund of that sale to the QR
                        // path.
                        string channelName = qrcode_out.channel.Trim();
                        switch (channelName)
                        {
                            case "91":
                                channelName = "微信";
                                break;

                            case "92":
                                channelName = "支付宝";
                                break;

                            case "93":
                                channelName = "银联二维码";
                                break;

                            case "99":
                                channelName = "工银二维码";
                                break;
                        }

                        // The Memo becomes "wallet/outTradeNo/扫码", for example "微信/<order>/扫码" for
                        // channel "91"; a later void or refund reads field 1 as the original
                        // order.
                        string memo = channelName + "/" + outTradeNo.Trim()+"/扫码";

                        parm.Response = 1;
                        parm.CardNo = cardNo.Trim();
                        parm.MerchantNo = qrcode_out.mer_id.Trim();
                        // total_amt is in hundredths; "000000001234" gives 12.34, and the division
                        // can only give two decimals, so the rounding does not change the value.
                        parm.Amount = Math.Round((decimal.Parse(totalAmt.Trim()) / new decimal(100)), 2, MidpointRounding.AwayFromZero);
                        parm.ReferenceNo = orderId.Trim();

                        parm.OperDate = input.OperDate;
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;

                        parm.Memo = memo.ToString();

                        parm.MessageText = "";
                    }
                    else
                    {
                        // Success for a void, or for any other code that reached this branch,
                        // carries no amount, reference or Memo.
                        parm.Response = 1;
                        parm.CardNo = "9999999999999999999";
                        parm.Amount = 0;
                        parm.ReferenceNo = "";
                        parm.PrintFile = printFile;
                        parm.OperID = input.OperID;
                        parm.OperName = input.OperName;

                        parm.Memo = "";

                        parm.MessageText = "";
                    }
                }

                else if (ls_transType == "C")
                {
                    // Only this exact pair of return code and error code keeps a sale open for
                    // polling; any other failure for a sale ends at once and is logged.
                    if ((qrcode_out.return_code.Trim() == "Q1") && (qrcode_out.error_code.Trim() == "LC000000000Q1"))
                    {
                        // pollCount counts the queries made so far; it is checked after each query
                        // against the limit of 10.
                        long pollCount = 0;
                        bool keepPolling = true;
                        // The loop makes up to 10 status queries, 3 s apart, with no wait before
                        // the first, so the wait can reach about 27 s. Each query uses the same
                        // order number merchantOrderNo, and the loop blocks the calling UI thread while it
                        // runs.
                        while (keepPolling)
                        {
                            if (pollCount != 0)
                            {
                                Thread.Sleep(3000);
                            }
                            GLog.WriteLog("需要进行第" + (pollCount + 1).ToString() + "次轮询，开始组装查询接口数据");
                            pollCount += 1;
                            // Each round builds fresh structs and sends only the query code and
                            // the order number of the pending sale.
                            QRCODE_IN qrcode_in2 = new QRCODE_IN();
                            QRCODE_OUT qrcode_out2 = new QRCODE_OUT();
                            try
                            {
                                qrcode_in2.transtype = "02";
                                qrcode_in2.out_trade_no = merchantOrderNo;
                                if (File.Exists(printFile))
                                {
                                    File.Delete(printFile);
                                }
                                GLog.GetTData(qrcode_in2, "传入数据:");
                                QrCodeTranMain(ref qrcode_in2, ref qrcode_out2);
                                GLog.GetTData(qrcode_out2, "传出数据:");
                                // A success in polling builds the same result and Memo as an
                                // immediate success.
                                if (qrcode_out2.return_code.Trim() == "00")
                                {
                                    string cardNo = qrcode_out2.card_no;
                                    if (cardNo.Trim().Length == 0)
                                    {
                                        cardNo = "9999999999999999999";
                                    }
                                    if (cardNo.Trim().Length >= 20)
                                    {
                                        cardNo = cardNo.Trim().Substring(0, 20);
                                    }
                                    string totalAmt = qrcode_out2.total_amt.Trim();
                                    string orderId = qrcode_out2.order_id.Trim();
                                    string outTradeNo = qrcode_out2.out_trade_no.Trim();
                                    string channelCode = qrcode_out2.channel.Trim();
                                    string channelName = channelCode;
                                    if (channelCode == "91")
                                    {
                                        channelName = "微信";
                                    }
                                    else if (channelCode == "92")
                                    {
                                        channelName = "支付宝";
                                    }
                                    else if (channelCode == "93")
                                    {
                                        channelName = "银联二维码";
                                    }
                                    else if (channelCode == "99")
                                    {
                                        channelName = "工银二维码";
                                    }
                                    string memo = channelName + "/" + outTradeNo.Trim()+"/扫码";

                                    parm.Response = 1;
                                    parm.CardNo = cardNo.Trim();
                                    parm.MerchantNo = qrcode_out2.mer_id.Trim();
                                    parm.Amount = Math.Round((decimal.Parse(totalAmt.Trim()) / new decimal(100)), 2, MidpointRounding.AwayFromZero);
                                    parm.ReferenceNo = orderId.Trim();

                                    parm.OperDate = input.OperDate;
                                    parm.PrintFile = printFile;
                                    parm.OperID = input.OperID;
                                    parm.OperName = input.OperName;


                                    parm.Memo = memo.ToString();
                                    parm.MessageText = "";

                                    keepPolling = false;
                                }
                                else if ((qrcode_out2.return_code.Trim() == "Q1") && (qrcode_out2.error_code.Trim() == "LC000000000Q1"))
                                {
                                    // The same pending pair keeps the loop going until the tenth
                                    // query.
                                    keepPolling = true;
                                }
                                else
                                {
                                    // Any other reply ends polling as a failure and logs the
                                    // order, so the sale is not retried.
                                    keepPolling = false;

                                    parm.Response = 0;
                                    parm.MessageText = "交易失败，响应信息：" + qrcode_out2.error_msg.Trim().Trim();
                                    GLog.WriteLog_error_new(input.FlowNo, input.PayCode, merchantOrderNo, input.Amount.ToString("F2"));
                                }
                            }
                            catch (Exception exception)
                            {
                                // An exception during a poll shows a message box, logs the order
                                // and returns at once.
                                keepPolling = false;
                                GLog.WriteLog_error_new(input.FlowNo, input.PayCode, merchantOrderNo, input.Amount.ToString("F2"));
                                var error= "连接银联pos失败:" + exception.Message;
                                MessageBox.Show(error);
                                GLog.WriteLog("银联接口异常：" + error);
                                parm.Response = 0;
                                parm.MessageText = "交易失败，银联接口异常：" + error;
                                return parm;
                            }
                            // After the tenth query still pending, the sale fails with the last
                            // query's error_msg.
                            if (pollCount >= 10L && keepPolling)
                            {
                                keepPolling = false;
                                parm.Response = 0;
                                parm.MessageText = "交易失败，响应信息：" + qrcode_out2.error_msg.Trim().Trim();
                                GLog.WriteLog_error_new(input.FlowNo, input.PayCode, merchantOrderNo, input.Amount.ToString("F2"));
                            }
                        }
                    }
                    else
                    {
                        // A sale failing with any other code is logged through WriteLog_error_new,
                        // like a polling failure.
                        parm.Response = 0;
                        parm.MessageText = "交易失败，响应信息：" + qrcode_out.error_msg.Trim().Trim();
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, merchantOrderNo, input.Amount.ToString("F2"));
                    }
                }
                else
                {
                    // A failed void, refund or query only reports error_msg and writes no order
                    // log.
                    parm.Response = 0;
                    parm.MessageText = "交易失败，响应信息：" + qrcode_out.error_msg.Trim().Trim();
                }
            }
            return parm;
        }

        /// <summary>
        /// Returns count spaces; a count of 0 gives an empty string, and a negative count throws
        /// from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, Convert.ToChar(" "));
            return str;
        }

        /// <summary>
        /// Converts the string that Util.fun builds from str, len, ch and isLeft into a char array
        /// for a MIS_POS_STR field.
        /// </summary>
        private char[] fun(string str, int len, char ch, bool isLeft = true)
        {
            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }

        /// <summary>
        /// Request record for QrCodeTranMain, laid out as inline ANSI strings. Each SizeConst
        /// includes the terminating NUL, so a field holds one character fewer; transtype holds 2
        /// and order_amt holds 12 digits.
        /// </summary>
        public struct QRCODE_IN
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)3)]
            public string transtype;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string qr_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string out_trade_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string order_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string order_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string reject_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x10)]
            public string mer_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)12)]
            public string store_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)9)]
            public string trade_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)7)]
            public string trade_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x21)]
            public string cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x41)]
            public string Attach;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x41)]
            public string sub_app_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x21)]
            public string goods_tag;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x801)]
            public string goods_detail;
            /// <summary>
            /// 21 bytes hold the 20-character padded PosID; the same holds for operId.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x15)]
            public string platId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x15)]
            public string operId;
        }

        /// <summary>
        /// Reply record filled by QrCodeTranMain; CallMeth reads return_code, error_code,
        /// error_msg, mer_id, card_no, total_amt, out_trade_no, order_id and channel.
        /// </summary>
        public struct QRCODE_OUT
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)3)]
            public string transtype;
            /// <summary>
            /// "00" means success; a "Q1" together with the matching error_code makes a sale poll.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)3)]
            public string return_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)14)]
            public string error_code;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x65)]
            public string error_msg;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x10)]
            public string mer_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)20)]
            public string card_no;
            /// <summary>
            /// Amount in hundredths as text, divided by 100 for BankParm.Amount.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string total_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string point_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string ecoupon_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string coupon_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string bank_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string payment_amt;
            /// <summary>
            /// Stored as Memo field 1, the value a later QR void or refund sends back as
            /// out_trade_no.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string out_trade_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string order_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)15)]
            public string pay_time;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string rejectNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x21)]
            public string cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string total_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string reject_mer_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string reject_bank_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)13)]
            public string reject_total_disc_amt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x3d)]
            public string bank_name;
            /// <summary>
            /// Two-character channel code that CallMeth maps to a wallet name for field 0 of the
            /// Memo; an unmapped code is stored unchanged.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)3)]
            public string channel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x41)]
            public string Attach;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x21)]
            public string tp_cust_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x18)]
            public string trx_ser_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x12d)]
            public string qrcode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x12d)]
            public string TotalInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x33)]
            public string tp_order_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x81)]
            public string buyer_logon_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x81)]
            public string sub_open_id;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x81)]
            public string bank_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x401)]
            public string promotion_detail;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x15)]
            public string platId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = (int)0x15)]
            public string operId;
        }
    }
}
