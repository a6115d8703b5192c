/*
 * Runs card terminal operations through the native bankall function. Request turns the caller's
 * TransType into a one-letter code. CallMeth builds a fixed-width text request from that code,
 * calls the DLL once, writes the request and reply to returnbank.txt, and parses the reply by byte
 * position into a new BankParm. Amounts travel as 12-digit strings in cents. A successful payment,
 * cancel or return hands back Memo as two reply fields joined by '/', which is the exact format a
 * later cancel or return splits to find the original sale. Whether a void or a return is sent
 * depends only on whether the original date is today.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.IO;
using misDLL;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// GMC-POS接口
    /// </summary>
    public class Bank024 : BankBase
    {
        //所有方法调用
        [DllImport("c:\\gmc\\posinf.dll")]
        static extern uint bankall(System.Text.StringBuilder ls_str_in, System.Text.StringBuilder ls_str_out);

        /// <summary>
        /// Sets BankCode and BankName, the identity values this interface carries through BankBase.
        /// </summary>
        public Bank024()
        {
            this.BankCode = "024";
            this.BankName = "TComPos-ERP(ver:20150603)";
        }

        /// <summary>
        /// POS 打印 【必实现】
        /// </summary>
        /// <param name="input"></param>
        /// <returns>输出参数必填：Response=1或-1，成功或失败；MessageText</returns>
        /// 
        public override BankParm Request(BankParm input)
        {
            //消费：000， 000000000000，00000001，00000001
            //撤消：001， 000000000000，00000001，00000001

            switch (input.TransType)
            {
                // Each supported TransType is mapped to the one-letter code that CallMeth switches
                // on. The letter picks the request layout; it does not pick the final result type.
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
                // Both print variants share code "P", and CallMeth reports either one back as
                // PrintLast.
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    // Settlement uses the code "0", which CallMeth turns into the type field
                    // "006".
                    return CallMeth(input, "0");
                default:
                    // An unsupported TransType never reaches the terminal. It returns a fresh
                    // BankParm that carries only this message.
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Holds the request fields as strings before CallMeth concatenates them into szMessage.
        /// Each SizeConst gives that field's width in the request. Because fields are joined by
        /// position, a value of the wrong length shifts every field after it.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;    //  left BCB5A3C1F4B5A5D4B1C8AB31B0CB
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;          //  left BCB5A3C1F4C8CBD4B1B1E0BAC5
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;         //交易类型8/9  left 001 BDBBD2D7C0E0D0CD
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;        //  left BDBBD2D7BDF0B6EE
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;         //  left BDBBD2D7C8D5C6DA 退货必输 yyyymmdd
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;           //  left  BDBBD2D7BFC6BAC5
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number; //  left  0	CBD1CFFA 0
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;            //  left  BDBBD2D7BCC6B2FAC6F7BCDCB4F8  三位任意随机数拼出来
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;        //  left  BAF3D0F8BEDDB2CE BDBBD2D7D1F5BCEBC2EB 继续交易终端传 银联的reference
        };
        /// <summary>
        /// Runs one terminal operation for the code chosen by Request. It builds a 110-character
        /// request laid out as terminal 8, operator 8, type 3, amount 12, date 8, reference 12, MIS
        /// number 6, check digits 3 and reference block 50, then calls bankall and reads the reply.
        /// Response becomes 1 only when the reply code is "00"; every other return leaves it at 0
        /// with MessageText set.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm rel_str = new BankParm();

            MIS_POS_STR pos_str = new MIS_POS_STR();
            string msg_in = string.Empty;
            // Zero is the failure value that each early return below keeps.
            rel_str.Response = 0;

            string ls_amount = string.Empty;

            //InfoId POS终端号
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);

            //InfoId 操作员
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            // ls_posid and ls_operid are trimmed and right-padded to exactly 8 characters, so "12"
            // becomes "12" plus six spaces. A trimmed ID longer than 8 gives Space a negative
            // count, and PadLeft then throws ArgumentOutOfRangeException.
            pos_str.pos_client_no = ls_posid;
            pos_str.oper_no = ls_operid;

            // This relative name resolves against the current directory. It is handed back as
            // PrintFile on every success.
            string szPrtFileName = "toprint.txt";

            //交易日期=当前时间。
            string ls_transDate =
                DateTime.Now.Year.ToString()
                + DateTime.Now.Month.ToString().PadLeft(2, '0')
                + DateTime.Now.Day.ToString().PadLeft(2, '0')
                + DateTime.Now.Hour.ToString().PadLeft(2, '0')
                + DateTime.Now.Minute.ToString().PadLeft(2, '0')
                + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string szTimeStamp = "";
            string szMysTemp = Util.Space(1024);
            // Starting with 1024 spaces gives the output StringBuilder its length and capacity,
            // and that capacity is the buffer bankall writes its reply into.
            StringBuilder p_psMessage = new StringBuilder(Space(1024));
            string szMessage = "";

            string ls_lrc = "";
            Random r = new Random();

            // Builds a fresh three-digit string on each call, for example "407", to fill the
            // 3-character check field.
            while (ls_lrc.Length < 3)
            {
                ls_lrc += r.Next(9).ToString();//产生一个0-8的随机数
            }

            //上送信息：POS 终端号（8）	操作员号（8）	交易类型（3）	交易金额（12）	交易日期（8）ReferenceNo（12）	MIS交易号（6）	长度验证码（3）	Reference（50）
            switch (ls_transType)
            {
                case "C":
                    rel_str.TransType = TransType.Pay;
                    // The amount is converted to cents and zero-padded to 12 digits, so 12.34
                    // becomes 1234 and then "000000001234". Convert.ToInt32 throws
                    // OverflowException when the cent value exceeds the int range.
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    pos_str.tr_amount = ls_amount;
                    pos_str.txn_type = "000";
                    pos_str.pos_client_no = ls_posid;
                    pos_str.oper_no = ls_operid;
                    // A payment sends zeros in the MIS number field; the date and reference fields
                    // go as spaces.
                    pos_str.mis_trade_number = "000000";
                    //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                    szMessage =
                        pos_str.pos_client_no +
                        pos_str.oper_no +
                        pos_str.txn_type +
                        pos_str.tr_amount +
                        Space(8) +
                        Space(12) +
                        Space(6) +
                        ls_lrc +
                        Space(50);
                    break;
                case "D":
                case "R":
                    // Both D and R start as Cancel. The day comparison below decides whether a
                    // void ("001") or a return ("002") is actually sent.
                    rel_str.TransType = TransType.Cancel;
                    string ls_oldDate = Space(8);
                    DateTime theDate = DateTime.Now.Date;
                    DateTime theOldDate = input.OperDate.Date;
                    // The first eight characters are the original yyyyMMdd date taken from
                    // input.OperDate.
                    ls_transDate =
                        input.OperDate.Date.Year.ToString()
                        + input.OperDate.Date.Month.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Day.ToString().PadLeft(2, '0');

                    // The 8-character original date is kept separately because only the return
                    // message sends it, in the date field.
                    ls_oldDate = ls_transDate;

                    ls_transDate = ls_transDate
                        + input.OperDate.Date.Hour.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Minute.ToString().PadLeft(2, '0')
                        + input.OperDate.Date.Second.ToString().PadLeft(2, '0');

                    // Both sides are midnight values, so Days counts whole calendar days between
                    // the original sale and today.
                    TimeSpan ts = theDate - theOldDate;
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // A sale made today gives 0 and is voided. One made yesterday gives 1 and
                    // becomes a return. A future OperDate gives a negative count and also becomes
                    // a return.
                    if (ts.Days >= 0 && ts.Days < 1)
                    {
                        rel_str.TransType = TransType.Cancel;
                        pos_str.txn_type = "001";

                        //InfoId 退货编号格式应该是：当初送到银行返回的已付成功后的银行流水 lsh
                        //当初交易流水/交易参考号 这个交易流水转换得有意义了
                        string[] arrData = input.Memo.Split('/');
                        // Memo must hold at least two '/'-separated parts, as produced by a
                        // successful payment further down. Part 0 fills the 6-character MIS field
                        // and must be exactly 6 characters to keep the following fields in place.
                        pos_str.mis_trade_number = arrData[0].ToString();
                        pos_str.ref_no = arrData[1].ToString();
                        // The void request leaves the date and reference fields blank and
                        // identifies the original only through the MIS number.
                        pos_str.tr_amount = ls_amount;
                        //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                        szMessage =
                            pos_str.pos_client_no +
                            pos_str.oper_no +
                            pos_str.txn_type +
                            pos_str.tr_amount +
                            Space(8) +
                            Space(12) +
                            pos_str.mis_trade_number +
                            ls_lrc +
                            Space(50);
                    }
                    else
                    {
                        // Sales from another day are sent as type "002" and reported back as
                        // Return.
                        rel_str.TransType = TransType.Return;
                        pos_str.txn_type = "002";

                        //当初交易流水/交易参考号
                        string[] arrData = input.Memo.Split('/');
                        pos_str.mis_trade_number = arrData[0].ToString();
                        pos_str.ref_no = arrData[1].ToString();
                        // The return request sends the original date and Memo part 1 as the
                        // 12-character reference, and leaves the MIS field blank.
                        pos_str.tr_amount = ls_amount;
                        //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                        szMessage =
                           pos_str.pos_client_no +
                           pos_str.oper_no +
                           pos_str.txn_type +
                           pos_str.tr_amount +
                           ls_oldDate +
                           pos_str.ref_no +
                           Space(6) +
                           ls_lrc +
                           Space(50);
                    }
                    break;
                case "I":
                    rel_str.TransType = TransType.Query;

                    // A query sends only terminal, operator and type; every optional field is
                    // blank.
                    pos_str.txn_type = "003";
                    //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                    szMessage =
                        pos_str.pos_client_no +
                        pos_str.oper_no +
                        pos_str.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(12) +
                        Space(6) +
                        ls_lrc +
                        Space(50);
                    break;
                case "0":
                    rel_str.TransType = TransType.Settle;
                    // Settlement is type "006" with all optional fields blank.
                    pos_str.txn_type = "006";
                    //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                    szMessage =
                        pos_str.pos_client_no +
                        pos_str.oper_no +
                        pos_str.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(12) +
                        Space(6) +
                        ls_lrc +
                        Space(50);
                    break;
                case "P":
                    rel_str.TransType = TransType.PrintLast;

                    pos_str.txn_type = "004";

                    // When the caller supplies ReferenceNo, it goes into the 6-character MIS field
                    // to choose the transaction to print. Without one, that field is blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        pos_str.mis_trade_number = input.ReferenceNo;

                        //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                        szMessage =
                            pos_str.pos_client_no +
                            pos_str.oper_no +
                            pos_str.txn_type +
                            Space(12) +
                            Space(8) +
                            Space(12) +
                            pos_str.mis_trade_number +
                            ls_lrc +
                            Space(50);
                    }
                    else
                    {
                        //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                        szMessage =
                            pos_str.pos_client_no +
                            pos_str.oper_no +
                            pos_str.txn_type +
                            Space(12) +
                            Space(8) +
                            Space(12) +
                            Space(6) +
                            ls_lrc +
                            Space(50);
                    }
                    break;
                case "A":
                    rel_str.TransType = TransType.SignIn;
                    pos_str.txn_type = "005";//签到
                    //  交易金额（12）	交易日期（8）  参考号（12）  MIS交易号（6）
                    szMessage =
                        pos_str.pos_client_no +
                        pos_str.oper_no +
                        pos_str.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(12) +
                        Space(6) +
                        ls_lrc +
                        Space(50);
                    break;
                default:
                    // This branch is reached only when CallMeth is called directly with a code
                    // Request never passes.
                    rel_str.MessageText = "没有此交易类型";
                    return rel_str;

            }

            try
            {
                szTimeStamp = "";

                // Removing the old print file keeps a file from an earlier call from remaining
                // under the name returned in PrintFile.
                if (File.Exists(szPrtFileName))
                {
                    File.Delete(szPrtFileName);
                }

                StringBuilder sb = new StringBuilder(szMessage);
                // The numeric return value of bankall is not checked; success is judged only from
                // the reply text.
                bankall(sb, p_psMessage);

                szMysTemp = p_psMessage.ToString();

                // Each call replaces returnbank.txt with the request, the separator text and the
                // reply.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", szMessage + "请求  /  " + szMysTemp + "TComPos-ERP测试日志");
                }
                else
                {

                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", szMessage + "请求  /  " + szMysTemp + "TComPos-ERP测试日志");
                }
            }
            catch (Exception ex)
            {
                // The message box blocks until it is dismissed. The caller then gets Response 0
                // with the same text.
                string sMessage = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(sMessage);
                rel_str.MessageText = sMessage;
                return rel_str;

            }

            // An empty reply is reported as a failure before any field is sliced.
            if (szMysTemp.Length < 1)
            {
                rel_str.MessageText = "返回的长度为0";
                return rel_str;
            }

            // The offsets below count GB2312 bytes, not characters. Re-encoding the reply makes
            // any double-byte character count as two positions, matching the terminal's byte
            // layout.
            byte[] bytReceive = Encoding.GetEncoding("GB2312").GetBytes(szMysTemp);

            // The first two bytes are the response code, and only "00" is treated as success.
            string ls_response = Encoding.GetEncoding("GB2312").GetString(bytReceive, 0, 2);
            if (ls_response == "00")
            {
                // Only payment, cancel and return replies carry card details; other successful
                // operations get the blank result further down.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_CardNo;
                    string ls_refNo;
                    string ls_memo;

                    decimal dec_amt = 0;
                    try
                    {
                        // Bytes 6–25 hold the card number. A blank card number is replaced by
                        // twenty 9s so CardNo is never empty on success.
                        ls_CardNo = Encoding.GetEncoding("GB2312").GetString(bytReceive, 6, 20).Trim();
                        if (ls_CardNo.Trim().Length == 0)
                        {
                            ls_CardNo = "99999999999999999999";
                        }
                        ls_transDate = Encoding.GetEncoding("GB2312").GetString(bytReceive, 32, 12);
                        // Bytes 26–31 become the 6-character reference that leads the returned
                        // Memo.
                        ls_refNo = Encoding.GetEncoding("GB2312").GetString(bytReceive, 26, 6);

                        // Bytes 123–134 must exist, so the reply must be at least 135 bytes. A
                        // shorter reply makes GetString throw ArgumentException, which is caught
                        // below and reported.
                        ls_memo = Encoding.GetEncoding("GB2312").GetString(bytReceive, 123, 12);
                        // The amount comes from the request string, not the reply, so
                        // "000000001234" is reported as 12.34.
                        dec_amt = Math.Round(Convert.ToDecimal(ls_amount) / 100, 2);

                    }
                    catch (Exception ex)
                    {
                        rel_str.MessageText = "转换截取失败：" + ex.Message;

                        return rel_str;

                    }

                    //当初交易流水/交易参考号
                    string ls_memo_change = ls_refNo + "/" + ls_memo;
                    // Memo becomes the two reply fields joined by '/', for example
                    // "aaaaaa/bbbbbbbbbbbb". A later D or R splits exactly this: part 0 goes to
                    // the 6-character MIS field and part 1 to the 12-character reference field.
                    rel_str.Response = 1;
                    rel_str.CardNo = ls_CardNo;
                    rel_str.Amount = dec_amt;
                    rel_str.ReferenceNo = ls_refNo;
                    rel_str.PrintFile = szPrtFileName;
                    rel_str.OperID = input.OperID;
                    rel_str.OperName = input.OperName;
                    rel_str.Memo = ls_memo_change;
                    rel_str.MessageText = "";

                    // Stamping OperDate with the current time means a later D or R carrying it on
                    // the same day is voided, and from the next day on is sent as a return.
                    rel_str.OperDate = DateTime.Now;

                }
                else
                {
                    // Query, settle, print and sign-in succeed with empty card, reference and
                    // memo, and an amount of 0.
                    rel_str.Response = 1;
                    rel_str.CardNo = "";
                    rel_str.Amount = 0;
                    rel_str.ReferenceNo = "";
                    rel_str.PrintFile = szPrtFileName;
                    rel_str.OperID = input.OperID;
                    rel_str.OperName = input.OperName;
                    rel_str.Memo = "";
                    rel_str.MessageText = "";
                }

            }
            else
            {
                // Any code other than "00" is returned verbatim in the message, and Response stays
                // 0.
                rel_str.MessageText = "交易失败，响应码：" + ls_response;
            }

            return rel_str;
        }

        /// <summary>
        /// Returns a string of count spaces, used to pad fields to their fixed widths. A negative
        /// count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string strSpace = string.Empty.PadLeft(count, ' ');
            return strSpace;
        }

    }
}
