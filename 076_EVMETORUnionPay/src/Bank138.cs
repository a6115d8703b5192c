/*
 * Turns the point-of-sale's generic bank requests into calls on a native card and QR payment
 * routine, then turns its fixed-width replies back into BankParm results. Request maps each
 * TransType to a one-letter code. CallMeth uses that code to fill an MIS_POS_STR request: on sales
 * it asks the cashier for the payment channel through a dialog, and on voids and refunds it reads
 * the stored Memo. It then deletes the shared receipt file, logs the request, makes the native
 * call, logs the reply and decides success from the two-character response code alone. The Memo
 * written after a successful sale, void or refund holds the fields that a later void or refund
 * splits back out by '/'.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalriNex;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// All work for a request happens in one synchronous CallMeth pass, and the class declares no
    /// fields of its own.
    /// </summary>
    public class Bank138 : BankBase
    {
        /// <summary>
        /// Both structures are passed by reference: the request is marshalled in and the library
        /// fills the reply. The uint return value is not read, because success is judged from the
        /// reply's RspCode. A missing library or entry point raises an exception at the call, which
        /// CallMeth catches.
        /// </summary>
        [DllImport(@"c:\gmc\KeeperClient.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

        public Bank138()
        {
            // BankCode also prefixes the request and reply log entries that CallMeth writes.
            this.BankCode = "138";
            this.BankName = "北京捷文科技工行接口V3.10";
        }
        public override BankParm Request(BankParm input)
        {
            // Cancel and Return both reach CallMeth's shared void/refund branch, where the
            // original transaction date, not this type, decides which one is sent. Both print
            // types share "P", and CallMeth uses ReferenceNo to choose between them. An unlisted
            // type returns a BankParm with only MessageText set.
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds the native request in three stages: first the common fields (terminal ID,
        /// operator ID and the amount in cents), then the type-specific fields chosen by
        /// ls_transType, then the native call and the decoding of the reply. Every early exit
        /// returns output with Response 0 and a message giving the reason, so Response 0 means
        /// failure whichever stage stopped.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;
            // Fixed receipt path that is handed to callers through PrintFile and deleted just
            // before each native call.
            string tmpfile = @"c:\gmc\ICBCPRTTKT.txt";
            MIS_POS_STR str_input = new MIS_POS_STR();
            str_input.transType = new char[2];
            str_input.platId = new char[20];
            // PosID and OperID are trimmed and passed to fun with width 20, fill ' ' and isLeft
            // false, matching the 20-character platId and operId fields.
            str_input.platId = fun(input.PosID.Trim(), 20, ' ', false);
            str_input.operId = new char[20];
            str_input.operId = fun(input.OperID.Trim(), 20, ' ', false);
            string bankType = string.Empty;
            // The amount becomes whole cents as text. Convert.ToInt32 rounds to the nearest
            // integer and sends halves to even, so 12.34 gives "1234" and 0.125 gives 12.5, which
            // becomes "12". A cent value beyond Int32 range throws here, and the exception
            // propagates to the caller.
            string ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // For a sale, the modal chooser supplies the channel label in bankNo and, for
                    // wallets, the scanned code in QrCode. An empty label is treated as the
                    // cashier backing out.
                    FrmBankchoose138 frm1 = new FrmBankchoose138(true);
                    frm1.ShowDialog();
                    bankType = frm1.bankNo;
                    if (string.IsNullOrEmpty(bankType))
                    {
                        output.MessageText = "收银员取消交易";
                        return output;
                    }
                    // The label selects the native code: the card label sends "05", and either
                    // wallet label sends "46" with the scanned code in QRCardNo. Any other label
                    // stops before the native call.
                    if (bankType == "银联")
                    {
                        str_input.transType = "05".ToCharArray();
                    }
                    else if (bankType == "支付宝" || bankType == "微信")
                    {
                        str_input.transType = "46".ToCharArray();
                        str_input.QRCardNo = fun(frm1.QrCode, 50, ' ', false);
                    }
                    else
                    {
                        output.MessageText = "未知交易类型";
                        return output;
                    }
                    str_input.transAmount = new char[12];
                    // The cent string is passed to fun with width 12, fill '0' and isLeft true.
                    // The success path later reads this same request field back to report the
                    // amount.
                    str_input.transAmount = fun(ls_amount, 12, '0', true);
                    break;
                case "D":
                case "R":
                    // Voids and refunds depend on a Memo written by an earlier successful
                    // transaction, and a Memo of 25 characters or fewer is rejected before any
                    // field is filled. The amount and ReferNo are sent for every void and refund.
                    if (input.Memo.Length > 25)
                    {
                        str_input.transAmount = new char[12];
                        str_input.transAmount = fun(ls_amount, 12, '0', true);
                        str_input.ReferNo = new char[8];
                        str_input.ReferNo = fun(input.ReferenceNo, 8, '0', true);
                        //获得相隔天数
                        DateTime nowDate = DateTime.Now.Date;
                        DateTime preDate = input.OperDate.Date;
                        // Counts whole days between today and the original OperDate, both taken at
                        // midnight; an original dated yesterday gives 1.
                        int days = (nowDate - preDate).Days;
                        // Only days == 0, meaning a transaction from today, is sent as a void. A
                        // count of 1 or more, and a negative count from a future OperDate, take
                        // the refund branch.
                        if (days >= 0 && days < 1)
                        {
                            output.TransType = TransType.Cancel;
                            // The Memo is read as label/order number/date/terminal, the order the
                            // success path writes below. These branches read index 1 or 2, so the
                            // Memo must have at least that many parts.
                            string[] tempStr = input.Memo.Split('/');
                            // The literal Memo prefix decides which payway family is checked. With
                            // the prefix, MBW/MBZ are the wallet cases and MBC is the card case;
                            // without it, YL2/YL3 and YL1 play those roles. Both families send the
                            // same native codes.
                            if (input.Memo.StartsWith("工行收单"))     //工行
                            {
                                if (input.payway == UnionPayType.MBW || input.payway == UnionPayType.MBZ)
                                {
                                    // MBZ maps to the first wallet label and MBW to the second.
                                    // The label is only echoed into the result Memo and the payway
                                    // mapping on success.
                                    bankType = input.payway == UnionPayType.MBZ ? "支付宝" : "微信";
                                    // A wallet void uses code "47" and puts the original order
                                    // number from Memo index 1 in QROrderNo.
                                    str_input.transType = "47".ToCharArray();
                                    str_input.QRCardNo = new char[50];
                                    // Only the last four characters of CardNo are sent, left-padded
                                    // with '0', then right-padded with spaces to the 50-character
                                    // native field.
                                    str_input.QRCardNo = fun(Util.fun(input.CardNo, 4, '0', true), 50, ' ', false);
                                    str_input.QROrderNo = new char[50];
                                    str_input.QROrderNo = fun(tempStr[1], 50, ' ', false);
                                }
                                else if (input.payway == UnionPayType.MBC)
                                {
                                    bankType = "银联";
                                    // A card void uses code "04" with the original date from Memo
                                    // index 2, alongside the ReferNo set above.
                                    str_input.transType = "04".ToCharArray();
                                    str_input.TransDate = new char[8];
                                    str_input.TransDate = fun(tempStr[2].ToString(), 8, ' ', true);
                                }
                                else
                                {
                                    output.MessageText = "付款方式有误，请确认!";
                                    return output;
                                }
                            }
                            else      //银联
                            {
                                if (input.payway == UnionPayType.YL3 || input.payway == UnionPayType.YL2)
                                {

                                    // Here YL2 maps to the first wallet label and YL3 to the
                                    // second, the same pairing the success path uses when it sets
                                    // payway from the label.
                                    bankType = input.payway == UnionPayType.YL2 ? "支付宝" : "微信";
                                    str_input.transType = "47".ToCharArray();
                                    str_input.QRCardNo = new char[50];
                                    str_input.QRCardNo = fun(Util.fun(input.CardNo, 4, '0', true), 50, ' ', false);
                                    str_input.QROrderNo = new char[50];
                                    str_input.QROrderNo = fun(tempStr[1], 50, ' ', false);
                                }
                                else if (input.payway == UnionPayType.YL1)
                                {
                                    bankType = "银联";
                                    str_input.transType = "04".ToCharArray();
                                    str_input.TransDate = new char[8];
                                    str_input.TransDate = fun(tempStr[2], 8, ' ', true);
                                }
                                else
                                {
                                    output.MessageText = "付款方式有误，请确认!";
                                    return output;
                                }
                            }
                        }
                        else
                        {
                            // The refund path sends the same native codes as the void path, but
                            // card refunds also send the original terminal number from Memo index
                            // 3, so a card refund Memo needs four parts.
                            output.TransType = TransType.Return;
                            //退货：type/ordno/原交易日期/终端号
                            string[] returnTempStr = input.Memo.Split('/');
                            if (input.Memo.StartsWith("工行收单"))      //工行
                            {
                                if (input.payway == UnionPayType.MBW || input.payway == UnionPayType.MBZ)
                                {
                                    bankType = input.payway == UnionPayType.MBZ ? "支付宝" : "微信";
                                    str_input.transType = "47".ToCharArray();
                                    str_input.QRCardNo = new char[50];
                                    str_input.QRCardNo = fun(Util.fun(input.CardNo, 4, '0', true), 50, ' ', false);
                                    str_input.QROrderNo = new char[50];
                                    str_input.QROrderNo = fun(returnTempStr[1], 50, ' ', false);
                                }
                                else if (input.payway == UnionPayType.MBC)
                                {
                                    bankType = "银联";
                                    str_input.transType = "04".ToCharArray();
                                    str_input.TransDate = new char[8];
                                    str_input.TransDate = fun(returnTempStr[2], 8, ' ', true);
                                    // The terminal number is passed with width 15 to fit the
                                    // TerminalId field.
                                    str_input.TerminalId = new char[15];
                                    str_input.TerminalId = fun(returnTempStr[3], 15, ' ', true);
                                }
                                else
                                {
                                    output.MessageText = "付款方式有误，请确认!";
                                    return output;
                                }
                            }
                            else          //银联
                            {
                                if (input.payway == UnionPayType.YL3 || input.payway == UnionPayType.YL2)
                                {
                                    bankType = input.payway == UnionPayType.YL2 ? "支付宝" : "微信";
                                    str_input.transType = "47".ToCharArray();
                                    str_input.QRCardNo = new char[50];
                                    str_input.QRCardNo = fun(Util.fun(input.CardNo, 4, '0', true), 50, ' ', false);
                                    str_input.QROrderNo = new char[50];
                                    str_input.QROrderNo = fun(returnTempStr[1], 50, ' ', false);
                                }
                                else if (input.payway == UnionPayType.YL1)
                                {
                                    // This card branch leaves bankType empty, so on success the
                                    // Memo starts with an empty label and the payway mapping falls
                                    // through to YL1.
                                    str_input.transType = "04".ToCharArray();
                                    str_input.TransDate = new char[8];
                                    str_input.TransDate = fun(returnTempStr[2], 8, ' ', true);
                                    str_input.TerminalId = new char[15];
                                    str_input.TerminalId = fun(returnTempStr[3], 15, ' ', true);
                                }
                                else
                                {
                                    output.MessageText = "付款方式有误，请确认!";
                                    return output;
                                }
                            }
                        }
                    }
                    else
                    {
                        output.MessageText = "memo信息有误，请确认!";
                        return output;
                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    // A query sends only the type code and the IDs; on success the input amount is
                    // echoed back.
                    str_input.transType = "10".ToCharArray();
                    break;
                case "0":
                    output.TransType = TransType.Settle;
                    // Settlement sends code "15" and, on success, returns the receipt path like a
                    // print.
                    str_input.transType = "15".ToCharArray();
                    break;
                case "P":
                    str_input.transType = "13".ToCharArray();
                    // A non-empty ReferenceNo asks for that transaction, passed with width 8 and
                    // '0' fill; an empty one asks for the last transaction.
                    if (input.ReferenceNo.Length > 0)
                    {
                        output.TransType = TransType.PrintTheTrans;
                        str_input.ReferNo = new char[8];
                        str_input.ReferNo = fun(input.ReferenceNo, 8, '0', true);
                    }
                    else
                    {
                        output.TransType = TransType.PrintLast;
                    }
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    // Sign-in sends code "09" with only the IDs.
                    str_input.transType = "09".ToCharArray();
                    break;
                default:
                    output.MessageText = "不支持此交易类型";
                    return output;
            }
            
            MIS_POS_RESTR str_output = new MIS_POS_RESTR();
            try
            {
                // Removing the old receipt before the call means any file at this path afterwards
                // cannot be left over from an earlier transaction.
                if (System.IO.File.Exists(tmpfile))
                {
                    System.IO.File.Delete(tmpfile);
                }
                GLog.GetTData(str_input, BankCode + "输入参数:");
                // The catch below handles exceptions from file deletion, logging or this call; it
                // returns Response 0 with the exception message.
                misposTrans(ref str_input, ref str_output);
                GLog.GetTData(str_output, BankCode + "输出参数:");
            }
            catch (Exception ex)
            {
                GLog.WriteLog("连接银联pos失败:" + ex.Message);
                output.MessageText = "连接银联pos失败:" + ex.Message;
                return output;
            }
            // RspCode is taken from its fixed-width array with trailing NUL characters and spaces
            // removed. Only "00" counts as success, and every other code goes to the error branch.
            string errStr = (new string(str_output.RspCode)).TrimEnd('\0').Trim();
            if (errStr == "00")
            {
                // Sale, void and refund results are built from the reply's fields.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo = (new string(str_output.CardNo)).TrimEnd('\0').Trim();          //卡号
                    if (cardNo.Length == 0)
                        cardNo = "9999999999999999999";
                    string orderNo = (new string(str_output.QROrderNo)).TrimEnd('\0').Trim();       //订单号
                    string dateStr = (new string(str_output.TransDate)).TrimEnd('\0').Trim();       //交易日期
                    string posId = (new string(str_output.TerminalId)).TrimEnd('\0').Trim();        //终端号
                    string used_Amount = (new string(str_input.transAmount)).TrimEnd('\0').Trim();  //交易金额
                    output.Response = 1;
                    output.CardNo = cardNo;
                    // The amount comes from the request's transAmount, not from the reply; a field
                    // holding 1234 cents gives 1234 / 100 = 12.34.
                    output.Amount = Math.Round(Convert.ToDecimal(used_Amount) / 100, 2);
                    output.ReferenceNo = (new string(str_output.ReferNo)).TrimEnd('\0').Trim();     //系统参考号
                    output.MerchantNo = (new string(str_output.MerchantId)).TrimEnd('\0').Trim();   //商户号
                    output.TerminalNo = (new string(str_output.TerminalId)).TrimEnd('\0').Trim();   //终端号
                    output.PrintFile = tmpfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // Written as label/order number/date/terminal so that a later void or refund
                    // can split it on '/' and read indexes 1 to 3. A '/' inside any of these
                    // values would shift those indexes.
                    output.Memo = bankType + "/" + orderNo + "/" + dateStr + "/" + posId;
                    // The label sets the recorded payway: the first wallet label gives YL2, the
                    // second gives YL3, and anything else, including the card label or an empty
                    // label, gives YL1.
                    if (bankType == "支付宝")
                    {
                        output.payway = UnionPayType.YL2;
                        output.payname = "银联|支付宝";
                    }
                    else if (bankType == "微信")
                    {
                        output.payway = UnionPayType.YL3;
                        output.payname = "银联|微信";
                    }
                    else
                    {
                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    output.MessageText = "";
                }
                else if (ls_transType == "P" || ls_transType == "0")
                {
                    // Print and settlement succeed with the placeholder card number, the input
                    // amount and the receipt path.
                    output.Response = 1;
                    output.CardNo = "9999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = "";
                    output.PrintFile = tmpfile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
                else
                {
                    // Query and sign-in succeed with the same placeholders but no receipt path.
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
                // On failure, the reply's code and description are joined into the cashier
                // message, and Response stays 0.
                string actErrText = (new string(str_output.RspMessage)).TrimEnd('\0').Trim();
                output.Response = 0;
                output.MessageText = "返回码:" + errStr + ",详细信息如下:\r\n" + actErrText;
            }
            return output;
        }

        /// <summary>
        /// Calls Util.fun with the same arguments and turns its string into the char array that the
        /// ByValArray fields take; isLeft defaults to true.
        /// </summary>
        private char[] fun(string str, int len, char ch, bool isLeft = true)
        {
            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }

        /// <summary>
        /// Reply layout filled by the native routine. With no StructLayout attribute, the struct
        /// gets sequential layout and the ANSI character set, so each char is one byte in native
        /// memory. Field order and every SizeConst must match the native side exactly, because
        /// changing any of them shifts all later fields.
        /// </summary>
        public struct MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] TransType;              // [01]交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;                 // [02]磁道/卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TransAmount;            // [03]交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;              // [04]小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] transTime;              // [05]交易时间
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;              // [06]交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;                // [07]卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;                 // [08]二磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;                 // [09]三磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;                // [10]系统参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;                 // [11]授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] RspCode;                // [12]返回码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;             // [13]终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] MerchantId;             // [14]商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] YLMerchantId;            // [15]银联商户号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;       // [16]分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] TCData;                 // [17]交易证书
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] MerchantNameEng;        // [18]商户名称(英文)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
            public char[] MerchantNameChs;        // [19]商户名称(中文)
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalTraceNo;          // [20]终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] TerminalBatchNo;         // [21]终端批次号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] IcCardId;                // [22]卡组织ID
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] BankName;                // [23]银行简称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] TransName;               // [24]交易名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] CardType;                // [25]卡类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 800)]
            public char[] TotalInfo;                // [26]上送银联全部域
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
            public char[] RspMessage;                  // [27]返回描述信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] Remark;                    // [28]备注
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public char[] WTrace;                  // [29] wechat trace
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 34)]
            public char[] AIDDAT;                  // [30] AIDDAT
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPLBL;                  // [31] APPLBL
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] APPNAM;                  // [32] APPNAM
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] ElecTotal;              // 电子小票总金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] SettleAmount;           // 对账汇总金额
            /// <summary>
            /// On success, this is read back as the order number stored at Memo index 1.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;              // 外部订单号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 300)]
            public char[] QRMemo;                 // 备注信息
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;                 //平台标记
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;                 //操作员ID
        };

        /// <summary>
        /// Request layout passed to the native routine, marshalled with the same defaults as the
        /// reply. Fields this class never assigns, such as funcid, MisTraceno and AddDatas, are
        /// left null.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] transType;	          //交易类型
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] funcid;			          //业务功能码
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] transAmount;			    //交易金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] TipAmount;			      //小费金额
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;			      //交易日期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] MisTraceno;			      //终端流水号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public char[] CardNo;			          //卡号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;			        //卡有效期
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 37)]
            public char[] track2;			          //二磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 104)]
            public char[] track3;			          //三磁道
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;			        //系统参考号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;			          //授权号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;			        //客户名称
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public char[] TerminalId;			      //终端号
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public char[] InstallmentTimes;	    //分期付款期数
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] PreInput;			        //保留域1
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public char[] AddDatas;			        //扩展数据域
            /*二维码扩展域*/
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QRCardNo;	              //支付平台标识
            /// <summary>
            /// Carries the original order number on wallet voids and refunds; sales leave it unset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
            public char[] QROrderNo;	            //商品订单
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;                 //平台标记
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;                 //操作员ID
        }
    }
}
