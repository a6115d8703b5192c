/*
 * Connects the point-of-sale request model to a native payment terminal library. Request turns
 * each supported TransType into a one-letter code. CallMeth turns that code into a MIS_POS_STR
 * record of space-padded char arrays, calls the native misposTrans entry point and reads the
 * MIS_POS_RESTR reply back into a BankParm. Config.IsCancelPay is set to false just before the
 * native call and set back to true after it, whether the call returns or throws. The receipt file
 * is deleted first so that only output from this call remains. Successful sales, voids and refunds
 * write a four-part slash-separated Memo that a later void or refund of the same transaction
 * parses back.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 北京捷文科技工行接口V3.27
    /// </summary>
    public class Bank377 : BankBase
    {
        /// <summary>
        /// Fixed identity values; BankCode also prefixes the two log entries written around the
        /// native call in CallMeth.
        /// </summary>
        public Bank377()
        {
            this.BankCode = "377";
            this.BankName = "北京捷文科技工行接口V3.27";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps the caller's TransType to the single-letter code that CallMeth switches on. Both
        /// print types share "P". Any other type gets a new BankParm with only MessageText set and
        /// no native call.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn:  //签到
                    return CallMeth(input, "A");
                case TransType.PrintLast:              //打印上笔交易
                case TransType.PrintTheTrans:          //指定交易打印
                    return CallMeth(input, "P");
                case TransType.Settle:              //结算
                    return CallMeth(input, "0");
                default:
                    BankParm p = new BankParm();
                    p.MessageText = "没有此接口";
                    return p;
            }
        }


        /// <summary>
        /// Right-pads str with spaces to len characters and returns the characters, so fun(2, "5")
        /// gives {'5', ' '}; a string of len or more characters is returned at its own length.
        /// </summary>
        private char[] fun(int len, string str)
        {
            return str.PadRight(len, ' ').ToCharArray();
        }

        /// <summary>
        /// 调用银行方法	金额传整数1=1分；
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0, so every early return below reports failure; only the branch
            // where the terminal returns "00" sets it to 1.
            BankParm rspJson = new BankParm();
            rspJson.Response = 0;

            // The receipt path is fixed. It is deleted before the native call and handed back in
            // PrintFile after a successful sale, void, refund, print or settlement.
            string printFile = "c:\\gmc\\ICBCPRTTKT.txt";//工行打印文件

            // transType and platId are allocated here but replaced before use; platId and operId
            // take the trimmed POS and operator IDs through Util.fun with width 20, space fill and
            // isLeft false.
            MIS_POS_STR str_input = new MIS_POS_STR();
            str_input.transType = new char[2];
            str_input.platId = new char[20];

            str_input.platId = fun(input.PosID.Trim(), 20, ' ', false);
            str_input.operId = new char[20];
            str_input.operId = fun(input.OperID.Trim(), 20, ' ', false);
            String rsp_code = string.Empty;
            String transAmount, flag, payCode, terminal_data;
            // Converts the amount to whole cents, so 12.34 gives 1234. The branches that send an
            // amount recompute it in the 12-digit zero-padded form.
            int amt = Convert.ToInt32(input.Amount * 100); transAmount = string.Empty + amt;
            // flag keeps "00" unless a branch sets it, and it becomes the fourth part of the Memo
            // written on success.
            flag = "00"; payCode = ""; terminal_data = "";
            DateTime now = DateTime.Now;
            int nowYear = now.Year;
            // terminal_data is built as year, then month, day, hour, minute and second, each two
            // digits, giving a 14-character timestamp of the current local time.
            terminal_data = nowYear + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            terminal_data += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            // Each case sets the reported TransType and the two-character type code sent to the
            // terminal; the codes are passed as given here.
            switch (ls_transType)
            {
                case "C"://消费
                    rspJson.TransType = TransType.Pay;
                    // Sale amount in cents, zero-padded to 12 digits, so 12.34 becomes
                    // "000000001234".
                    int dAmt = Convert.ToInt32(input.Amount * 100);
                    transAmount = dAmt.ToString().PadLeft(12, '0');
                    str_input.transType = fun(2, "05");
                    str_input.transAmount = fun(12, transAmount);

                    // With no PayCode the sale is a card sale with flag "01" and type code "05".
                    // With a PayCode it becomes type "46", carries the code in QRCardNo and takes
                    // flag "02", "03" or "04" for the three labels Util.confirmPayType can return
                    // that are checked here, or "05" for any other label.
                    if (String.IsNullOrEmpty(input.PayCode))
                    {
                        flag = "01"; //非主扫
                        str_input.transType = fun(2, "05");
                    }
                    else {
                        flag = "02"; //主扫
                        payCode = input.PayCode;
                        // The code is padded twice, first by Space to 50 characters and then by
                        // fun to 50, so a code shorter than 50 characters is sent as exactly 50.
                        str_input.QRCardNo = fun(50, payCode.Trim() + Space(50 - payCode.Trim().Length));
                        str_input.transType = fun(2, "46");
                        //判断二维码类型
                        string payType = Util.confirmPayType(input.PayCode);
                        if (payType == "支付宝") {
                            flag = "02";
                        } else if (payType == "微信") { 
                            flag = "03";
                        }else if(payType=="银联码"){
                            flag = "04";
                        }else{
                            flag = "05";
                        }
                    }
                    break;

                // D and R share this branch. The stored flag and the age of the original
                // transaction decide what is sent, not the letter. The reported type starts as
                // Cancel and may become Return below.
                case "D"://撤销：退货
                case "R":
                    rspJson.TransType = TransType.Cancel;
                    // eDate is the original operation date cut to midnight, so the time part of
                    // terminal_data is always 000000 here. datecount is the whole number of days
                    // from that date to today.
                    DateTime oDate = DateTime.Now.Date;
                    DateTime eDate = input.OperDate.Date;
                    nowYear = eDate.Year;
                    terminal_data = nowYear + eDate.Month.ToString().PadLeft(2, '0') + eDate.Day.ToString().PadLeft(2, '0');
                    terminal_data += eDate.Hour.ToString().PadLeft(2, '0') + eDate.Minute.ToString().PadLeft(2, '0') + eDate.Second.ToString().PadLeft(2, '0');
                    TimeSpan dayCount = oDate - eDate;
                    int datecount = dayCount.Days;

                    transAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //退货不知道什么通道==>查询处理 参考号/交易日期/(终端号:工行退货时需要输入)/pay_code
                    String[] pay_info = input.Memo.Split('/');
                    if (pay_info.Length < 4)
                    {
                        rspJson.MessageText = "请确认您是否输入有误!";
                        return rspJson;
                    }
                    // The stored flag is reused as flag, so the new Memo written on success
                    // carries the same fourth part as the original.
                    String pay_flag = pay_info[3].Trim();
                    flag = pay_flag;

                    // Flags "02" to "05" mark a QR sale. The cashier types the QR card number and
                    // the original order number into a dialog, and type code "47" is sent with
                    // both in 50-character fields plus the 12-digit amount.
                    if (pay_flag == "02" || pay_flag == "03" || pay_flag == "04" || pay_flag == "05") {
                        rspJson.TransType = TransType.Cancel;
                        dotNetPOS.FrmBankchooseretinput029 bankChooseForm=new dotNetPOS.FrmBankchooseretinput029();
                        bankChooseForm.ShowDialog();
                        String bankRet= bankChooseForm.retinfo;
                        // An empty entry, including a closed dialog, shows a message box and
                        // returns with Response 0 and no MessageText.
                        if (String.IsNullOrEmpty(bankRet)) {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return rspJson;
                        }
                        // A cashier's entry with no '/' is rejected with a message.
                        String[] bankRetArr = bankRet.Split('/');
                        if (bankRetArr.Length < 2) {
                            MessageBox.Show("请确认您是否输入有误!");
                            return rspJson;
                        }
                        str_input.transType = fun(2, "47");
                        str_input.QRCardNo = fun(50, bankRetArr[0]);//卡号
                        str_input.QROrderNo = fun(50, bankRetArr[1]);//原二维码的订单号                       
                        str_input.transAmount = fun(12, transAmount);
                        
                    }else{
                    // Any other flag is a card transaction sent with type code "04". A transaction
                    // dated today (datecount 0) goes as a void with reference and date. An older
                    // one, or a future date that gives a negative count, goes as a refund that
                    // also carries the terminal ID.
                    str_input.transType = fun(2, "04");
                    if (datecount >= 0 & datecount < 1)
                    {
                        rspJson.TransType = TransType.Cancel;//撤销
                        str_input.transAmount = fun(12, transAmount);//撤销金额
                        // The Memo string as a whole must be longer than 18 characters; the part
                        // count is already at least four from the check above.
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 2)
                        {
                            // Reference and date are each padded to 8 characters, matching the
                            // ReferNo and TransDate widths of the request record.
                            str_input.ReferNo = fun(8, pay_info[0].ToString());//银行卡参考号
                            str_input.TransDate = fun(8, pay_info[1].ToString());
                        }
                        else
                        {
                            rspJson.MessageText = "请确认您是否输入有误!";
                            return rspJson;
                        }
                    }
                    else
                    {
                        rspJson.TransType = TransType.Return;
                        str_input.transAmount = fun(12, transAmount);
                        if (input.Memo.Length > 18 && input.Memo.Split('/').Length >= 3)
                        {
                            str_input.ReferNo = fun(8, pay_info[0].ToString());
                            str_input.TransDate = fun(8, pay_info[1].ToString());
                            // A refund also sends the stored terminal ID padded to 15 characters,
                            // the TerminalId width.
                            str_input.TerminalId = fun(15, pay_info[2].ToString());
                        }
                        else
                        {
                            rspJson.MessageText = "请确认您是否输入有误!";
                            return rspJson;
                        }
                    }
                    }
                    break;
                case "I":
                    // Query sends only its type code, with no amount or reference.
                    rspJson.TransType = TransType.Query;
                    str_input.transType = fun(2, "10");
                    break;
                case "0":
                    // Settlement likewise sends only its type code; on success the caller gets the
                    // receipt path back.
                    rspJson.TransType = TransType.Settle;
                    str_input.transType = fun(2, "15");
                    break;
                case "P":
                    // PrintLast and PrintTheTrans both arrive here and are reported as PrintLast;
                    // they differ only in whether ReferenceNo is non-empty.
                    rspJson.TransType = TransType.PrintLast;
                    str_input.transType = fun(2, "13");
                    // Reprinting a specific transaction sends the first 8 characters of the
                    // reference. A shorter reference is sent padded with spaces.
                    if (input.ReferenceNo.Length > 0)
                    {

                        str_input.ReferNo = fun(8, input.ReferenceNo.Length > 8 ? input.ReferenceNo.Substring(0, 8) : input.ReferenceNo);
                    }
                    break;
                case "A":
                    // Sign-in sends only its type code; on success no receipt path is returned.
                    rspJson.TransType = TransType.SignIn;
                    str_input.transType = fun(2, "09");
                    break;
                // Request never passes any other letter, but CallMeth is public, so direct callers
                // get this message with Response 0.
                default:
                    rspJson.MessageText = "不支持此交易类型";
                    return rspJson;
            }

            // Passed by ref so the native call can fill it; the reply fields are read after the
            // try block.
            MIS_POS_RESTR strResOut = new MIS_POS_RESTR();
            try
            {
                //文件存在，清空文件！（防止残余文件影响结果判断）
                if (File.Exists(printFile))
                {
                    File.Delete(printFile);
                }

                // Logs the request record before the call, prefixed with BankCode.
                GLog.GetTData(str_input, BankCode + "输入参数:");

                // IsCancelPay is false only while the native call is running. It is set back to
                // true after the call, in the catch and in the finally, so it ends up true on
                // every exit.
                Config.IsCancelPay = false;

				//消费扫码时 打开提供等待界面
                if (ls_transType == "C" && !String.IsNullOrEmpty(input.PayCode))
                {
                    Action act = () =>
                    {
                        FrmManager frmMan = new FrmManager();
                        frmMan.ShowDialog();
                    };
                    act.BeginInvoke(null, null);
                }

                // Blocks until the terminal finishes. Its uint return value is not read, so the
                // outcome is judged only from RspCode in the reply.
                Bank377.misposTrans(ref str_input, ref strResOut);

                Config.IsCancelPay = true;

                GLog.GetTData(strResOut, BankCode + "输出参数:");
            }
            catch (Exception e)
            {
                Config.IsCancelPay = true;
                GLog.WriteLog("连接银联pos失败:" + e.Message);
                rspJson.MessageText = "连接银联pos失败:" + e.Message;
                return rspJson;
            }
            finally
            {
                Config.IsCancelPay = true;
            }

            // Trailing NUL characters and surrounding spaces are removed from the two-character
            // RspCode; only "00" is treated as success.
            rsp_code = new string(strResOut.RspCode).TrimEnd('\0').Trim();


            if (rsp_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardNo;
                    // A reply with no card number, as for QR payments, gets a 19-nine placeholder
                    // that fills the CardNo width.
                    cardNo = new string(strResOut.CardNo).TrimEnd('\0').Trim();
                    if (cardNo.Length == 0)
                    {
                        cardNo = "9999999999999999999";
                    }
                    String ref_num, tradeDate, termid, amt_out;
                    ref_num = new string(strResOut.QROrderNo).TrimEnd('\0').Trim();
                    if (ref_num.Length == 0)
                        ref_num = new string(strResOut.ReferNo).TrimEnd('\0').Trim();
                    tradeDate = new string(strResOut.TransDate).TrimEnd('\0').Trim();
                    termid = new string(strResOut.TerminalId).TrimEnd('\0').Trim();
                    // The returned Amount echoes the 12-digit string that was sent, not a value
                    // from the reply, so "000000001234" / 100 gives 12.34.
                    amt_out = new string(str_input.transAmount).TrimEnd('\0').Trim();

                    rspJson.Response = 1;
                    rspJson.CardNo = cardNo;
                    rspJson.Amount = Math.Round(Convert.ToDecimal(amt_out) / 100, 2);
                    // ReferenceNo always comes from the reply's ReferNo, even when the first part
                    // of the Memo uses QROrderNo.
                    rspJson.ReferenceNo = new string(strResOut.ReferNo).TrimEnd('\0').Trim();
                    rspJson.MerchantNo = new string(strResOut.MerchantId).TrimEnd('\0').Trim();
                    rspJson.TerminalNo = new string(strResOut.TerminalId).TrimEnd('\0').Trim();
                    rspJson.PrintFile = printFile;
                    rspJson.OperID = input.OperID;
                    rspJson.OperName = input.OperName;
                    // Memo is stored in the same four-part layout that the void/refund branch
                    // parses later. The first part is QROrderNo, or ReferNo when that is empty.
                    rspJson.Memo = ref_num + "/" + tradeDate + "/" + termid + "/" + flag;
                    rspJson.MessageText = "";
                }
                else if (ls_transType == "P" || ls_transType == "0")
                {
                    // Print and settlement return the receipt path and echo the input amount; no
                    // card or reference data is read from the reply.
                    rspJson.Response = 1;
                    rspJson.CardNo = "9999999999999999999";
                    rspJson.Amount = input.Amount;
                    rspJson.ReferenceNo = "";
                    rspJson.PrintFile = printFile;
                    rspJson.OperID = input.OperID;
                    rspJson.OperName = input.OperName;
                    rspJson.Memo = "";
                    rspJson.MessageText = "";
                }
                else
                {
                    // Query and sign-in succeed without a receipt path and with the placeholder
                    // card number.
                    rspJson.Response = 1;
                    rspJson.CardNo = "9999999999999999999";
                    rspJson.Amount = input.Amount;
                    rspJson.ReferenceNo = "";
                    rspJson.PrintFile = "";
                    rspJson.OperID = input.OperID;
                    rspJson.OperName = input.OperName;
                    rspJson.Memo = "";
                    rspJson.MessageText = "";
                }
            }
            else
            {
                // On any other code the terminal's own message follows the code on a new line in
                // MessageText.
                string rspmsg = new string(strResOut.RspMessage).TrimEnd('\0').Trim();
                rspJson.Response = 0;
                rspJson.MessageText = "返回码:" + rsp_code + ",详细信息如下:\r\n" + rspmsg;
            }
           return rspJson;
        }

        /// <summary>
        /// 清空字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// 适配工行的char[]
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <param name="ch"></param>
        /// <param name="isLeft"></param>
        /// <returns></returns>
        private char[] fun(String str, int len,char ch, bool isLeft=true)
        {
            // Forwards to Util.fun and returns its string as characters; width and fill behaviour
            // are Util.fun's.
            return Util.fun(str, len, ch, isLeft).ToCharArray();
        }


        /// <summary>
        /// 【000xx】方法引用到的数据结构
        /// </summary>
        public struct MIS_POS_RESTR
        {
            /// <summary>
            /// Reply record. A struct defaults to sequential layout, so field order and each
            /// SizeConst set its native shape and must stay in step with the library. CallMeth
            /// reads only RspCode, RspMessage, CardNo, ReferNo, QROrderNo, TransDate, TerminalId
            /// and MerchantId.
            /// </summary>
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] TransDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
            public char[] ExpDate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// 【000xx】方法引用到的数据结构
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// Request record passed by ref to the native call; its field order and widths define
            /// the native shape. CallMeth always sets platId, operId and transType, and sets the
            /// others only in the cases that use them, leaving the rest null.
            /// </summary>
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public char[] ReferNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public char[] AuthNo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 12)]
            public char[] Multild;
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
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public char[] subAppId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2997)]
            public char[] goodsDetail;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] platId;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public char[] operId;
        }

        /// <summary>
        /// pos交易
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"c:\gmc\KeeperClient.dll", EntryPoint = "misposTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint misposTrans(ref MIS_POS_STR str_input, ref MIS_POS_RESTR str_output);

    }
}
