/*
 * Drives a card terminal through the native CARDPAY entry point. Request maps each supported
 * TransType to a three-character code, and CallMeth builds a fixed-width ANSI request for that
 * code. CallMeth then passes the request with a 1024-character output buffer and slices the reply
 * by GB2312 byte offsets into response code, message, card number and amount. Return and Cancel
 * share one code: the operator chooses between a void and a refund in a dialog, and the original
 * transaction is read from input.Memo as four slash-separated fields. On success, a four-field
 * slash-separated Memo is built again from the reply's reference, issuer code, amount and time.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank183 : BankBase
    {
        /// <summary>
        /// The request goes in as an ANSI string and the reply is written into sbOut. The caller
        /// must pre-size sbOut, because the marshaled buffer has the builder's capacity.
        /// </summary>
        [DllImport("sPosDll", EntryPoint = "CARDPAY", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int CARDPAY(
          string strIn,
          StringBuilder sbOut);

        public Bank183()
            : base()
        {
            BankCode = "183";
            BankName = "农业银行银联(创识POS-收银接口V4.7)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Unsupported types return Response 0 with a message and never reach the DLL. Return and
        /// Cancel both go to V01, where the void-or-refund choice is made interactively.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "S01");
                case TransType.PrintLast:
                    return CallMeth(input, "P01");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P02");
                case TransType.Query:
                    return CallMeth(input, "B01");
                case TransType.Settle:
                    return CallMeth(input, "ST1");
                case TransType.SignIn:
                    return CallMeth(input, "C02");
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input, "V01");
                default:
                    return new BankParm
                    {
                        Response = 0,
                        MessageText = "没有此接口"
                    };
            }
        }

        /// <summary>
        /// The result starts as a failure (Response 0). Every return before the DLL call leaves it
        /// that way and only sets MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input,string ls_transType)
        {
            StringBuilder strindata = new StringBuilder();
            BankParm result=new BankParm();
            result.Response = 0;
            switch (ls_transType)
            {
                // Layout: a 3-character code, a 12-digit zero-padded amount in cents, 18 blanks,
                // PosID padded to 10, OperID padded to 6, then 60 blanks. For example, an Amount
                // of 12.34 becomes 1234 and the field 000000001234.
                case "S01":
                    result.TransType= TransType.Pay;
                    strindata.Append("S01");
                    // Convert.ToInt32 on a decimal rounds half to even, so an amount of 0.125
                    // gives 12.5 and becomes 12 cents.
                    strindata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    // PadRight only pads and never cuts, so PosID must be at most 10 characters
                    // and OperID at most 6 to keep later fields at their offsets. A null PosID or
                    // OperID throws on Trim.
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "P01":
                    result.TransType = TransType.PrintLast;
                    // The code followed by twelve zeros fills the same 15 characters that the code
                    // and amount take for S01, so the blanks, PosID and OperID stay at the same
                    // offsets.
                    strindata.Append("P01000000000000");
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "P02":
                    result.TransType = TransType.PrintTheTrans;
                    strindata.Append("P02000000000000");
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "B01":
                    result.TransType = TransType.Query;
                    strindata.Append("B01000000000000");
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "ST1":
                    result.TransType = TransType.Settle;
                    strindata.Append("ST1000000000000");
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "C02":
                    result.TransType = TransType.SignIn;
                    strindata.Append("C02000000000000");
                    strindata.Append(string.Empty.PadLeft(18, ' '));
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    break;
                case "V01":
                    result.TransType = TransType.Cancel;
                    #region 参数解析
                    // Memo must be terminal serial / reference number / original amount / original
                    // time. Anything else stops here, before any dialog or DLL call.
                    if (string.IsNullOrEmpty(input.Memo))
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }
                    string[] refparam = input.Memo.Split('/');
                    if (refparam.Length != 4)
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }
                    string termSN = refparam[0].Trim();
                    string refNo = refparam[1].Trim();
                    decimal refAmt;
                    DateTime refTime;
                    // All four fields must be non-empty after trimming. The amount must parse as a
                    // decimal and the time as a DateTime under the current culture.
                    if (string.IsNullOrEmpty(termSN) || string.IsNullOrEmpty(refNo) || !decimal.TryParse(refparam[2].Trim(), out refAmt) || !DateTime.TryParse(refparam[3].Trim(), out refTime))
                    {
                        result.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return result;
                    }
                    #endregion
                    #region 输入退款方式 退货 or 撤消

                    // A refund larger than the original payment is rejected before the operator is
                    // asked anything, so from here on Amount is at most refAmt.
                    if (input.Amount > refAmt)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append("当前退货金额[");
                        sb.Append(input.Amount);
                        sb.Append("]大于原付款金额[");
                        sb.Append(refAmt);
                        sb.Append("]不能进行银联卡退款");

                        result.MessageText = sb.ToString();
                        return result;
                      
                    }


                    // The dialog runs modally. Its Result is read before Dispose and decides
                    // between the two request layouts below.
                    FrmDR f = new FrmDR(BankName);
                    f.ShowDialog();
                    TransType drResult = f.Result;
                    f.Dispose();
                    // A void must be for the whole original amount: with Amount already at most
                    // refAmt, only an equal amount passes. Any other dialog result takes the R01
                    // branch.
                    if (drResult == TransType.Cancel)
                    {
                        if (refAmt > input.Amount)
                        {
                            result.MessageText = "撤消银联卡付款，必须全退！";
                            return result;
                        }
                        strindata.Append("V01");
                        strindata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                        // A void carries the original terminal serial, padded to 6 characters,
                        // right after the amount.
                        strindata.Append(termSN.PadRight(6, ' '));
                    }
                    else
                    {
                        // A refund carries the original reference padded to 12 characters, then
                        // the original date as MMDD. For example, month 3 and day 5 give 0305.
                        strindata.Append("R01");
                        strindata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                        strindata.Append(refNo.PadRight(12, ' '));
                        strindata.Append(refTime.Month.ToString().PadLeft(2, '0'));
                        strindata.Append(refTime.Day.ToString().PadLeft(2, '0'));
                    }
                    // PosID, OperID and the 60-blank tail are appended after either branch, so
                    // both layouts end the same way.
                    strindata.Append(input.PosID.Trim().PadRight(10, ' '));
                    strindata.Append(input.OperID.Trim().PadRight(6, ' '));
                    strindata.Append("".PadRight(60, ' '));
                    #endregion
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            // A leftover toprint.txt is removed before the call, so a file found there afterwards
            // was not left by an earlier transaction.
            string sPrintFile = Path.Combine(Application.StartupPath, "toprint.txt");
            if (File.Exists(sPrintFile))
            {
                File.Delete(sPrintFile);
            }
            GLog.WriteLog("下发数据：" + strindata.ToString());

            // Pre-filling 1024 spaces sets the capacity that the native side can write into.
            StringBuilder strOutData = new StringBuilder(string.Empty.PadRight(1024, ' '));
            // nRet is not examined. Success is judged only from the response code at the start of
            // the reply.
            int nRet = CARDPAY(strindata.ToString(), strOutData);

            string str_re = strOutData.ToString();
            GLog.WriteLog("返回数据：" + str_re);
            if (str_re.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            // The offsets below count GB2312 bytes, not characters, because the message field may
            // hold double-byte text. The layout is: 0-1 code, 2-41 message, 42-44 status, 45-56
            // system reference, 57-75 card number, 76-87 amount in cents. A reply shorter than 88
            // bytes makes GetString throw.
            Encoding gbEncoding = Encoding.GetEncoding("GB2312");
            byte[] reBytes = gbEncoding.GetBytes(str_re);

            decimal paydcmAmt=0;
            string respcode = gbEncoding.GetString(reBytes, 0, 2);
            string respmsg = gbEncoding.GetString(reBytes, 2, 40);
            string status = gbEncoding.GetString(reBytes, 42, 3);
            string sysref = gbEncoding.GetString(reBytes, 45, 12);
            string paydcardNo = gbEncoding.GetString(reBytes, 57, 19);
            string payamt = gbEncoding.GetString(reBytes, 76, 12);
            string paydRefNo = "" ;
            string paydbankNo = "";
            // The time defaults to now and is replaced only when the optional tail carries a
            // parseable time.
            DateTime paydtime = DateTime.Now;
            if (respcode == "00")
            {
                // Bytes 88-90, when present, tag an optional pipe-separated tail. Only the tags
                // VOU and NVL are parsed; any other reply keeps the empty reference and issuer
                // code.
                string cardOrg = reBytes.Length >= 91 ? gbEncoding.GetString(reBytes, 88, 3) : string.Empty;
                if (cardOrg == "VOU" || cardOrg == "NVL")
                {
                    // The tail runs from byte 88 to the end of the reply and includes the tag
                    // itself, so the first split field begins with the tag.
                    int subTxtLen = reBytes.Length - 88;

                    //交易要素
                    string yzdata = gbEncoding.GetString(reBytes, 88, subTxtLen);
                    string[] yzary = yzdata.Split('|');
                    // Index 14 is read, so at least 15 fields are required. Field 11 supplies the
                    // reference, field 12 the time and field 14 the issuer code.
                    if (yzary.Length > 14)
                    {
                        //系统参考号
                        paydRefNo = yzary[11];
                        //交易时间
                        if (yzary[12].Length > 9)
                        {
                            // Field 12 is read as MMddHHmmss with the current year in front. For
                            // example, 0305142530 becomes current-year-03-05 14:25:30. A value
                            // that does not parse falls back to now.
                            StringBuilder ymdhms = new StringBuilder();
                            ymdhms.Append(DateTime.Now.Year);
                            ymdhms.Append("-");
                            ymdhms.Append(yzary[12].Substring(0, 2));
                            ymdhms.Append("-");
                            ymdhms.Append(yzary[12].Substring(2, 2));
                            ymdhms.Append(" ");
                            ymdhms.Append(yzary[12].Substring(4, 2));
                            ymdhms.Append(":");
                            ymdhms.Append(yzary[12].Substring(6, 2));
                            ymdhms.Append(":");
                            ymdhms.Append(yzary[12].Substring(8, 2));
                            if (!DateTime.TryParse(ymdhms.ToString(), out paydtime))
                            {
                                paydtime = DateTime.Now;
                            }
                        }
                        //交易发卡行代码
                        paydbankNo = yzary[14];
                    }

                }

                result.CardNo = paydcardNo;  //付款方卡号
                // An empty amount field counts as zero. Otherwise the cents text is divided by 100
                // and rounded to two places, so 000000001234 gives 12.34. Non-numeric text makes
                // Convert.ToDecimal throw.
                payamt = payamt.Trim();
                if (string.IsNullOrEmpty(payamt))
                {
                    payamt = "0";
                }
                paydcmAmt = Math.Round(Convert.ToDecimal(payamt) / 100, 2);
                // Amount echoes the requested amount, not the amount parsed from the reply. The
                // parsed value appears only in Memo.
                result.Amount = input.Amount; 
                result.ReferenceNo = paydRefNo;
                result.MessageText = respmsg;
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.OperDate = DateTime.Now;
                result.PosID = input.PosID;
                // TransType is reset to the caller's type, replacing the value set in the request
                // switch. For V01 this means a Return stays a Return.
                result.TransType = input.TransType;
                result.Response = 1;
                // The memo is reference / issuer code / amount in yuan / time as yyyy-MM-dd
                // HH:mm:ss, the same four-field slash layout that the V01 path splits.
                StringBuilder sbMemo = new StringBuilder();
                sbMemo.Append(paydRefNo); sbMemo.Append('/');
                sbMemo.Append(paydbankNo); sbMemo.Append('/');
                sbMemo.Append(paydcmAmt); sbMemo.Append('/');
                sbMemo.Append(paydtime.ToString("yyyy-MM-dd HH:mm:ss"));
                result.Memo = sbMemo.ToString();
                // Only the listed codes get a print path. Query, settlement and sign-in codes
                // leave PrintFile unset.
                switch (ls_transType)
                {
                    case "S01":
                    case "V01":
                    case "R01":
                    case "P01":
                    case "P02":
                        result.PrintFile = Path.Combine(Application.StartupPath, "toprint.txt");
                        break;
                }
            }
            else
            {
                // A failure keeps Response 0 and reports both the two-character code and the
                // 40-byte message.
                result.MessageText = "交易失败 代码: " + respcode + " 原因：" + respmsg;
            }
            return result;
        }
    }
}
