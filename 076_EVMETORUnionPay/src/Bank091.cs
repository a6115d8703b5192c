/*
 * Bank091 turns a till's generic BankParm request into one call to the native bankall function in
 * posinf.dll, and turns the reply back into a BankParm. Request maps the transaction kind to a
 * one-letter code. CallMeth builds a fixed-width request string for that code, deletes any old
 * receipt file, calls bankall with a 1024-character output buffer and copies the raw reply to
 * returnbank.txt. A reply starting with "00" counts as success. For pay, cancel and return it then
 * stores the slip number, reference number and pay type in Memo, and a later cancel or return
 * reads that same Memo back.
 */
using System;
using System.Linq;
using System.Text;
using dotNetPOS;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 智能终端mispos
    /// </summary>
    public class Bank091:BankBase
    {
        /// <summary>
        /// Sets this adapter's bank code and display name, which BankBase exposes to its callers.
        /// </summary>
        public Bank091()
        {
            BankCode = "091";
            BankName = "智能终端MISPOS";
        }

        /// <summary>
        /// 智能终端
        /// </summary>
        public struct MIS_POS_STR
        {
            /// <summary>
            /// The struct is never passed to native code in this class; its fields only hold values
            /// that are copied into the request string. Each SizeConst matches the width of the
            /// same column in that string, with the 3-digit random value using the lrcno slot.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]//交易类型
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]//交易金额
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]//交易日期
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]//交易参考号
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]//MIS流水号
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]//LRCNO
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
        }

        /// <summary>
        /// The DLL is loaded from a fixed absolute path. The StringBuilder arguments are marshalled
        /// as ANSI buffers, so the native side can write into sbOut only up to its capacity.
        /// </summary>
        [DllImport("c:\\fenmetro\\posinf.dll")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P"; CallMeth tells them apart only by whether
        /// input.ReferenceNo is empty. Any other kind returns Response 0 with a message and never
        /// reaches the DLL.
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
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    BankParm result = new BankParm();
                    result.MessageText = "没有此接口";
                    return result;
            }
        }

        /// <summary>
        /// 0-"A", 1-"D", 2-"C", 3-"I", 4-"P",5-"R",  "0"     // 注册/签到, 撤销,消费,查询,打印上一笔,,脱机/实时结算
        /// </summary>
        /// <param name="input">dll方法所需的入口参数</param>
        /// <returns>dll方法返回的实体对象</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only when the reply code is "00", so every
            // early return reports failure.
            BankParm result = new BankParm();
            MIS_POS_STR aa_my = new MIS_POS_STR();
            string ls_str_inp = string.Empty;
          
         //   POS机终端号:8位定长 用户号:8位定长 
            string ls_str_pos_id = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_str_oper_id = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            result.Response = 0;
            string ls_Amount = string.Empty;  //正整数的金额
            int li_rtn;
   
            #region //处理通用数据
            // Builds the local date as yyyyMMdd and the time as HHmmss, each part zero-padded to
            // two digits.
            String ls_year = DateTime.Now.Year.ToString();
            String ls_month = DateTime.Now.Month.ToString().PadLeft(2, '0');
            String ls_day = DateTime.Now.Day.ToString().PadLeft(2, '0');
            String loc_trans_date = ls_year + ls_month + ls_day;  //当前日期

            String ls_hour = DateTime.Now.Hour.ToString().PadLeft(2, '0');
            String ls_min = DateTime.Now.Minute.ToString().PadLeft(2, '0');
            String ls_sec = DateTime.Now.Second.ToString().PadLeft(2, '0');
            String loc_trans_time = ls_hour + ls_min + ls_sec;  //当前时间
            string mis_trade_number_temp = "".PadRight(12, '0');//MIS系统流水号，新加

            string ReceiptPath = "c:\\fenmetro\\bank\\receipt.txt";
            StringBuilder sbIn;
            StringBuilder sbOut;
            String ls_str_out;
            // Fills the output buffer with 1024 spaces so its capacity tells the marshaller how
            // much room the native call may write into.
            ls_str_out = Util.Space(1024);
            sbOut = new StringBuilder();
            sbOut.Append(ls_str_out);
            string random = "";
            Random ran = new Random();
            // Builds a 3-character random tail for the request. Next(9) yields digits 0 through 8,
            // e.g. "407".
            while (random.Length < 3)
            {
                random = random + ran.Next(9).ToString();
            }
            string payType = "0000";
            string purch_type = "";
            #endregion

            switch (ls_transType)
            {
                case "C":
                    #region//消费

                    payType = "0100";
                    #region 窗口选择

                    // The modal dialog's bankNo picks the payment method. Plain names map straight
                    // to a pay type. Values starting with "JMH" or "POS" must contain a "/"
                    // followed by a sub-type, which later fills the 50-character reserved column.
                    // A value shorter than 3 characters that matches no plain name makes Substring
                    // throw.
                    dotNetPOS.FrmBankchoose091 SelectPayWindow = new FrmBankchoose091();
                    SelectPayWindow.ShowDialog();
                    string payway = SelectPayWindow.bankNo;
                    if (string.IsNullOrEmpty(payway))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }
                    if (payway == "银联消费01")
                    {
                        payType = "0100";
                    }
                    else if (payway == "钱包优惠卷02")
                    {
                        payType = "0101";
                    }
                    else if (payway == "钱包积分03")
                    {
                        payType = "0102";
                    }
                    else if (payway.Substring(0, 3) == "JMH")
                    {
                        payType = "0103";
                        purch_type = payway.Split('/')[1];
                    }
                    else if (payway.Substring(0, 3) == "POS")
                    {
                         // POS payments write their receipt to a separate folder, and the receipt
                         // path returned to the caller follows this choice.
                         payType = "0200";
                         ReceiptPath = "c:\\fenmetro\\pos\\receipt.txt";
                         purch_type = payway.Split('/')[1];
                    }
                    else
                    {
                        payType = "0000";
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }

                    #endregion



                    result.TransType = TransType.Pay;
                    // Converts the amount to whole cents and zero-pads it to 12 digits, e.g. 12.34
                    // gives 1234 and then "000000001234". Convert.ToInt32 rounds the value and
                    // throws OverflowException above int range.
                    li_rtn = Convert.ToInt32((input.Amount) * 100);
                    ls_Amount = li_rtn.ToString().PadLeft(12, '0');

                    aa_my.txn_type = payType; //交易类型 4          
                    aa_my.tr_amount = ls_Amount;   // 交易金额 12  
                    // Request layout: type 4, amount 12, date 8, reference 12, MIS serial 6,
                    // random 3 and reserved 50, which is 95 characters in all.
                    ls_str_inp = aa_my.txn_type
                                + aa_my.tr_amount
                                + Space(8)    //交易日期8  
                                + Space(12)   //单据号12 
                                + Space(6)
                                + random
                                + Space(50);

                    // For JMH and POS payments the sub-type goes into the reserved column, padded
                    // to 50 characters. A sub-type longer than 50 characters would make the
                    // request longer.
                    if (payType == "0200" || payType == "0103")
                    {
                        ls_str_inp = aa_my.txn_type
                                + aa_my.tr_amount
                                + Space(8)    //交易日期8  
                                + Space(12)   //单据号12 
                                + Space(6)
                                + random
                                + purch_type.PadRight(50, ' ');
                    }


                    #endregion
                    break;
                case "D":
                case "R":
                    #region//撤销/退货
                    result.TransType = TransType.Cancel;
                    // Memo here is the slip/reference/payType string that an earlier successful
                    // CallMeth stored, so its last 4 characters are the original pay type.
                    payType = GetLastStr(input.Memo, 4);

                    DateTime string_Date = DateTime.Now.Date;
                    DateTime em_date = input.OperDate.Date;
                    string mis_trade_temp1;
                    string[] trade_parts;

                    string em_Date = em_date.Year.ToString() + em_date.Month.ToString().PadLeft(2, '0') + em_date.Day.ToString().PadLeft(2, '0');
                    // Whole days from the original operation to today. "D" and "R" are treated
                    // alike; only this day count decides between void and refund.
                    int li_days = (string_Date - em_date).Days;
                    li_rtn = Convert.ToInt32((input.Amount) * 100);
                    ls_Amount = li_rtn.ToString().PadLeft(12, '0');

                    mis_trade_temp1 = input.Memo;
                    // Only a day count of exactly 0 is a same-day void (type "0001"), which sends
                    // the 6-character slip number in the MIS serial column. A later date, and also
                    // a future OperDate with a negative count, falls to the refund branch.
                    if (li_days >= 0 && li_days < 1) //当日撤销
                    {
                        aa_my.txn_type = "0001";
                        // Splitting Memo needs at least one "/", or index 1 throws. Memo as this
                        // class writes it is slip/reference/payType, e.g.
                        // "000123/123456789012/0100".
                        trade_parts = mis_trade_temp1.Split('/');
                        aa_my.mis_trade_number = trade_parts[0];
                        aa_my.ref_no = trade_parts[1];
                        aa_my.tr_amount = ls_Amount;

                        ls_str_inp = aa_my.txn_type
                                    + aa_my.tr_amount
                                    + Space(8)    //交易日期8  
                                    + Space(12)   //单据号12 
                                    + aa_my.mis_trade_number
                                    + random
                                    + Space(50);  //预留  
                    }
                    else //隔日退货
                    {
                        result.TransType = TransType.Return;
                        // A refund (type "0002") sends the original date and the 12-character
                        // reference number instead of the slip number, so the DLL can find the
                        // earlier day's transaction.
                        aa_my.txn_type = "0002";
                        trade_parts = mis_trade_temp1.Split('/');
                        aa_my.mis_trade_number = trade_parts[0];
                        aa_my.ref_no = trade_parts[1];
                        aa_my.tr_amount = ls_Amount;

                        ls_str_inp = aa_my.txn_type
                                    + aa_my.tr_amount
                                    + em_Date     //原交易日期8  
                                    + aa_my.ref_no
                                    + Space(6)
                                    + random
                                    + Space(50);  //预留  
                    }
                    #endregion
                    break;
                case "I":
                    #region//查询余额
                    result.TransType = TransType.Query;

                    // A balance query sends only the type and the random tail; every other column
                    // is blank.
                    aa_my.txn_type = "0003";

                    ls_str_inp = aa_my.txn_type
                                + Space(12)   //交易金额 12 
                                + Space(8)    //交易日期8  
                                + Space(12)   //单据号12  
                                + Space(6)
                                + random
                                + Space(50);  //预留  

                    #endregion
                    break;
                case "0":
                    #region//日结
                    result.TransType = TransType.Settle;

                    // Settlement uses the same blank layout as the query, with type "0008".
                    aa_my.txn_type = "0008";

                    #region 组包 

                    ls_str_inp = aa_my.txn_type
                                + Space(12)   //交易金额 12 
                                + Space(8)    //交易日期8  
                                + Space(12)   //单据号12  
                                + Space(6)
                                + random
                                + Space(50);  //预留  

                    #endregion
                    #endregion
                    break;
                case "P":
                    #region//打印上一笔
                    result.TransType = TransType.PrintLast;
                    aa_my.txn_type = "0004";
                    #region 组包 
                    // With a reference number, type "0004" reprints that transaction; it is placed
                    // in the 6-character MIS serial column, which matches the slip number stored
                    // as ReferenceNo after a payment. Without one, the last transaction is
                    // printed.
                    if (input.ReferenceNo.Length > 0)//打印指定笔流水
                    {
                        aa_my.ref_no = input.ReferenceNo;
                        ls_str_inp = aa_my.txn_type
                                    + Space(12)   //交易金额 12 
                                    + Space(8)    //交易日期8  
                                    + Space(12)   //单据号12 
                                    + aa_my.ref_no
                                    + random
                                    + Space(50);  //预留  
                    }
                    else
                    {
                        ls_str_inp = aa_my.txn_type
                                    + Space(12)   //交易金额 12 
                                    + Space(8)    //交易日期8  
                                    + Space(12)   //单据号12  
                                    + Space(6)
                                    + random
                                    + Space(50);  //预留  
                    }

                    #endregion
                    #endregion
                    break;
                case "A":
                    #region//注册
                    result.TransType = TransType.SignIn;
                    // Sign-in uses the blank layout with type "0005".
                    aa_my.txn_type = "0005";
                    #region 组包 

                    ls_str_inp = aa_my.txn_type
                                + Space(12)   //交易金额 12 
                                + Space(8)    //交易日期8  
                                + Space(12)   //单据号12  
                                + Space(6)
                                + random
                                + Space(50);  //预留  

                    #endregion
                    #endregion
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            #region 日志记录
            try
            {
                ls_str_out = "";
                // The old receipt is deleted before the call, so a file that exists afterwards can
                // only come from this transaction.
                if (payType == "0200")
                {
                    ReceiptPath = "c:\\fenmetro\\pos\\receipt.txt";
                }
                if (File.Exists(ReceiptPath))
                {
                     File.Delete(ReceiptPath);
                }

                GLog.WriteLog("请求" + ls_str_inp.ToString());
                 sbIn = new StringBuilder(ls_str_inp);

                 // The native call writes its reply into sbOut; its return value is not read, and
                 // success is judged only from the reply text.
                 bankall(sbIn, sbOut);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            ls_str_out = sbOut.ToString();
           
            GLog.WriteLog("返回" + ls_str_out.ToString());
            // A reply is treated as empty only when no characters come back. Because the buffer
            // starts as 1024 spaces, a native side that writes nothing may still pass this check.
            if (ls_str_out.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }



            #endregion

            #region 银行整理结果

            // The reply is re-encoded as GB2312 so the fields below are cut at byte offsets. A
            // Chinese character before an offset takes two bytes and shifts every later field
            // relative to character positions.
            System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding("GB2312");
            byte[] inBytes = gb2312.GetBytes(ls_str_out);
            string respond = gb2312.GetString(inBytes, 0, 2);

            // The raw reply, plus a fixed marker text, replaces returnbank.txt in the application
            // folder on every call, whether or not the file already existed.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "智能终端MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_str_out + "智能终端MISPOS测试日志");
            }

            // The first two bytes are the reply code, and only "00" counts as success. Otherwise
            // Response stays 0, and the raw reply goes into MessageText.
            if (respond == "00")
            {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //消费,撤销
                    {


                        // Card number is bytes 6 to 25. A blank card becomes twenty 9s so callers
                        // always get a non-empty value.
                        string ls_card_no = gb2312.GetString(inBytes, 6, 20).Trim();
                        if (ls_card_no.Length == 0)
                            ls_card_no = "99999999999999999999";

                        // Slip number is bytes 30 to 35 and reference number is bytes 123 to 134.
                        // A reply shorter than 135 bytes makes GetString throw.
                        string electronSlipNo = gb2312.GetString(inBytes, 30, 6);
                        string post_id = gb2312.GetString(inBytes, 123, 12);


                        // Joined as slip/reference/payType, e.g. "000123/123456789012/0100". The
                        // cancel and return branch splits this same format from input.Memo.
                        string mis_trade_number = electronSlipNo + "/" + post_id + "/" + payType;

                        result.Response = 1;
                        result.CardNo = ls_card_no;
                        // Amount is echoed from the input and is not read from the reply.
                        result.Amount =input.Amount; //交易金额
                        result.ReferenceNo = electronSlipNo; //交易参考号

                        result.PrintFile = ReceiptPath;
                        result.OperID = input.OperID;  //操作员编号    
                        result.OperName = input.OperName;  //操作员名称
                        result.Memo = mis_trade_number; //mis交易流水号
                        result.MessageText = "";
                    }
                    else //查询、签到、打印、日结
                    {

                        // Query, sign-in, print and settlement return only success and the receipt
                        // path; the card, amount, reference and memo fields are cleared.
                        result.Response = 1;
                        result.CardNo = "";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = ReceiptPath;
                        result.OperID = input.OperID;  //操作员编号    
                        result.OperName = input.OperName;  //操作员名称
                        result.Memo = "";
                        result.MessageText = "";
                    }
                
            }
            else
            {
                result.MessageText = "交易失败，响应信息：" + ls_str_out.ToString();
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Returns a string of count spaces. A negative count makes PadLeft throw.
        /// </summary>
        protected string Space(int count)
        {
            string temp = string.Empty.PadLeft(count, ' ');
            return temp;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num,
        /// e.g. "000123/123456789012/0100" with 4 gives "0100". A null string throws.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int d = 0;
            if (str.Length > num)
            {
                d = str.Length - num;
                str = str.Substring(d, num);
            }
            return str;
        }
    }
}
