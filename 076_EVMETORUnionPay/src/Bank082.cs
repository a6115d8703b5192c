/*
 * Drives a native cashier library by building one fixed-width request string per transaction and
 * reading fields from fixed offsets of its reply. Request turns the transaction type into a
 * one-letter code. CallMeth builds the string for that code with POS and operator fields left
 * blank, deletes the old receipt file, calls LKLBankCashier and writes the raw reply to the log
 * and to returnbank.txt. A "00" code sets Response to 1. Pay, cancel and return also return the
 * card number, references and a memo that a later cancel or return splits apart again.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联拉卡拉POS
    /// </summary>
    public class Bank082 : BankBase
    {
        /// <summary>
        /// 结构体
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// POS终端号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;

            /// <summary>
            /// 操作员号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;

            /// <summary>
            /// 交易代码
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;

            /// <summary>
            /// 交易金额
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;

            /// <summary>
            /// 日期
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;

            /// <summary>
            /// 参考号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;

            /// <summary>
            /// 小票的流水号
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_trade_number;

            /// <summary>
            /// 备用44位
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 44)]
            public string reference;

        }


        //调用的动态链接库
        [DllImport("LakalaCashierPos.dll", EntryPoint = "LKLBankCashier")]
        static extern uint LKLBankCashier(StringBuilder MIS_POS_STR, StringBuilder ls_str_out);


        /// <summary>
        /// c# 的构造函数
        /// </summary>
        public Bank082()
        {
            BankCode = "082";
            BankName = "拉卡拉MISPOS(20170407)";
        }
        /// <summary>
        /// 请求服务
        /// </summary>
        /// <param name="input">请求参数</param>
        /// <returns>返回参数</returns>
        public override BankParm Request(BankParm input)
        {
            // Maps each supported type to the letter CallMeth switches on, and both print types
            // share "P". Any other type returns a BankParm with only a message.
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
        /// <summary>
        /// 调用银行接口
        /// </summary>
        /// <param name="input">输入参数</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns>输出参数</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 unless the reply code is "00", so every early return reports
            // failure.
            BankParm output = new BankParm();
            MIS_POS_STR req_mispos = new MIS_POS_STR();
            string mspos = string.Empty;
            output.Response = 0;

            string str_Amt = string.Empty;

            // POS and operator numbers go out as 8 blanks each; the caller's PosID and OperID are
            // never placed in the request.
            String ls_posid = Space(8);
            String ls_operId = Space(8);
            // A FlowNo longer than 44 characters makes the pad count negative and throws before
            // any branch runs; a null FlowNo throws on Trim.
            String input_flowID  = input.FlowNo.Trim() + Space(44 - input.FlowNo.Trim().Length);

            req_mispos.pos_client_no = ls_posid;
            req_mispos.oper_no = ls_operId;

            // Relative path, so it resolves against the current working directory. It is deleted
            // before the call and returned in PrintFile on success.
            String print_file = ("toprint.txt");
            String ls_opdate = System.DateTime.Now.Year.ToString() + 
                 System.DateTime.Now.Month.ToString().PadLeft(2, '0') +
                System.DateTime.Now.Day.ToString().PadLeft(2, '0');

            ls_opdate += System.DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                System.DateTime.Now.Minute.ToString().PadLeft(2, '0') +
                System.DateTime.Now.Second.ToString().PadLeft(2, '0');
            "".PadRight(12, '0');
            string ls_refrence = "";

            // The reply buffer starts as 2048 spaces so the native call has room to write into it.
            // If the library writes nothing, the code read at offset 0 is two spaces, which fails
            // the "00" test.
            string STRINFO = Util.Space(2048);
            StringBuilder mPath = new StringBuilder();
            mPath.Append(STRINFO);

            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Cents, zero-padded to 12 digits: 12.34 becomes "000000001234". This value is
                    // also what a successful reply reports back as the amount.
                    int iamt = Convert.ToInt32(input.Amount * 100);
                    str_Amt = iamt.ToString().PadLeft(12, '0');
                    req_mispos.tr_amount = str_Amt;

                    //增加发送的参数

                    req_mispos.pos_client_no = ls_posid;
                    req_mispos.oper_no = ls_operId;
                    req_mispos.mis_trade_number = "000000";
                    req_mispos.txn_type = "00";

                    // Pay request layout: 8 POS, 8 operator, 2 code, 12 amount, then 32 and 44
                    // blanks, 106 characters in all.
                    input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + str_Amt + Space(32) + Space(44);

                    break;
               
                case "D"://消费撤销
                case "R"://退货
                    output.TransType = TransType.Cancel;

                    //银行返回的原卡号
                    string cardnoold = string.Empty;

                    DateTime curDate, oldDate;
                    string op_date1;
                    int date_diff;

                    curDate = System.DateTime.Now.Date;
                    oldDate = input.OperDate.Date;

                    // The original date as yyyyMMdd, placed in the return request.
                    op_date1 = oldDate.ToString("yyyyMMdd");

                    ls_opdate = oldDate.Year.ToString() +
                         oldDate.Month.ToString().PadLeft(2, '0') +
                         oldDate.Day.ToString().PadLeft(2, '0');

                    ls_opdate += oldDate.Hour.ToString().PadLeft(2, '0') +
                        oldDate.Minute.ToString().PadLeft(2, '0') +
                        oldDate.Second.ToString().PadLeft(2, '0');

                    // Whole days from the original date to today. A value of 0 makes a void with
                    // code "01"; yesterday, anything older, or a future date makes a return with
                    // code "02".
                    date_diff = (curDate - oldDate).Days;

                    int imac = Convert.ToInt32(input.Amount * 100);
                    str_Amt = imac.ToString().PadLeft(12, '0');

                    //银联卡号@/票号@/终端号

                    string[] s = input.Memo.Split('/');


                    //解析memo
                    //0 银行卡号; 1 票据号; 2 终端号;
                    if (s.Length > 2)
                    {
                        // The Memo must have at least three '/'-separated parts, and parts 0 and 2
                        // are taken. For a memo this class produced on a pay, part 0 is the
                        // 6-character reference and part 2 is the 12-character reference.
                        cardnoold = s[0].ToString();
                        ls_refrence = s[2].ToString();

                    }
                    else
                    {
                        // With fewer than three parts the call stops here with a message, and the
                        // library is never called.
                        output.MessageText = "退货失败,请确认单号!";
                        return output;
                    }
                    
                        if (date_diff >= 0 && date_diff < 1)//"交易撤销
                        {//撤销具体参数因为消费成功后记录下来的，此时输入参数需要更改
                            //撤销不要參考号
                            output.TransType = TransType.Cancel;

                            req_mispos.tr_amount = str_Amt;

                            req_mispos.pos_client_no = ls_posid;
                            req_mispos.oper_no = ls_operId;
                            req_mispos.txn_type = "01";
                            // The void appends the memo's first part after the 32 blanks and
                            // before the final 44. The request therefore grows by that part's
                            // length, for example 112 characters for a 6-character reference.
                            input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + str_Amt + Space(32) + cardnoold + Space(44);

                            break;


                        }
                        else //退货
                        {
                            output.TransType = TransType.Return;

                            req_mispos.tr_amount = str_Amt;

                            req_mispos.pos_client_no = ls_posid;
                            req_mispos.oper_no = ls_operId;
                            req_mispos.txn_type = "02";
                            // For a return, the 32-character block is filled by the 8-character
                            // date, the memo's third part and 12 blanks. This keeps the block at
                            // 32 characters when that part is 12 characters long.
                            input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + str_Amt + op_date1 + ls_refrence + Space(12) + Space(44);

                        }

                        break;
                case "I":


                    output.TransType = TransType.Query;
                    req_mispos.pos_client_no = ls_posid; //POSID
                    req_mispos.oper_no = ls_operId;
                    req_mispos.txn_type = "03";
                    // Query, settle and sign-in send twelve zeros as the amount and differ only in
                    // the code, which is "03", "44" or "05" respectively.
                    input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + "000000000000" + Space(32) + Space(44);

                    break;

                case "0":

                    output.TransType = TransType.Settle;

                    req_mispos.pos_client_no = ls_posid; //POSID
                    req_mispos.oper_no = ls_operId;
                    req_mispos.txn_type  = "44";
                    input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + "000000000000" + Space(32) + Space(44);

                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    // With a reference, the reference follows 20 blanks so that it closes the
                    // 32-character block; without one, twelve zeros take its place.
                    if (input.ReferenceNo.Length > 0)
                    {
                        req_mispos.ref_no = input.ReferenceNo;

                        req_mispos.pos_client_no  = ls_posid; //POSID
                        req_mispos.oper_no = ls_operId;
                        req_mispos.txn_type  = "04";
                        input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + "000000000000" + Space(20) + req_mispos.ref_no + Space(44);
                    }
                        else
                    {
                        req_mispos.pos_client_no = ls_posid; //POSID
                        req_mispos.oper_no = ls_operId;
                        req_mispos.txn_type = "04";
                        input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + str_Amt + Space(20) + "000000000000" + Space(44);
                    }

        
                    break;

                case "A":
                    output.TransType = TransType.SignIn;

                    req_mispos.pos_client_no = ls_posid; //POSID
                    req_mispos.oper_no = ls_operId;
                    req_mispos.txn_type  = "05";
                    input_flowID = req_mispos.pos_client_no + req_mispos.oper_no + req_mispos.txn_type + "000000000000" + Space(32) + Space(44);

                break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;


            }


            try
            {
                STRINFO = "";
                if (File.Exists(print_file))
                {
                    File.Delete(print_file);
                }
                // The final request string is wrapped in a StringBuilder because the native entry
                // point takes both arguments as buffers.
                StringBuilder sin = new StringBuilder(input_flowID);
                LKLBankCashier(sin,mPath);


            }
            catch (Exception ex)
            {
                throw ex;

            }
            STRINFO = mPath.ToString();
            // The response code is read before logging, so a reply shorter than two characters
            // throws here and is never logged.
            string resp = STRINFO.Substring(0, 2);

            GLog.WriteLog(STRINFO.ToString());

            // returnbank.txt beside the executable ends up holding only this reply, because an
            // existing copy is deleted first and both branches write the same text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", STRINFO + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", STRINFO + "MISPOS测试日志"); 
            }

                if (resp == "00")
                {

                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Reply offsets: the card number starts at 6 and runs 20 characters, the
                        // reference at 26 for 6, the batch at 107 for 6 and the second reference
                        // at 123 for 12. A reply shorter than 135 characters throws
                        // ArgumentOutOfRangeException.
                        string _cardno = STRINFO.Substring(6, 20).Trim();

                        if (_cardno.Length <= 0)
                        {
                            // A blank card number becomes twenty nines, so CardNo is never empty
                            // after a successful pay, cancel or return.
                            _cardno = "99999999999999999999";
                        }
                        string _referenceno = STRINFO.Substring(26, 6).Trim();
                        string _batchno = STRINFO.Substring(107, 6).Trim();
                        string _referenceno1 = STRINFO.Substring(123, 12).Trim();
                        // The amount comes from the request, not from the reply: "000000001234"
                        // gives 1234 / 100 = 12.34.
                        decimal amount = Math.Round(Convert.ToDecimal(str_Amt) / 100, 2);

                        // A later cancel or return splits this memo on '/' and reads parts 0 and
                        // 2, the two references; the batch in part 1 is not read back.
                        String youMemo = _referenceno + "/" + _batchno + "/" + _referenceno1;

                        output.Response = 1;
                        output.CardNo = _cardno;
                        output.Amount = amount;
                        output.ReferenceNo = _referenceno;
                        output.PrintFile = print_file;
                        output.OperID = input.OperID;

                        output.OperName = input.OperName;
                        output.Memo = youMemo;
                        output.MessageText = "";
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = print_file;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }

                }else
                {
                    // A failed reply keeps Response 0 and puts the two-character code in
                    // MessageText.
                    output.MessageText = ("交易失败，响应码："+resp);
             }
          

            return output;
        }

        /// <summary>
        /// 生成指定长度的空格串
        /// </summary>
        protected string Space(int count)
        {

            // PadLeft on an empty string yields exactly count spaces; a negative count throws
            // ArgumentOutOfRangeException.
            String Appendspace = string.Empty.PadLeft(count, ' ');
            return Appendspace;
        }

    }
}
