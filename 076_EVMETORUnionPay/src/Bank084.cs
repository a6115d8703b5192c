/*
 * Drives a payment terminal through one native function. Request turns the POS transaction type
 * into a one-letter code. CallMeth then builds a fixed-width request string, calls LKLBankCashier
 * and parses the reply into a BankParm. The request holds terminal ID, operator ID, a
 * two-character transaction code, a 12-digit cent amount and trailing fields, and the reply is
 * read by character position. For a payment the operator picks bank card or scan payment in a
 * dialog, and that choice is stored as the fifth slash-separated part of the returned Memo. A
 * later cancel or return reads that Memo back, and the original operation date decides whether it
 * goes out as a same-day cancel or as a return.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using dotNetPOS;
 
namespace EVMETOR.UnionPay
{
    public class Bank084 : BankBase
    {
        /// <summary>
        /// CallMeth reads the outcome only from the second builder, whose first two characters are
        /// the response code.
        /// </summary>
        [DllImport(@"LakalaCashierPos.dll", EntryPoint = "LKLBankCashier", CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 LKLBankCashier(StringBuilder MIS_POS_STR, StringBuilder ls_str_out);

        /// <summary>
        /// Fixed-width field sizes of the request. CallMeth fills these fields and concatenates
        /// their values into one string; it does not marshal the struct.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no; //8

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no; //8

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type; //2

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount; //12

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date; //8

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no; //12

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_trade_number; //12

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 44)]
            public string reference; //44
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Bank084()
        {
            this.BankCode = "084";
            this.BankName = "拉卡拉MISPOS(2017-04-07)";
        }

        /// <summary>
        /// Cancel and Return both go to CallMeth, which handles "D" and "R" the same way, so the
        /// final TransType depends on the operation date, not on which of the two was asked for.
        /// Any type not listed returns a BankParm whose only set field is the message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            { 
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        //接口方法
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only when the reply code is "00", so every early
            // return reports failure.
            BankParm ret = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();

            String amount = String.Empty;
            // 返回结果集
            ret.Response = 0;
            // Right-pads to the 8-character field, e.g. "T1" becomes "T1" plus six spaces. Every
            // request string begins with these two 16-character IDs.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);

            mis_pos_str.pos_client_no = pos_client_no;
            mis_pos_str.oper_no = oper_no;

            // 打印文件路径和名称
            string ls_print_file = @"toprint.txt";
            string result = string.Empty;
            string err = string.Empty;
            StringBuilder err_info;

            result = "";
            err = Util.Space(2048);
            err_info = new StringBuilder();
            // Appending the preset text gives the builder its capacity, and the interop marshaller
            // uses that capacity as the size of the reply buffer handed to native code.
            err_info.Append(err);

            // Ends up as the last Memo part on success. A payment sets it to "01" for bank card or
            // "02" for scan payment, and a cancel or return leaves it at "00".
            string a1 = "00";

            switch (ls_transType)
            {
                case "C":      //消费
                    ret.TransType = TransType.Pay;

                    // Converts to cents and zero-pads to 12 digits, e.g. 12.34 gives 1234 and then
                    // "000000001234".
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');

                    mis_pos_str.tr_amount = amount; //金额
                    mis_pos_str.pos_client_no = pos_client_no; //终端号
                    mis_pos_str.oper_no = oper_no; //操作员号
                    mis_pos_str.mis_trade_number = "000000";

                    // The dialog's bankNo decides the request. If no choice is made, a message is
                    // shown and ret comes back with Response 0.
                    FrmBankSelect060 frmbankselect = new FrmBankSelect060();
                    frmbankselect.ShowDialog(); //选择交易方式：银行卡或者二维码
                    string bankNo = frmbankselect.bankNo;
                    frmbankselect.Dispose();

                    if (string.IsNullOrEmpty(bankNo))
                    {
                        MessageBox.Show("未选择交易方式！"); 

                        return ret; 
                    }
                    //****************调用接口

                    if (bankNo == "银行卡")
                    {
                        a1 = "01";
                        mis_pos_str.txn_type = "00";
                        // Layout: 8 + 8 + 2 + 12 characters, then 76 spaces, 106 characters in
                        // all. The scan-payment branch below differs only in its transaction code.
                        result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(32) + Space(44);
                    }
                    else if (bankNo == "扫码支付")
                    {
                        a1 = "02";
                        mis_pos_str.txn_type = "40";
                        result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(32) + Space(44);
                    }


                    break;
                case "D"://消费撤销
                case "R":       //退货
                    ret.TransType = TransType.Cancel;

                    DateTime dtNow = DateTime.Now.Date;
                    //交易日期
                    DateTime dtTrans = input.OperDate.Date;
                    string transDate = dtTrans.ToString("yyyyMMdd");

                    // Only the calendar dates are compared, so day is 0 for any time on the same
                    // date, 1 for yesterday, and negative for a future date.
                    TimeSpan ts = dtNow - dtTrans;
                    int day = ts.Days;
          
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');

                    // Expects the Memo written by a successful payment: five or more
                    // slash-separated parts, read in order as reference, trace, date, flow and
                    // original type. Extra parts are ignored.
                    string[] a = input.Memo.Split('/');
                    if (a.Length >= 5)
                    {
                        string ReferenceNo = a[0].ToString();
                        string OutTraceNo = a[1].ToString();
                        string TransDate = a[2].ToString();
                        string FlowNo = a[3].ToString();
                        string OrigTransType = a[4].ToString();

                        //当天退货交易撤销
                        if (day >= 0 && day < 1 )
                        {
                            ret.TransType = TransType.Cancel;
                            //撤销
                            if (OrigTransType == "01")
                            {
                                mis_pos_str.txn_type = "01";
                                result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(20) + OutTraceNo + ReferenceNo + Space(44);
                            }
                            else
                            {
                                mis_pos_str.txn_type = "41";
      
                                // Scan-payment cancels put the flow number, padded to 44, in the
                                // last field that card cancels leave blank.
                                result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(20) + OutTraceNo + ReferenceNo + FlowNo.PadRight(44, ' ');
                            }
                        }
                        else
                        {//非当天退货交易撤销
                            ret.TransType = TransType.Return;
                            if (OrigTransType == "01")
                            { 
                                mis_pos_str.txn_type = "02";
                                // transDate is the caller's OperDate as yyyyMMdd, and TransDate is
                                // the date part taken from the stored Memo. Both go into the
                                // request, followed by 12 spaces.
                                result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + transDate + TransDate + Space(12) + Space(44);
                            }
                            else
                            {
                                mis_pos_str.txn_type = "41";

                                result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + transDate + TransDate + Space(12) + FlowNo.PadRight(44, ' ');
                            }
                            
                        }
                    }
                    else
                    {
                        // A Memo with fewer than five parts cannot describe the original payment,
                        // so the request is not sent.
                        MessageBox.Show("退货失败,请确认单号!");
                        return ret;
                    }

                    break;
                case "I":      //查询余额
                    ret.TransType = TransType.Query;
                    mis_pos_str.txn_type = "03";

                    // Query, settle and sign-in send a zero amount and a blank tail, and differ
                    // only in their transaction code.
                    result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + "000000000000" + Space(32) + Space(44);
                    break;

                case "0":       //批结算
                    ret.TransType = TransType.Settle;
                    mis_pos_str.txn_type = "44";

                    result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                case "P":       //打印最近一笔
                    ret.TransType = TransType.PrintLast;
                    amount = "000000000000";
                    mis_pos_str.txn_type = "04";
                    // With a stored reference number, that number fills the 12-character slot
                    // after 20 spaces. Otherwise twelve zeros are sent.
                    if (input.ReferenceNo.Length > 0)//失败流水号存在
                    {
                        mis_pos_str.ref_no = input.ReferenceNo;
                        mis_pos_str.txn_type = "04";

                        result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(20) + mis_pos_str.ref_no + Space(44) ;
                    }
                    else
                    {
                        result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + amount + Space(20) + "000000000000" + Space(44);
                    }
                    break;
                case "A":       //签到
                    ret.TransType = TransType.SignIn;
                    mis_pos_str.txn_type = "05";


                    result = mis_pos_str.pos_client_no + mis_pos_str.oper_no + mis_pos_str.txn_type + "000000000000" + Space(32) + Space(44);
                    break; 
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            try
            {
                err = "";

                //删除打印文件
                if (File.Exists(ls_print_file) == true)
                {
                    // Deleting toprint.txt from the working directory first means a file left by
                    // an earlier transaction is not reported in PrintFile as this one's.
                    File.Delete(ls_print_file);
                }

                StringBuilder sRequeset = new StringBuilder(result);
                LKLBankCashier(sRequeset, err_info);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }


            err = err_info.ToString();

            // The first two reply characters are the response code, and only "00" counts as
            // success.
            string ret1 = err.Substring(0, 2);

            GLog.WriteLog(err.ToString());
            //将参数日志记录到文件
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                // Keeps only the latest raw reply, with a fixed marker appended.
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", err + "MISPOS测试日志");
            }
            else {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", err + "MISPOS测试日志");
            }

            if (ret1 == "00")
            {
                //解析返回参数
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply positions: card number at 6–25, trace at 26–31, terminal at 107–112,
                    // merchant at 123–134, and a 44-character code at 145–188.
                    string CardNo = err.Substring(6, 20).Trim();

                    if (CardNo.Length <= 0)
                    {
                        // A blank card number is replaced by twenty 9s, so CardNo is never empty
                        // on success.
                        CardNo = "99999999999999999999";
                    }

                    string TraceNo = err.Substring(26, 6).Trim();
                    string TerminalID = err.Substring(107, 6).Trim();

                    string MerchantID = err.Substring(123, 12).Trim();
                    string SingleCode = err.Substring(145, 44).Trim();
                    // Uses the amount this method sent, not a value from the reply, e.g.
                    // "000000001234" gives 12.34.
                    decimal ds = Math.Round(Convert.ToDecimal(amount) / 100, 2);


                    // When this Memo later comes back for a cancel or return, its parts are split
                    // in this order, so a1 becomes the OrigTransType checked there.
                    string memo = TraceNo + "/" + TerminalID + "/" + MerchantID + "/" + SingleCode + "/" + a1;

                    ret.Response = 1;
                    ret.CardNo = CardNo; //卡号
                    ret.Amount = ds;
                    ret.ReferenceNo = TraceNo; //交易凭证号
                    ret.PrintFile = ls_print_file;  //打印交易流水中文件名
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = memo;
                    ret.MessageText = "";

                }
                else
                {
                    // Successful non-payment operations return blank card, reference and memo with
                    // a zero amount.
                    ret.Response = 1;

                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = ls_print_file;  //打印交易流水中文件名
                    ret.OperID = input.OperID;

                    ret.OperName = input.OperName;

                    ret.Memo = "";
                    ret.MessageText = "";
                }

            }
            else
            {
                // Response stays 0, and only the two-character code is reported.
                ret.MessageText = "交易失败，响应码：" + ret1;
            }

            return ret;
        }
        /// <summary>
        /// PadLeft on an empty string yields count spaces, and a count of 0 yields an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string ret = String.Empty.PadLeft(count, ' ');
            return ret;
        }
    }
}
