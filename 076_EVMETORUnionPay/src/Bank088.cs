/*
 * Drives a second terminal through the native MenuApp function using a simpler layout than the
 * other bank class. CallMeth builds a request from a two-character transaction code, a 12-digit
 * cent amount, terminal and operator IDs and a 16-character flow number. It sends the request,
 * logs both directions and parses a fixed-position reply. Cancel and return carry no stored memo:
 * only the operation date decides between the two codes. Settle, print-last and sign-in send an
 * identical request and differ only in the TransType set on the result.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank088 : BankBase
    {
        /// <summary>
        /// CallMeth takes the outcome only from the reply builder, whose first two characters are
        /// the response code.
        /// </summary>
        [DllImport(@"C:\ricom\trans.dll", EntryPoint = "MenuApp", CallingConvention = CallingConvention.StdCall)]
        private static extern UInt32 MenuApp(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// Fixed-width field sizes. CallMeth concatenates these field values into one string
        /// instead of marshalling the struct.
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

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference; //50
        }

        public Bank088()
        {
            this.BankCode = "088";
            this.BankName = "瑞康银商通MIS-POS";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P". Cancel and Return reach the same branch,
        /// where the date picks the final type. An unknown type returns only a message.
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

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            // Trims FlowNo and cuts it to 16 characters, writing it back into input so the caller
            // sees the shortened value.
            input.FlowNo = input.FlowNo.Trim().Length > 16 ? input.FlowNo.Trim().Substring(0, 16) : input.FlowNo.Trim(); 
 
            String amount = String.Empty;
            // 返回结果集
            ret.Response = 0;
            // Pads to the 8-character field. An ID longer than 8 is cut to its first 8
            // characters.
            string pos_client_no = input.PosID.Trim().PadRight(8).Substring(0, 8);
            string oper_no = input.OperID.Trim().PadRight(8).Substring(0, 8);
            // Pads the flow number to exactly 16 characters, e.g. "A123" becomes "A123" plus
            // twelve spaces.
            string ref_no = input.FlowNo.Trim() + Space(16 - input.FlowNo.Trim().Length);

            mis_pos_str.pos_client_no = pos_client_no;
            mis_pos_str.oper_no = oper_no;
 

            // 打印文件路径和名称
            string ls_print_file = @"toprint.txt";
            string result = string.Empty;
            string err = string.Empty;
            StringBuilder sCmd, err_info;

            result = "";
            // The appended text sets the builder's capacity, which the marshaller uses as the
            // reply buffer size.
            err = Util.Space(4096);
            err_info = new StringBuilder();
            err_info.Append(err);

            switch (ls_transType)
            {
                case "C":      //消费
                    ret.TransType = TransType.Pay;

                    // Cents zero-padded to 12 digits, e.g. 5.00 gives "000000000500".
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');

                    // Payment request: code + amount + terminal + operator + flow number, 2 + 12 +
                    // 8 + 8 + 16 = 46 characters.
                    mis_pos_str.txn_type = "05";
                    mis_pos_str.tr_amount = amount; //金额
                    mis_pos_str.pos_client_no = pos_client_no; //终端号
                    mis_pos_str.oper_no = oper_no; //操作员号
                    mis_pos_str.mis_trade_number = "000000";
                     
                    //****************调用接口
                    result = mis_pos_str.txn_type + amount + mis_pos_str.pos_client_no + mis_pos_str.oper_no + ref_no;
                    break;
                case "D":       //消费撤消
                case "R":       //退货                    

                    DateTime dtNow = DateTime.Now.Date;
                    //交易日期
                    DateTime dtTrans = input.OperDate.Date;
                    // Calendar-date difference: 0 for the same date, so only a same-date operation
                    // is sent as a cancel, and a past or future date is sent as a return.
                    TimeSpan ts = dtNow - dtTrans;
                    int day = ts.Days; 
                    amount = (Convert.ToInt32((input.Amount * 100))).ToString().PadLeft(12, '0');
                    if (day >= 0 && day < 1)
                    {
                        ret.TransType = TransType.Cancel;
                        mis_pos_str.txn_type = "07";
                        // Same 46-character layout as a payment plus 49 trailing spaces. Only the
                        // transaction code separates cancel from return.
                        result = mis_pos_str.txn_type + amount + mis_pos_str.pos_client_no + mis_pos_str.oper_no + ref_no + Space(49);
                        break;
                    }
                    else
                    {
                        ret.TransType = TransType.Return;
                        mis_pos_str.txn_type = "08";
                        result = mis_pos_str.txn_type + amount + mis_pos_str.pos_client_no + mis_pos_str.oper_no + ref_no + Space(49);
                    }   
                    break;
                case "I":      //查询余额
                    ret.TransType = TransType.Query;
                    mis_pos_str.txn_type = "06";

                    // 30-character request with a zero amount and no flow number.
                    result = mis_pos_str.txn_type + "000000000000" + mis_pos_str.pos_client_no + mis_pos_str.oper_no;
                    break;

                case "0":       //批结算
                    ret.TransType = TransType.Settle;
                    // The same "ff" request is used for settle, print-last and sign-in.
                    mis_pos_str.txn_type = "ff";

                    result = mis_pos_str.txn_type + "000000000000" + mis_pos_str.pos_client_no + mis_pos_str.oper_no;
                    break;
                case "P":       //打印最近一笔
                    ret.TransType = TransType.PrintLast;
                    mis_pos_str.txn_type = "ff";

                    result = mis_pos_str.txn_type + "000000000000" + mis_pos_str.pos_client_no + mis_pos_str.oper_no;
                    break;
                case "A":       //签到
                    ret.TransType = TransType.SignIn;
                    mis_pos_str.txn_type = "ff";
                    result = mis_pos_str.txn_type + "000000000000" + mis_pos_str.pos_client_no + mis_pos_str.oper_no;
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
                    File.Delete(ls_print_file);
                }


                // The request is logged before the call, and the reply is logged right after it.
                GLog.WriteLog("请求" + result.ToString());
               
                sCmd = new StringBuilder(result);
                MenuApp(sCmd, err_info);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

            err = err_info.ToString();
            GLog.WriteLog("返回" + err.ToString());

            // A reply that is empty or all whitespace is rejected before the two-character code is
            // read.
            if (err.Trim().Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }

            string ret1 = err.Substring(0, 2);

            //将参数日志记录到文件
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", err + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", err + "MISPOS测试日志");
            }

            if (ret1 == "00")
            {
                //解析返回参数
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply positions: code at 0–1, a 12-digit value at 2–13, card number at
                    // 14–32. A blank card becomes nineteen 9s.
                    string CardNo = err.Substring(14, 19).Trim();

                    if (CardNo.Length <= 0)
                    {
                        CardNo = "9999999999999999999";
                    }



                    string TraceNo = err.Substring(2, 12);

                    // Reads the 12 digits as cents, e.g. "000000001234" gives 12.34.
                    decimal ds = Math.Round(Convert.ToDecimal(TraceNo) / 100, 2);

                    string memo = "/";
                    ret.Response = 1;
                    ret.CardNo = CardNo; //卡号
                    // The result amount is the requested one, and ReferenceNo and Memo are both
                    // set to "/".
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = memo;
                    ret.PrintFile = ls_print_file;  //打印交易流水中文件名
                    ret.OperID = input.OperID;

                    ret.OperName = input.OperName;

                    ret.Memo = memo;
                    ret.MessageText = "";

                }
                else
                {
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
                // Unlike the success path, the whole trimmed reply goes into the message.
                ret.MessageText = "交易失败，响应码：" + err.Trim();
             
            }

            return ret;
        }
        /// <summary>
        /// Returns count spaces, and an empty string for 0.
        /// </summary>
        protected string Space(int count)
        {
            string ret = String.Empty.PadLeft(count, ' ');
            return ret;
        }

    }
}
