/*
 * Bank020 sends requests to a native POS library through two fixed-layout structs whose main
 * payload is tagged text. Request maps each BankParm transaction type to a one-letter code.
 * CallMeth turns that code into a txn_type and a TvValue string of tag-prefixed values separated
 * by '|', calls DoBankTrans, and reads the response code and reply tags from the output struct.
 * For the two undo codes it chooses between cancellation and return from the age of input.OperDate
 * rather than from the requested type. Successful payments, cancellations and returns store a
 * slash-separated memo built from reply tags 011, 037 and 012, which the undo path later reads
 * back.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay;

namespace EVMETOR.UnionPay
{
    public class Bank020 : BankBase
    {
        /// <summary>
        /// Both structs are passed by reference, so the library reads str_input and fills
        /// str_output in place.
        /// </summary>
        [DllImport(@"C:\gmc\NlMisPos.dll")]
        private static extern uint DoBankTrans(ref Nl_MIS_POS_STR str_input, ref Nl_MIS_POS_RESTR str_output);

        public Bank020()
        {
            BankCode = "020";
            BankName = "新大陆MISPOS(ver:2014-4-15)";
        }

        /// <summary>
        /// Request only picks the letter code; a type with no letter gets a new BankParm carrying
        /// only a message, and the library is not called.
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
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();

            Nl_MIS_POS_STR str_input = new Nl_MIS_POS_STR();
            Nl_MIS_POS_RESTR str_output = new Nl_MIS_POS_RESTR();
            string vs_InputTvValue = String.Empty;

            result.Response = 0;
            //消费
            string amt = string.Empty;
            // Terminal and operator ids are trimmed and right-padded with spaces to 13 characters,
            // e.g. "T01" becomes "T01" followed by ten spaces; an id longer than 13 gives Space a
            // negative count, and PadLeft then throws.
            string TermID = input.PosID.Trim() + Space(13 - input.PosID.Trim().Length);
            string OpID = input.OperID.Trim() + Space(13 - input.OperID.Trim().Length);
            str_input.PersonNo = TermID;
            // The path is relative to the current working directory; the file is deleted before
            // each call and returned as PrintFile on every success, whether or not the library
            // wrote it.
            string fName_FMT = ".\\printbill\\nlprt.fmt";

            string old_date;
            // Twelve zeros by default; it is replaced by reply tags only on a successful payment,
            // cancellation or return.
            string trace_no = "".PadRight(12, '0');
            str_input.AppId = "01";
            // Memo is split for every transaction type, so it must be non-null even for payments;
            // only the undo branches read its parts.
            string[] Memo = input.Memo.Split('/');

            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    // The amount is converted to whole cents and zero-padded to twelve digits,
                    // e.g. 99.00 becomes "000000009900", then sent after tag 004.
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    vs_InputTvValue = "004" + amt + "|";
                    str_input.txn_type = "22";
                    str_input.TvValue = vs_InputTvValue;
                    str_input.PersonNo = TermID;
                    str_input.Note = "";
                    break;
                case "D":
                case "R":
                    // D and R are handled alike; this type is provisional, and the branch below
                    // picks cancel or return from the original date.
                    result.TransType = TransType.Cancel;
                    DateTime dt_Now_Date = DateTime.Now;
                    DateTime old_dt = dt_Now_Date.Date;
                    DateTime old_Date = input.OperDate.Date;
                    // This timestamp is overwritten by tag 011 of the reply before old_date is
                    // read.
                    old_date = old_Date.Year.ToString() + old_Date.Month.ToString().PadLeft(2, '0') + old_Date.Day.ToString().PadLeft(2, '0');
                    old_date = old_date + old_Date.Hour.ToString().PadLeft(2, '0') + old_Date.Minute.ToString().PadLeft(2, '0') + old_Date.Second.ToString().PadLeft(2, '0');

                    // ts is today's midnight minus the midnight of OperDate, so DayCha is 0 for a
                    // transaction made today and 1 or more for an earlier day; e.g. an OperDate of
                    // yesterday gives 1 and selects the return.
                    TimeSpan ts = old_dt - old_Date;
                    int DayCha = ts.Days;

                    //原金额 原时间
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    if (DayCha >= 0 && DayCha < 1)
                    {
                        result.TransType = TransType.Cancel;
                        //撤销交易单据
                        str_input.txn_type = "23";
                        //原电票号
                        vs_InputTvValue = "801" + Memo[0] + "|711非税凭条打印自定义区域";
                        // Memo[0] is the first memo part written by an earlier successful call,
                        // which holds tag 011 of that reply.
                        str_input.TvValue = vs_InputTvValue;
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        //退货 单据
                        str_input.txn_type = "25";
                        //退货交易引用交易号（原签购单流水号，以签购单上的参考字段为准）
                        vs_InputTvValue = "004" + amt + "|803" + Memo[2] + "|802" + Memo[1] + "|711非税凭条打印自定义区域";
                        // Return sends the amount under 004, Memo[2] (tag 012 of the earlier
                        // reply) under 803 and Memo[1] (tag 037) under 802, so the memo needs at
                        // least three parts here.
                        str_input.TvValue = vs_InputTvValue;
                    }

                    break;
                case "I":
                    result.TransType = TransType.Query;
                    str_input.txn_type = "03";
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    //结算
                    str_input.txn_type = "02";
                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    str_input.txn_type = "B0";
                    // If ReferenceNo is given, that transaction is reprinted, using its first 6
                    // characters. ReferenceNo must therefore be non-null, and a shorter one is
                    // refused.
                    if (input.ReferenceNo.Length > 0)
                    {
                        if (input.ReferenceNo.Length < 6)
                        {
                            result.MessageText = "参考号无效";
                            return result;
                        }
                        str_input.txn_type = "B1";
                        str_input.TvValue = "801" + input.ReferenceNo.Substring(0, 6) + "|";
                    }
                    break;
                case "A":
                    result.TransType = TransType.SignIn;
                    //签到
                    str_input.txn_type = "00";
                    // Sign-in sends the padded operator id under tag 904 and clears PersonNo, so
                    // the terminal id set earlier is not sent.
                    str_input.TvValue = "904" + OpID + "|";
                    str_input.PersonNo = "";
                    str_input.Note = "";
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            //向POS机发出交易命令 
            try
            {
                if (File.Exists(fName_FMT))
                {
                    File.Delete(fName_FMT);
                }

                DoBankTrans(ref str_input, ref str_output);
            }
            catch (Exception er)
            {
                // A failure to load or call the library is shown in a message box and also
                // returned as MessageText, with Response still 0.
                string msg0 = "连接银联pos失败:" + er.Message;
                MessageBox.Show(msg0);
                result.MessageText = msg0;
                return result;
            }

            //处理返回值
            string ls_resp_code = str_output.RespCode1.ToString().TrimEnd(new char[] { '\0' });
            // RespCode1 comes from a three-character marshalled buffer; trailing NULs are trimmed
            // before comparing with "00".
            if (ls_resp_code == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_OutputTvValue, ls_tag012, ls_tag002, ls_tag037;
                    ls_OutputTvValue = str_output.TvValue1.ToString();

                    // Tags are found by their "|nnn" markers and read with fixed lengths: 011
                    // gives 6, 012 gives 6, 002 gives 16, and 037 gives 12. A missing tag leaves
                    // its field empty; text that is too short throws.
                    int i011 = ls_OutputTvValue.IndexOf("|011");
                    old_date = i011 < 0 ? "" : ls_OutputTvValue.Substring(i011 + 4, 6);
                    int i012 = ls_OutputTvValue.IndexOf("|012");
                    ls_tag012 = i012 < 0 ? "" : ls_OutputTvValue.Substring(i012 + 4, 6);
                    int i002 = ls_OutputTvValue.IndexOf("|002");
                    ls_tag002 = i002 < 0 ? "" : ls_OutputTvValue.Substring(i002 + 4, 16);
                    int i037 = ls_OutputTvValue.IndexOf("|037");
                    ls_tag037 = i037 < 0 ? "" : ls_OutputTvValue.Substring(i037 + 4, 12);

                    // An empty card number tag is replaced by twenty 9s, so CardNo is never blank
                    // after a successful payment or undo.
                    if (ls_tag002.Trim().Length == 0)
                        ls_tag002 = "99999999999999999999";

                    // The memo is tag011/tag037/tag012, e.g. "123456/000000008380/654321"; the
                    // undo branches later read parts 0, 1 and 2 of it.
                    trace_no = old_date + "/" + ls_tag037 + "/" + ls_tag012;
                    result.Response = 1;
                    result.CardNo = ls_tag002;
                    // The amount is echoed from the input, not read from the reply.
                    result.Amount = input.Amount;
                    result.ReferenceNo = ls_tag037;
                    result.PrintFile = fName_FMT;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = trace_no;
                    result.MessageText = "";
                }
                else
                {
                    // Other successful types return no card data and a zero amount, but still
                    // point PrintFile at the format file.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = fName_FMT;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }
            }
            else
            {
                // Response stays 0, and the message carries the trimmed response code.
                result.MessageText = "交易失败，响应码：" + ls_resp_code;
            }

            return result;
        }

        /// <summary>
        /// Returns count spaces; a negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count,' ');

            return result;
        }

        /// <summary>
        /// Each ByValTStr field is an inline character buffer whose SizeConst includes the
        /// terminating NUL, so, for example, TvValue1 holds at most 4095 characters of reply tags.
        /// </summary>
        public struct Nl_MIS_POS_RESTR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string AppId1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string TransType1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string RespCode1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 65)]
            public string RespMsg1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4096)]
            public string TvValue1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string PrintFile1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Note1;
        };

        /// <summary>
        /// A TvValue longer than 1023 characters is cut off by marshalling; SerialNo is not
        /// assigned anywhere in this class.
        /// </summary>
        public struct Nl_MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string AppId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string PersonNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string SerialNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
            public string TvValue;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 61)]
            public string Note;
        };
    }
}
