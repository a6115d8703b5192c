/*
 * Drives a terminal through a native CreditTrans function that takes a fixed-width text record and
 * writes a fixed-width reply. Request maps pay, cancel and return to their own codes and every
 * other type to "0". CallMeth builds the record by concatenating padded fields: a 10-character
 * counter, a 10-character operator, a 1-character type, a 12-digit amount in cents, a 6-character
 * payment method and 160 spaces. The reply's first two characters decide success, and the card
 * number is read by GB2312 byte offset. A successful sale stores "银联卡支付/<12-digit amount>" as its
 * memo, and a later cancel or return compares its own amount against it.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BankPos
    /// </summary>
    public class Bank258 : BankBase
    {
        /// <summary>
        /// Loaded from a fixed absolute path; the request goes in as a string and the reply is
        /// written into the StringBuilder.
        /// </summary>
        [DllImport("c:\\bankpos\\bankpos.dll")]

        static extern uint CreditTrans(string ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Holds field values while the request is built. CallMeth concatenates the fields into a
        /// string rather than marshalling the struct, and the SizeConst widths of the first five
        /// fields match the widths used there.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;  //pos客户端编号  
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;    //操作者编号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;    //交易类型代码

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;   //交易金额

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_zffs;    //付款方式

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_no1;     //预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_no2;     //预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_no3;     //预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_no4;     //预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string old_operdate;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_no5;    //预留

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
            public string mis_paycode;    //付款方账户号

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string mis_zfpaycode;

        
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string mis_flowno;     //客户端流水号
        }

   
      
      
        public Bank258()
        {
            BankCode = "258";
            BankName = "BANKPOS(ver:1.60)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Query, SignIn, both print types and Settle are all sent as code "0", which CallMeth
        /// labels as Settle.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    {
                        return CallMeth(input, "C");
                    }
                case TransType.Cancel:
                    {
                        return CallMeth(input, "D");
                    }
                case TransType.Return:
                    {
                        return CallMeth(input, "R");
                    }
                case TransType.Query:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.SignIn:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.PrintLast:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.PrintTheTrans:
                    {
                        return CallMeth(input, "0");
                    }
                case TransType.Settle:
                    {
                        return CallMeth(input, "0");
                    }
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            MIS_POS_STR mis = new MIS_POS_STR();
            string misj = string.Empty;
            ret.Response = 0;

            string amt = string.Empty;
            // Pads to exactly 10 characters, e.g. P01 plus seven spaces; an ID longer than 10
            // characters after trimming makes Space throw.
            string counterNo = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);//终端号
            string cashierID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            mis.pos_client_no = counterNo;
            mis.oper_no = cashierID;
            // Fixed receipt path, returned as PrintFile on success and deleted before each call.
            string ls_print = @"c:\bankpos\toprint.txt";
            mis.mis_flowno = Space(40);
            string ls_json = "";
            // Reply buffer pre-filled with 1024 spaces for the native side to write into.
            StringBuilder ret_Info = new StringBuilder(Space(1024));
            string d_out = Space(1024);
            // Payment method field: 001 plus three spaces, six characters, the same for every
            // transaction type.
            mis.mis_zffs = "001" + Space(3);

            switch (ls_transType)
            {
                case "C":
                    {
                        ret.TransType = TransType.Pay;
                        // Cents rounded to an integer by Convert.ToInt32, e.g. 25.00 becomes
                        // 000000002500.
                        int iamt = Convert.ToInt32(input.Amount * (decimal)(100));
                        amt = iamt.ToString().PadLeft(12, '0');

                        mis.txn_type = "C";
                        mis.tr_amount = amt;
                        // The request is 10 + 10 + 1 + 12 + 6 + 160 = 199 characters.
                        ls_json = mis.pos_client_no + mis.oper_no + mis.txn_type + mis.tr_amount + mis.mis_zffs + Space(160);

                        break;
                    }
                case "D":
                case "R":
                    {
                        ret.TransType = TransType.Cancel;
                        DateTime nowdate = DateTime.Now.Date;
                        DateTime olddatetime = input.OperDate.Date;
                        int iamt = Convert.ToInt32(input.Amount * (decimal)(100));
                        amt = iamt.ToString().PadLeft(12, '0');
                        int dtdis = (nowdate - olddatetime).Days;

                        // mainargs[1] holds the 12-digit amount written into a successful sale's
                        // memo, so a full-amount request matches it as a string, e.g. memo amount
                        // 000000001250 and input 12.50.
                        string[] mainargs = input.Memo.Split('/');
                        // Same-day transactions whose memo amount matches are sent as "D", all
                        // others as "R"; a memo without a '/' throws here.
                        if ((dtdis >= 0) && (dtdis < 1) && (mainargs[1] == amt))
                        {
                            ret.TransType = TransType.Cancel;
                            mis.txn_type = "D";
                            mis.tr_amount = amt;
                            ls_json = mis.pos_client_no + mis.oper_no + mis.txn_type + mis.tr_amount + mis.mis_zffs + Space(160);
                        }
                        else
                        {
                            ret.TransType = TransType.Return;
                            mis.txn_type = "R";
                            mis.tr_amount = amt;
                            ls_json = mis.pos_client_no + mis.oper_no + mis.txn_type + mis.tr_amount + mis.mis_zffs + Space(160);
                        }
                        break;
                    }
                case "0":
                    {
                        ret.TransType = TransType.Settle;
                        mis.txn_type = "0";
                        // Non-money transactions send twelve zeros as the amount.
                        mis.tr_amount = "000000000000";
                        ls_json = mis.pos_client_no + mis.oper_no + mis.txn_type + mis.tr_amount + mis.mis_zffs + Space(160);
                        break;
                    }
                default:
                    {
                        ret.MessageText = "没有此交易类型";
                        return ret;
                    }
            }




            try
            {
                d_out = "";
                if (File.Exists(ls_print))
                {
                    File.Delete(ls_print);
                }
                GLog.WriteLog("传入参数：" + ls_json.ToString());
                // The uint result is not examined; only the reply buffer decides the outcome.
                CreditTrans(ls_json, ret_Info);
            }
            catch (Exception ex)
            {
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                ret.MessageText = msg;
                return ret;
            }

            d_out = ret_Info.ToString();

            GLog.WriteLog("传出参数：" + d_out.ToString());
            // This check does not trim, so a buffer that still holds only the initial spaces
            // passes it and goes on to the code check.
            if (d_out.ToString().Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }


            // The first two characters are the return code; both 00 and OK count as success.
            string rtncode = d_out.Substring(0, 2);

            // Offsets below count GB2312 bytes, not characters, so double-byte text in the reply
            // does not shift the fields read by position.
            Encoding encoding = Encoding.GetEncoding("GB2312");
            byte[] outbytes;
            outbytes = encoding.GetBytes(d_out);

            if (rtncode == "00" || rtncode == "OK")
            {

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is the 19 bytes after the return code, with every space
                    // removed; an empty result becomes nineteen 9s.
                    string ls_pcard = encoding.GetString(outbytes, 2, 19).Trim().Replace(" ", "");
                    if (ls_pcard.Length == 0)
                    {
                        ls_pcard = "9999999999999999999";
                    }
                    else
                    {
                        if (ls_pcard.Length >= 20)
                        {
                            ls_pcard = ls_pcard.Substring(0, 20).Trim();
                        }
                    }
                    // The memo keeps the 12-digit amount, which the D/R branch later compares with
                    // mainargs[1].
                    string ls_memo = "银联卡支付" + "/" + amt;

                    ret.Response = 1;
                    ret.CardNo = ls_pcard;
                    ret.Amount = input.Amount;
                    // ReferenceNo is the constant 123456 for every card transaction.
                    ret.ReferenceNo = "123456";
                    ret.PrintFile = ls_print;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = ls_memo;
                    ret.MessageText = "";

                }
                else
                {
                    // Code "0" transactions report success with no card number, a zero amount and
                    // an empty memo.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = ls_print;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }
            }
            else
            {
                // Failure leaves Response 0 and reports only the two-character code.
                ret.MessageText = "交易失败，响应码：" + rtncode;
            }
            return ret;
        }


        #region[Space]
        /// <summary>
        /// Returns count spaces; the padding in CallMeth relies on it, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string ls_list = string.Empty;
            ls_list = string.Empty.PadLeft(count, ' ');
            return ls_list;
        }
        #endregion
        #region[GetLastStr]
        /// <summary>
        /// Keeps the last num characters, e.g. ("123456", 4) gives "3456"; shorter strings are
        /// returned as they are.
        /// </summary>
        protected string GetLastStr(string str, int num)  //逆序截取字符串
        {
            int markLen = 0;
            if (str.Length > num)
            {
                markLen = str.Length - num;
                str = str.Substring(markLen, num);
            }
            return str;
        }
        #endregion
    }
}
