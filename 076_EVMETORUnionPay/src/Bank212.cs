/*
 * Runs card and QR-code payments through a native DLL for bank code 212, which BankBase callers
 * reach through Request. Request turns the transaction type into a one-letter code. CallMeth then
 * fills a Payinfo request from that code, from operator dialogs and from the original sale's Memo.
 * It serializes the request into the native call's input buffer, deserializes the reply into
 * retinfo and maps it onto a BankParm. A successful sale or refund stores
 * trace/refNo/date/time/channel in Memo, and a later cancel or return splits that text to find the
 * original transaction.
 */
using System;
using System.Text;
using System.Windows.Forms;
using TrustPayClient;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using System.IO;
using System.Runtime.InteropServices;
using dotNetPOS;

namespace EVMETOR.UnionPay
{
    public class Bank212 : BankBase 
    {
        /// <summary>
        /// The native entry point is loaded from a fixed absolute path with ANSI strings and
        /// stdcall. Both StringBuilders are marshalled as buffers, so the output builder must
        /// already have enough capacity before the call, which is why CallMeth pre-fills it with
        /// 2048 spaces.
        /// </summary>
        [DllImport("c:\\gmc\\BlueComClient.dll", EntryPoint = "APOSBankTrans", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern uint APOSBankTrans(StringBuilder ls_str_in, StringBuilder ls_str_out);

        public Bank212()
            : base()
        {
            // NeedRefNo is false because a refund here finds the original sale from the Memo
            // written at sale time, not from a reference number typed in by the operator.
            this.BankCode = "212";
            this.BankName = "中行V1.4";
            this.NeedRefNo = false;
        }
        public override BankParm Request(BankParm input)
        {
            // Each supported type becomes the one-letter code that CallMeth switches on. Both
            // print types share "P". Unlisted types return a fresh BankParm carrying only a
            // message, without calling the DLL.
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
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                default:
                    BankParm output = new BankParm();
                    output.MessageText = "没有此接口";
                    return output;
            }
        }

        /// <summary>
        /// Right-pads str with spaces to len characters, so "ab" with len 4 gives the characters a,
        /// b, space, space. A longer string keeps its full length.
        /// </summary>
        private char[] fun(int len, string str)
        {
            char[] aa;
            aa = str.PadRight(len, ' ').ToCharArray();
            return aa;
        }


        /// <summary>
        /// Request fields. Each property left null here is still serialized, and which ones get set
        /// depends on the transaction type and channel chosen in CallMeth.
        /// </summary>
        public class Payinfo
        {
            public string bankId { get; set; }
            public string transId { get; set; }
            public string amount { get; set; }
            public string oldTrace { get; set; }
            public string oldRefNo { get; set; }
            public string oldDate { get; set; }
            public string oldTime { get; set; }
            public string oldAuthNo { get; set; }
            public string payChannel { get; set; }
            public string authPayCode { get; set; }
            public string oldPayCodeNo { get; set; }
            public string index { get; set; }
        }

        /// <summary>
        /// Reply fields read back from the DLL's output buffer. Only resultCode and reason are read
        /// on every reply; trace, date, time, and refNo or cardNo for channel "00", are read only
        /// after a successful sale or refund.
        /// </summary>
        public class retinfo
        {
            public string resultCode { get; set; }
            public string reason { get; set; }
            public string terNo { get; set; }
            public string merNo { get; set; }
            public string merName { get; set; }
            public string amount { get; set; }
            public string cardNo { get; set; }
            public string cardIssue { get; set; }
            public string cardType { get; set; }
            public string trace { get; set; }
            public string refNo { get; set; }
            public string payCodeNo { get; set; }
            public string batch { get; set; }
            public string index { get; set; }
            public string transId { get; set; }
            public string date { get; set; }
            public string time { get; set; }
            public string authCode { get; set; }
        }

        /// <summary>
        /// Response starts at 0 and is set to 1 only when the reply's resultCode is "00". Every
        /// early return leaves 0 with MessageText explaining why, or with no text if the operator
        /// cancelled a dialog.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            String reason;
            string resultcode = "";

            StringBuilder ls_str_out = new StringBuilder(Space(2048));

            output.Response = 0;
            string ldecAmount = string.Empty;
            string ls_print_file = @"c:\gmc\print.txt";

            string dateandtime,index,amt;
            string yy = DateTime.Now.Year.ToString();
            string mm = DateTime.Now.Month.ToString().PadLeft(2, '0');
            string dd = DateTime.Now.Day.ToString().PadLeft(2, '0');
            dateandtime = yy + mm + dd;

            string datePart = dateandtime;

            string timel = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            String fen = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            String sec = DateTime.Now.Second.ToString().PadLeft(2, '0');
            dateandtime = datePart + timel + fen + sec;
            
            string channelCode = "00";
            Payinfo payinfo = new Payinfo();

            // The request index is yyyyMMddHHmmss followed by six single random digits, 20
            // characters in all.
            string randomDigits = "";
            Random rd = new Random();
            while (randomDigits.Length < 6)
                randomDigits = randomDigits + rd.Next(9).ToString();
            index = dateandtime + randomDigits.Substring(0, 6);

            payinfo.bankId = "05";
            payinfo.index = index;
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    //付款
                    amt = Convert.ToInt32(input.Amount * 100).ToString();

                    // Amount goes in minor units, zero-padded to 12 digits: 12.34 becomes 1234
                    // after rounding by Convert.ToInt32, then "000000001234".
                    ldecAmount = amt.ToString().PadLeft(12, '0');
                    payinfo.amount = ldecAmount;


                    // The operator's choice decides the channel: the bank-card entry keeps channel
                    // "00", while an entry starting with "POS" carries a scanned code after a '/'
                    // that is classified below.
                    FrmBankchoose064 fcho = new FrmBankchoose064();
                    fcho.ShowDialog();
                    string bankno = fcho.bankNo;

                    if (string.IsNullOrEmpty(bankno))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return output;
                    }

                    if (bankno == "银行卡01")
                    {
                        channelCode = "00";
                        payinfo.transId = "02";
                    }
                    else  if (bankno.Substring(0, 3) == "POS")
                    {
                            // QR payments use a different receipt file, and this path is returned
                            // as PrintFile on success.
                            ls_print_file = @"c:\gmc\receipt.txt";

                            string[] rr=bankno.Split('/');
                            string sstr = rr[1];
                            // Util.confirmPayType classifies the scanned code. An empty result
                            // rejects the payment. The two recognized wallet names get channels
                            // "02" and "01", and any other non-empty result falls through to "03".
                            string newsstr = Util.confirmPayType(sstr);

                            if (string.IsNullOrEmpty(newsstr) || newsstr == "" )
                            {
                                output.MessageText = "只支持微信支付宝银联二维码！";
                                return output;
                            }

                            if (newsstr == "支付宝")
                            {
                                channelCode = "02";
                                payinfo.transId = "07";
                                payinfo.payChannel = "02";
                            }
                            else if (newsstr == "微信")
                            {
                                channelCode = "01";
                                payinfo.transId = "07";
                                payinfo.payChannel = "01";
                            }
                            else
                            {
                                channelCode = "03";
                                payinfo.transId = "07";
                                payinfo.payChannel = "03";
                            }

                            // The trimmed scanned code is sent as the payment authorization code.
                            payinfo.authPayCode = sstr.Trim();                   
                    }
                    break;
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    //退货/撤销
                    DateTime nowDate = DateTime.Now.Date;
                    DateTime transDate = input.OperDate.Date;

                    dateandtime = transDate.Year.ToString() + transDate.Month.ToString().PadLeft(2, '0') +
                        transDate.Day.ToString().PadLeft(2, '0');
                    dateandtime = dateandtime + transDate.Hour.ToString().PadLeft(2, '0') +
                       transDate.Minute.ToString().PadLeft(2, '0') + transDate.Second.ToString().PadLeft(2, '0');

                    // The whole-day gap between today and the original operation date picks the
                    // request type. The same calendar day (0) sends a cancel with transId "03" or
                    // "08". A later day, such as 1, or a negative gap sends a return with "04" or
                    // "09". So "D" and "R" are treated alike.
                    var coo = nowDate - transDate;

                    int day = coo.Days;
                    amt = Convert.ToInt32(input.Amount * 100).ToString();


                    ldecAmount = amt.ToString().PadLeft(12, '0');
                    string memo = input.Memo;
                    // Memo is the string built on success as trace/refNo/date/time/channel, so
                    // tt[0]..tt[4] are those fields in that order. A Memo with fewer than five
                    // parts throws IndexOutOfRangeException here, outside any try block.
                    string[] tt = memo.Split('/');

                    channelCode = tt[4].Trim();

                    payinfo.amount = ldecAmount;

                    

                    string retbar = "";

                    // For QR channels the original payment is identified by a code the operator
                    // enters in a dialog. An empty entry aborts before any request is sent.
                    if (channelCode != "00")
                    {
                        FrmBankchooseretinput092 kk = new FrmBankchooseretinput092();
                        kk.ShowDialog();

                        retbar = kk.retinfo;
                        if (string.IsNullOrEmpty(retbar))
                        {
                            MessageBox.Show("二维码信息为空,不能退货！");
                            return output;
                        }
                    }

                    if (day >= 0 && day < 1)
                    {
                        output.TransType = TransType.Cancel;
                        if (channelCode == "00")
                        {
                            payinfo.transId = "03";
                            // A same-day card cancel needs only the original trace.
                            payinfo.oldTrace = tt[0].Trim();
                        }
                        else if (channelCode == "01")
                        {
                            payinfo.transId = "08";
                            payinfo.payChannel = "01";
                            payinfo.oldPayCodeNo = retbar;
                        }
                        else if (channelCode == "02")
                        {
                            payinfo.transId = "08";
                            payinfo.payChannel = "02";
                            payinfo.oldPayCodeNo = retbar;
                        }
                        else if (channelCode == "03")
                        {
                            payinfo.transId = "08";
                            payinfo.payChannel = "03";
                            payinfo.oldPayCodeNo = retbar;
                        }
                    }
                    else
                    {
                        output.TransType = TransType.Return;
                        //退货
                        if (channelCode == "00")
                        {
                            // A card return on a later day also needs the original reference
                            // number, date and time from the stored Memo.
                            payinfo.transId = "04";
                            payinfo.oldTrace = tt[0].Trim();
                            payinfo.oldRefNo = tt[1].Trim();
                            payinfo.oldDate = tt[2].Trim();
                            payinfo.oldTime = tt[3].Trim();
                        }
                        else if (channelCode == "01")
                        {
                            payinfo.transId = "09";
                            payinfo.payChannel = "01";
                            payinfo.oldPayCodeNo = retbar;
                        }
                        else if (channelCode == "02")
                        {
                            payinfo.transId = "09";
                            payinfo.payChannel = "02";
                            payinfo.oldPayCodeNo = retbar;
                        }
                        else if (channelCode == "03")
                        {
                            payinfo.transId = "09";
                            payinfo.payChannel = "03";
                            payinfo.oldPayCodeNo = retbar;
                        }


                    }
                    break;
                case "I":
                    output.TransType = TransType.Query;//查询
                    payinfo.transId = "05";
                    break;
                case "0":
                    output.TransType = TransType.Settle;//结算
                    payinfo.transId = "06";
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;//打印
                    payinfo.transId = "11";
                    break;
                case "A":
                    output.TransType = TransType.SignIn;//签到
                    payinfo.transId = "01";                   
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                // Deleting the receipt file first means nothing left from an earlier transaction
                // stays at the path returned as PrintFile.
                if (File.Exists(ls_print_file))
                {
                    File.Delete(ls_print_file);
                }


                string jsonstr = HttpClient.SerializeObject(payinfo);
                GLog.WriteLog("传入参数：" + jsonstr.ToString());

                StringBuilder bb = new StringBuilder(jsonstr);

                // The call's return value is not checked. The outcome is judged only from the JSON
                // written into ls_str_out, which keeps its padding spaces if nothing is written.
                APOSBankTrans(bb, ls_str_out);

                // Failures inside the call or the serialization end here with Response 0.
                // Deserializing the output below is outside this try block.
                GLog.WriteLog("传出参数：" + ls_str_out.ToString());
            }
            catch (Exception eee)
            {
                GLog.WriteLog("银联接口异常，" + eee.Message);
                output.MessageText = "银联接口异常，" + eee.Message;
                return output;
            }



            retinfo rinfo = HttpClient.DeserializeObject<retinfo>(ls_str_out.ToString());

            reason = rinfo.reason.Trim();
            resultcode = rinfo.resultCode.Trim();

            // Only "00" counts as success. Any other code returns with the code and reason joined
            // in MessageText.
            if (resultcode == "00")
            {
                

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    String ls_cardid = "";
                    // Only card transactions report a card number. QR payments, or an empty card
                    // number, get a fixed string of nineteen 9s.
                    if (channelCode == "00")
                    {
                        ls_cardid = rinfo.cardNo.Trim();
                    }

                    if (ls_cardid.Trim() == "")
                    {
                        ls_cardid = "9999999999999999999";
                    }

                    String trace = "";
                    string refNo = "";
                    string dates = "";
                    string times = "";
                    // A missing trace, date or time (or refNo for cards) makes Trim throw, which
                    // is reported as an interface error with Response still 0.
                    try
                    {
                        //获取返回参数
                        trace = rinfo.trace.Trim();
                        if (channelCode == "00")
                        {
                            refNo = rinfo.refNo.Trim();
                        }
                        dates = rinfo.date.Trim();
                        times = rinfo.time.Trim();
                    }
                    catch (Exception eeerr)
                    {
                        GLog.WriteLog("银联接口异常，" + eeerr.Message);
                        output.MessageText = "银联接口异常，" + eeerr.Message;
                        return output;
                    }

                    // This slash-joined string is the Memo that a later "D" or "R" call splits
                    // back into trace, refNo, date, time and channel. For QR payments refNo stays
                    // empty, giving two adjacent slashes.
                    String oldtrace = trace + "/" + refNo + "/" + dates + "/" + times+"/"+channelCode;

                    output.Response = 1;
                    output.CardNo = ls_cardid;
                    output.Amount = input.Amount;
                    // ReferenceNo carries the trace, not the reply's refNo, which is saved only in
                    // Memo.
                    output.ReferenceNo = trace;
                    output.PrintFile = ls_print_file;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = oldtrace;
                    output.MessageText = "";
                }
                else
                {
                    // Query, settle, print and sign-in succeed with zero amount and empty card,
                    // reference and Memo, and return only the print file path.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_print_file;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }

            }
            else
            {
                output.MessageText = "交易失败，响应码：" + resultcode + reason;
                return output;
            }
            return output;
        }
        /// <summary>
        /// Returns count spaces, used to give the native output buffer its starting capacity.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Returns the last num characters, so "abcdef" with 3 gives "def". A string of num
        /// characters or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }
    }
}
