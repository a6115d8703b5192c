/*
 * Sends card transactions to a native terminal library as one fixed-width text request and turns
 * its text reply into a BankParm. Request maps the caller's transaction type to a one-letter code
 * and hands it to CallMeth. CallMeth pads every field to its width, picks the terminal's two-digit
 * transaction code, joins the fields in struct order and calls BankTrans. The reply starts with a
 * two-character response code; only "00" sets Response to 1. For pay, cancel and return, a "00"
 * reply also copies card number, amount and reference out of fixed positions, and Space supplies
 * the blank padding used throughout.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 联迪MISPOS(Ver1.0.4)
    /// </summary>
   public class Bank080 : BankBase
    {
        /// <summary>
        /// 结构体
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// POS号
            /// </summary>
            public string posid;

            /// <summary>
            /// 操作员号
            /// </summary>
            public string operid;

            /// <summary>
            /// 交易类型
            /// </summary>
            public string trans;

            /// <summary>
            /// 交易金额按分计算,不足12位左补0
            /// </summary>
            public string amount;
            /// <summary>
            /// 原日期退货时使用
            /// </summary>
            public string old_date;
            /// <summary>
            /// 原交易参考退货时使用
            /// </summary>
            public string old_reference;
            /// <summary>
            /// 原交易流水退货时使用
            /// </summary>
            public string old_trace;
            /// <summary>
            /// 交易业务号
            /// </summary>
            public string bussinessno;
            /// <summary>
            /// 银行交易码
            /// </summary>
            public string szcodeinfo;
            /// <summary>
            /// 交易方式
            /// </summary>
            public string payno;
            /// <summary>
            /// 校验位
            /// </summary>
            public string lrc;
                        
        }

        //调用的动态链接库
      [DllImport("c:\\a\\MisPos.dll", EntryPoint="BankTrans")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);

        
        /// <summary>
        /// c# 的构造函数
        /// </summary>
        public Bank080()
        {
            BankCode = "080";
            BankName = "联迪MISPOS(Ver1.0.4)";
        }
        /// <summary>
        /// 请求服务
        /// </summary>
        /// <param name="input">请求参数</param>
        /// <returns>返回参数</returns>
        public override BankParm Request(BankParm input)
        {
            // Each supported type becomes a single letter that CallMeth switches on, and both
            // print types share "P". Any other type returns a BankParm carrying only a message, so
            // its Response keeps its default value.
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
            // Response starts at 0 and is set to 1 only after a "00" reply, so every early return
            // below reports failure.
            BankParm output = new BankParm();
            MIS_POS_STR req_mispos = new MIS_POS_STR();
            string mspos = string.Empty;
            output.Response = 0;              
            
            string str_Amt = string.Empty;

            // IDs are left-aligned in 20-character fields. An ID longer than 20 characters makes
            // the pad count negative and Space throws ArgumentOutOfRangeException, while a null
            // PosID or OperID throws on Trim.
            String ls_posid = input.PosID.Trim() + Space(20-input.PosID.Trim().Length);
            String ls_operId = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string tmp = "";
            System.Random rd = new Random();
            // Fills the 3-character lrc field with three random digits; Next(9) yields 0 to 8 for
            // each one, giving values such as "507".
            while (tmp.Length <3)
            {
                tmp += rd.Next(9).ToString();//生成随机数
            }


            req_mispos.lrc = tmp.ToString();

            req_mispos.posid = ls_posid;
            req_mispos.operid = ls_operId;

            // Fixed receipt path, deleted before the native call and handed back in PrintFile
            // after a successful reply.
            String print_file = "c:\\a\\P_TackSingle.txt";
            String ls_opdate = System.DateTime.Now.Year.ToString() +
                System.DateTime.Now.Month.ToString().PadLeft(2,'0') + 
                System.DateTime.Now.Day.ToString().PadLeft(2, '0');

            ls_opdate += System.DateTime.Now.Hour.ToString().PadLeft(2, '0') +
                System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + 
                System.DateTime.Now.Second.ToString().PadLeft(2, '0');
            "".PadRight(12, '0');
            
            string STRINFO = Util.Space(1024);
            // Pre-filled with 1024 spaces so the buffer passed to BankTrans has room for the reply
            // the library writes into it.
            StringBuilder mPath = new StringBuilder(Space(1024));

            // Every optional field starts as blanks of its own width so that unused fields still
            // hold later fields at their offsets. With every field at its default width,
            // 20+20+2+12+8+12+6+30+351+2+3 gives a 466-character request.
            req_mispos.amount = Space(12).ToString();

            req_mispos.old_date = Space(8).ToString();
            req_mispos.old_reference = Space(12).ToString();
            req_mispos.old_trace = Space(6).ToString();

            req_mispos.szcodeinfo = Space(351).ToString();
            req_mispos.bussinessno = Space(30).ToString();
            req_mispos.payno = Space(2).ToString();              

            switch (ls_transType) { 
                case "C":
                    output.TransType = TransType.Pay;
                    // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234
                    // and then "000000001234". Convert.ToInt32 throws OverflowException once the
                    // cent value passes the int range.
                    int iamt = Convert.ToInt32(input.Amount * 100);
                    str_Amt = iamt.ToString().PadLeft(12, '0');
                    req_mispos.amount = str_Amt;
                    req_mispos.trans = "00";
                    break;
                case "D"://消费撤销
                case "R"://退货
                    output.TransType=TransType.Cancel;
                    string op_date = "";
                    DateTime curDate, oldDate;
                    int date_diff;

                     // Whether D or R becomes a void or a return is decided here by calendar days,
                     // not by the letter the caller chose.
                     curDate = System.DateTime.Now.Date;
                    oldDate = input.OperDate.Date;
                     op_date = oldDate.Year.ToString() + oldDate.Month.ToString().PadLeft(2, '0') +
                         oldDate.Day.ToString().PadLeft(2, '0');

                    // Counts whole days between today's date and the original date. A sale made
                    // today gives 0 and is voided with code "01"; a sale from yesterday gives 1
                    // and becomes a return with code "02". A future OperDate gives a negative
                    // value and also takes the return branch.
                    date_diff = (curDate - oldDate).Days;

                    int imac = Convert.ToInt32(input.Amount * 100);
                    str_Amt = imac.ToString().PadLeft(12, '0');

                    //银联卡号@/票号@/终端号

                   string [] s = input.Memo.Split('/');


                    //解析memo
                    //0 银行卡号; 1 票据号; 2 终端号;
                        if (date_diff >= 0 && date_diff< 1)//"交易撤销
                        {
                            //撤销不要參考号
                            output.TransType = TransType.Cancel;
                            int iamt1= Convert.ToInt32(input.Amount * 100);
                            str_Amt = iamt1.ToString().PadLeft(12, '0');
                            req_mispos.amount = str_Amt;
                            req_mispos.trans="01";
                            // A same-day void names the sale by its trace, taken from ReferenceNo,
                            // and leaves old_reference and old_date blank.
                            req_mispos.old_trace = input.ReferenceNo;

                            break;
                        }
                        else //退货
                        {
                            output.TransType = TransType.Return;
                            int iamt2 = Convert.ToInt32(input.Amount * 100);
                            str_Amt = iamt2.ToString().PadLeft(12, '0');

                            req_mispos.amount = str_Amt;
                            req_mispos.trans = "02";

                            // Memo slot 1 carries the original reference, and a Memo without a '/'
                            // makes s[1] throw IndexOutOfRangeException. On success this method
                            // writes Memo as "@/" + reference + "/01", which puts the reference in
                            // exactly this slot.
                            req_mispos.old_reference = s[1].ToString();
                            // op_date is the original date as yyyyMMdd, built from the year and
                            // the zero-padded month and day.
                            req_mispos.old_date = op_date;
                        }

                        break;
                case "I":


                    // Query, settle and sign-in send only the IDs, the transaction code and lrc;
                    // amount and every other field stay blank.
                    output.TransType=TransType.Query;
                    req_mispos.trans = "03";
                    break;
               
                case "0":

                    output.TransType=TransType.Settle;

                    req_mispos.trans = "06";
                    break;
                case "P":
                    output.TransType=TransType.PrintLast;
                    req_mispos.trans = "04";
                    // With a reference, the print request names that trace; with an empty
                    // ReferenceNo the trace field stays blank.
                    if (input.ReferenceNo.Length > 0)
                    {
                        req_mispos.old_trace = input.ReferenceNo;
                    }
                    break;

                case "A":
                    output.TransType=TransType.SignIn;
                    req_mispos.trans = "05";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
             

            }

            //前面必须是20位,后面的有数据长度的非空校验
            mspos = req_mispos.posid + req_mispos.operid +
                        req_mispos.trans + req_mispos.amount +
                        req_mispos.old_date +
                        req_mispos.old_reference +
                        req_mispos.old_trace +
                        req_mispos.bussinessno +
                        req_mispos.szcodeinfo +
                        req_mispos.payno + req_mispos.lrc;

            // Deleting the receipt path first means a receipt left by an earlier call is gone
            // before this one runs.
            try
            {
                STRINFO = "";
                if (File.Exists(print_file))
                {
                    File.Delete(print_file);
                }

              BankTrans(mspos, mPath);



            }
            catch (Exception ex)
            {
                // Exceptions from the native call propagate to the caller, so no BankParm is
                // returned in that case.
                throw ex;

            }
            // The raw reply is logged before any parsing, so failed or malformed replies are still
            // recorded.
            STRINFO = mPath.ToString();
            GLog.WriteLog(STRINFO.ToString());
            //deal with out
            if (STRINFO.Trim().Length < 1)
            {
                // An all-blank reply, including a buffer still holding its initial 1024 spaces, is
                // reported as a zero-length return with Response 0.
                output.MessageText = "返回的长度为0";
                return output;
            }
            else
            {
                // The first two characters are the response code. Any code other than "00" becomes
                // MessageText and is appended with a timestamp to returnbank.txt beside the
                // executable, but only when that file already exists.
                string resp = STRINFO.Substring(0, 2);
                if (resp != "00")
                {
                    if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                    {
                        File.AppendAllText(Application.StartupPath + "\\returnbank.txt", DateTime.Now.ToString() + STRINFO + "联迪MISPOS测试日志//");
                    }
                    output.MessageText = resp;
                    return output;
                }

                 if (resp == "00")
                {
                   
                     if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" )
                    {
                        // Reply layout for pay, cancel and return: the card number starts at 2 and
                        // runs 20 characters, the amount in cents at 56 for 12, and the reference
                        // at 68 for 12. A reply shorter than 80 characters throws
                        // ArgumentOutOfRangeException here.
                        string _cardno = STRINFO.Substring(2, 20).Trim();
                        string _amount = STRINFO.Substring(56, 12);
                        string _referenceno = STRINFO.Substring(68, 12);

                        // The amount comes from the reply, not the request: "000000001234" parses
                        // to 1234 and divides to 12.34.
                        decimal amount = Math.Round(Convert.ToDecimal(_amount) / 100,2);

                        // Follows the card@/ticket/terminal layout with the card slot empty, the
                        // reference in slot 1 where the return branch reads it back, and "01" in
                        // the last slot.
                        String youMemo = "@/" + _referenceno + "/01";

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
                         // Other successful types report no card, amount or reference, only the
                         // receipt path and the caller's operator details.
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

                }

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
