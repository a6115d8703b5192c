/*
 * Drives a terminal through the native MenuApp function in trans.dll. CallMeth builds a request
 * that starts with a two-character transaction code and a 12-digit amount in cents, followed by
 * the POS and operator IDs padded to 8 and, for sales and refunds, a 16-character flow number.
 * MenuApp writes its reply into a StringBuilder preset to 1024 spaces. The first two reply
 * characters are the response code, and on "00" sales and refunds take the card number and a
 * 50-character comment from fixed offsets. Each raw reply is also saved to returnbank.txt in the
 * application directory.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank031 : BankBase
    {
        public Bank031()
        {
            BankCode = "031"; 
            BankName = "联众MISPOS(Ver2.0)";
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P". Any unmapped type returns a message-only
        /// BankParm without touching the DLL.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// The request and the output buffer are both passed as StringBuilder. The native side
        /// writes the reply into the output buffer, whose capacity comes from the 1024 spaces
        /// appended to Response.
        /// </summary>
        [DllImport("trans.dll")]
        static extern UInt32 MenuApp(StringBuilder ls_str_in, StringBuilder ls_str_out);

        /// <summary>
        /// The fields here are only read back as C# strings when the request is concatenated. The
        /// struct itself is not passed to MenuApp, so these MarshalAs sizes do not shorten any
        /// value sent.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
        }

        /// <summary>
        /// 调用支付x系统方法
        /// </summary>
        /// <param name="input">传入银联参数类</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            MIS_POS_STR StSmpPara = default(MIS_POS_STR);
            result.Response = (int)TransResult.Unknown;

            string ls_amt = string.Empty;
            // The POS and operator IDs are padded to 8 and the flow number to 16. A trimmed value
            // longer than its width makes Space throw. For example, PosID "1234" becomes "1234"
            // plus four spaces.
            string no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);//POS机编号
            string sn = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);//操作员编号
            string flowNoIn = input.FlowNo.Trim() + Space(16 - input.FlowNo.Trim().Length);//调取参考号
            string mis_trade_number = "000000";//MIS流水号
            // This is a relative path, so it resolves against the current directory. The file is
            // deleted before each DLL call.
            string printfile = @"toprint.txt";

            StSmpPara.pos_client_no = no;
            StSmpPara.oper_no = sn;
           
            string yymmddhhmmss = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') +
                        DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0') + "".PadRight(12, '0');
          
            string ls_in_string;
            string ls_out_string = Util.Space(1024);
            StringBuilder Response = new StringBuilder();
            Response.Append(ls_out_string);
          

            switch (ls_transType)
            {

                case "C":
                    result.TransType = TransType.Pay;
                
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234".
                    int amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0');//交易金额 数据值应右对齐，左补零，共12个字符。表示以分为单位的交易金额，例如：实际交易金额 为 1 元，则本域为 "000000000100"
                    StSmpPara.txn_type = "05";
                    StSmpPara.tr_amount = ls_amt;
                    StSmpPara.pos_client_no = no;
                    StSmpPara.oper_no = sn;
                    StSmpPara.mis_trade_number = mis_trade_number;
                    // Sale layout: "05" + 12-digit amount + 8 + 8 + 16 = 46 characters.
                    ls_in_string = StSmpPara.txn_type + ls_amt + StSmpPara.pos_client_no + StSmpPara.oper_no + flowNoIn;
                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    DateTime dt1 = System.DateTime.Now;
                    DateTime dtRead1 = dt1.Date;
                    DateTime dtRead2 = input.OperDate.Date;
                    dtRead2.ToString("YYYYMMDD");
                    yymmddhhmmss = dtRead2.Year.ToString() + //日期部分
                        dtRead2.Month.ToString().PadLeft(2, '0') +
                        dtRead2.Day.ToString().PadLeft(2, '0') +
                        dtRead2.Hour.ToString().PadLeft(2, '0') +
                        dtRead2.Minute.ToString().PadLeft(2, '0') +
                        dtRead2.Second.ToString().PadLeft(2, '0');

                    // Both dates are truncated to midnight, so 0 means the original operation was
                    // today.
                    TimeSpan dtPay2 = dtRead1 - dtRead2;
                    Int32 intPay2 = dtPay2.Days;

                    int amts = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amts.ToString().PadLeft(12, '0');//交易金额 数据值应右对齐，左补零，共12个字符。表示以分为单位的交易金额，例如：实际交易金额 为 1 元，则本域为 "000000000100"


                    // The reference is the second '/'-part of Memo. A successful sale below stores
                    // it as "111111/comment", so a Memo without '/' throws here.
                    string[] tmpMemo = input.Memo.Split('/');
                    string tmpRefNo = tmpMemo[1].ToString();

                    // A same-day request is sent as void "07", and any other date as refund "08".
                    // Both use the same layout: 46 characters, 49 spaces, then the reference. The
                    // amount is not compared with the original.
                    if (intPay2 >= 0 && intPay2 < 1)    //只能撤当天
                    {
                        result.TransType = TransType.Cancel;
                    StSmpPara.txn_type = "07";
                    ls_in_string = StSmpPara.txn_type + ls_amt + StSmpPara.pos_client_no + StSmpPara.oper_no + flowNoIn + Space(49) + tmpRefNo;
                        break;
                    }
                    else
                    {   
                    result.TransType = TransType.Return;
                    
                    StSmpPara.txn_type = "08";
                        ls_in_string = StSmpPara.txn_type + ls_amt + StSmpPara.pos_client_no + StSmpPara.oper_no + flowNoIn + Space(49) + tmpRefNo;
                        break;
                    }

                case "I":
                    result.TransType = TransType.Query;
                    // Query sends "06" with a zero amount, making a 30-character request without a
                    // flow number.
                    StSmpPara.txn_type = "06";
                    ls_in_string = StSmpPara.txn_type + "000000000000" + StSmpPara.pos_client_no + StSmpPara.oper_no;
                    break;
                case "0":
                    result.TransType = TransType.Settle;
                    // Settle, reprint and sign-in all send "ff" with the same body, so their
                    // request strings are identical.
                    StSmpPara.txn_type = "ff";
                    ls_in_string = StSmpPara.txn_type + "000000000000" + StSmpPara.pos_client_no + StSmpPara.oper_no;
                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    StSmpPara.txn_type = "ff";
                    ls_in_string = StSmpPara.txn_type + "000000000000" + StSmpPara.pos_client_no + StSmpPara.oper_no;
                    break;
                case "A":
                    result.TransType = TransType.SignIn;
                    StSmpPara.txn_type = "ff";
                    ls_in_string = StSmpPara.txn_type + "000000000000" + StSmpPara.pos_client_no + StSmpPara.oper_no;
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;

            }

            int appCode;
            try
            {
                ls_out_string = "";
                if (File.Exists(printfile))
                {
                    File.Delete(printfile); 
                }  
                StringBuilder misippkgsend = new StringBuilder(ls_in_string);
                // The call is synchronous. Its return value is kept in appCode, and the reply is
                // judged only from the output buffer.
                appCode = (int)MenuApp(misippkgsend, Response);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            ls_out_string = Response.ToString();
            GLog.WriteLog(ls_out_string.ToString());
            // A reply that is empty or all spaces, such as the untouched 1024-space buffer,
            // returns Unknown.
            if (ls_out_string.Trim().Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            String il_flag = ls_out_string.Substring(0, 2);
            // returnbank.txt is overwritten on every call with the raw reply followed by a fixed
            // marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_out_string + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_out_string + "MISPOS测试日志");
            }
            if (il_flag == "00")
            {//成功
               

                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is taken from characters 26 to 44 and the comment from 163
                    // to 212, so a "00" reply shorter than 213 characters throws. A blank card
                    // number becomes a run of 9s.
                    string tmpCardNo = ls_out_string.Substring(26, 19).Trim();
                    if (tmpCardNo.Length <= 0)
                    {
                        tmpCardNo = "9999999999999999999";
                    }
                    string tmpComment = ls_out_string.Substring(163, 50).Trim();
                    // The returned amount is rebuilt from the padded cents string: "000000001234"
                    // gives 1234 / 100 = 12.34.
                    decimal amoutret = Math.Round((Convert.ToDecimal(ls_amt) / 100), 2);
                    // The comment goes after the '/' so that a later cancel or refund reads it
                    // back as the reference.
                    string mome = "111111" + "/" + tmpComment;
                    result.Response = (int)TransResult.Success;
                    result.CardNo = tmpCardNo;
                    result.Amount = amoutret;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = mome;
                    result.MessageText = "";
                    return result;
                }

                else
                {
                    // For query, settle, reprint and sign-in, "00" alone is enough for Success,
                    // with empty card and zero amount.
                    result.Response = (int)TransResult.Success;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                    return result;
                }

            }
            else
            {
                result.MessageText = "交易失败，响应码：" + il_flag;
            }
            return result;
        }

        /// <summary>
        /// Builds count spaces. A negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
    }
}
