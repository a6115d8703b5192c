/*
 * Runs one card-terminal transaction through a native library, exchanging one fixed-width request
 * string for one response string. Request turns the caller's TransType into a one-letter code.
 * CallMeth then packs the padded terminal number, operator number, type code and a 12-digit amount
 * into a 33-character request and calls CreditTransABC. It logs the raw reply and copies it to
 * returnbank.txt beside the executable. It reads the two-character response code and, for
 * payments, cancels and returns, reads the card and reference fields out of the reply's GB2312
 * bytes into the returned BankParm.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using TrustPay;

namespace EVMETOR.UnionPay
{
    public class Bank112 : BankBase
    {
        /// <summary>
        /// The MarshalAs widths take effect only if the struct itself is marshaled. CallMeth only
        /// concatenates these fields into ls_Pack, so the widths in the request come from the
        /// padding code in CallMeth, not from these attributes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct MIS_POS_STR
        {   //MarshalAs 要转换成什么类型数据            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;            
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
        }

        /// <summary>
        /// The request goes in as a plain string and the reply comes back in the StringBuilder. The
        /// native side writes into the builder's preallocated buffer, so the builder must already
        /// have room before the call.
        /// </summary>
        [DllImport("c:\\gmc\\softpos.dll", EntryPoint = "CreditTransABC")]
        static extern uint CreditTransABC(string ls_str_in, StringBuilder ls_str_out);

        public Bank112()
        {
            BankCode = "112";
            BankName = "SOFTPOS银石(1.02)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Pay, Cancel and Return each get their own code. Query, SignIn, PrintLast, PrintTheTrans
        /// and Settle all send "0", and CallMeth reports every "0" request as TransType.Settle. Any
        /// other TransType returns a BankParm with only a message set.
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
                    return CallMeth(input, "0");
                case TransType.SignIn:
                    return CallMeth(input, "0");
                case TransType.PrintLast:
                    return CallMeth(input, "0");
                case TransType.PrintTheTrans:
                    return CallMeth(input, "0");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// Response stays 0 on every early return and is set to 1 only when the reply starts with
        /// "00". Callers should test Response rather than MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR MIS_POS_STR_Value = new MIS_POS_STR();
            string ls_IsCheck = string.Empty;
            output.Response = 0;
            string le_TradeAmount = string.Empty;
            // Each ID is trimmed and right-padded with spaces to 10 characters, for example "P01"
            // becomes "P01" plus seven spaces. An ID longer than 10 characters gives Space a
            // negative count, and PadLeft then throws ArgumentOutOfRangeException.
            string ls_PosID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_OperID = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            MIS_POS_STR_Value.pos_client_no = ls_PosID;
            MIS_POS_STR_Value.oper_no = ls_OperID;
            string ls_PrintFile = "c:\\gmc\\toprint.txt";
            //数据格式化
            string ls_SystemDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            string ls_SystemTime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string ls_SystemDateTime = ls_SystemDate + ls_SystemTime;
            string ls_OperDate = "".PadRight(12, '0');
            string ls_Pack = "";            
            // Filling the builder with 1024 spaces gives the native call an output buffer of at
            // least that size. Without it, the builder would have only its small default capacity
            // for the reply.
            string le_ConsumeSum = Util.Space(1024);
            StringBuilder le_ConsumeSumSBuilder = new StringBuilder();
            le_ConsumeSumSBuilder.Append(le_ConsumeSum);
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // The amount is sent in cents, left-padded with zeros to 12 digits. For
                    // example, 12.34 becomes 1234 and then "000000001234". Convert.ToInt32 rounds
                    // rather than truncates.
                    int ll_IntAmount = Convert.ToInt32(input.Amount * 100);
                    le_TradeAmount = ll_IntAmount.ToString().PadLeft(12, '0');
                    
                    MIS_POS_STR_Value.txn_type = ls_transType;
                    MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                    
                    //系统的POS终端号 ;系统的操作员号;交易类型;交易金额
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount;
                    break;
                case "D":
                case "R":
                    output.TransType = ls_transType == "D" ? TransType.Cancel : TransType.Return;
                    DateTime dt1 = System.DateTime.Now.Date;
                    DateTime dt2 = input.OperDate.Date;
                    ls_OperDate = dt2.Year + dt2.Month.ToString().PadLeft(2, '0') + dt2.Day.ToString().PadLeft(2, '0');
                    ls_OperDate = ls_OperDate + dt2.Hour.ToString().PadLeft(2, '0') + dt2.Minute.ToString().PadLeft(2, '0') + dt2.Second.ToString().PadLeft(2, '0');
                    int ll_Temp = (dt1 - dt2).Days;
                    le_TradeAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The requested type does not decide between cancel and return; the date of
                    // the original operation does. If the original was today (a day difference of
                    // 0), a "D" request is sent. Yesterday or earlier (1 or more days), or a
                    // future date (a negative difference), sends "R".
                    if ((ll_Temp >= 0) && (ll_Temp < 1))
                    {
                        output.TransType = TransType.Cancel;

                        MIS_POS_STR_Value.txn_type = "D";
                        
                        MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                        ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount;
                        break;
                    }
                    output.TransType = TransType.Return;
                    MIS_POS_STR_Value.txn_type = "R";
                    MIS_POS_STR_Value.tr_amount = le_TradeAmount;
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount;
                    break;
                // Non-amount operations send the "0" type with an all-zero amount, which keeps the
                // request the same 33-character length as a payment.
                case "0":
                    output.TransType = TransType.Settle;
                    MIS_POS_STR_Value.txn_type = ls_transType;
                    MIS_POS_STR_Value.tr_amount = "000000000000";
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount;
                    break;
                case "L":
                    output.TransType = TransType.SignIn;
                    MIS_POS_STR_Value.txn_type = "0";
                    MIS_POS_STR_Value.tr_amount = "000000000000";
                    ls_Pack = MIS_POS_STR_Value.pos_client_no + MIS_POS_STR_Value.oper_no + MIS_POS_STR_Value.txn_type + MIS_POS_STR_Value.tr_amount;
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            try
            {
                le_ConsumeSum = "";
                // Removing the receipt file before the call means any file at this path afterwards
                // was produced during this call.
                if (System.IO.File.Exists(ls_PrintFile)) System.IO.File.Delete(ls_PrintFile);
                GLog.WriteLog(ls_Pack.ToString());
                CreditTransABC(ls_Pack, le_ConsumeSumSBuilder);
            }
            catch (Exception e)
            {
                string ls_Errmsg = "连接银联pos失败:" + e.Message;
                output.MessageText = ls_Errmsg;
                return output;
            }
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt")) System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
            le_ConsumeSum = le_ConsumeSumSBuilder.ToString();
            // The file is replaced on each call and holds the raw reply followed by a fixed marker
            // text.
            System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", le_ConsumeSum + "SOFTPOS测试日志");
            GLog.WriteLog(le_ConsumeSum.ToString());
            System.Text.Encoding GB2312 = System.Text.Encoding.GetEncoding("GB2312");
            // The field offsets below are byte offsets in the GB2312 encoding of the reply, not
            // character indexes. A double-byte character earlier in the reply shifts every later
            // field.
            byte[] by = GB2312.GetBytes(le_ConsumeSum);
            if (le_ConsumeSum.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            string ls_Response = le_ConsumeSum.Substring(0, 2);
            if (ls_Response == "00")
            {
                if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                {
                    // The card number is read from bytes 2 to 20, with all spaces removed. A blank
                    // field becomes twenty 9s so the caller always receives a non-empty card
                    // number.
                    string ls_CardNo = GB2312.GetString(by, 2, 19).Trim();
                    ls_CardNo = ls_CardNo.Replace(" ", "");
                    if (ls_CardNo.Length == 0) ls_CardNo = "99999999999999999999";
                    // Memo is built as the 6-byte reference (bytes 58 to 63), a slash, then the 12
                    // bytes at 64 to 75. A reply shorter than 76 bytes makes GetString throw.
                    string ls_ReferenceNo = GB2312.GetString(by, 58, 6);
                    string ls_OperDate1 = GB2312.GetString(by, 64, 12);
                    string ls_Memo = ls_ReferenceNo + "/"  + ls_OperDate1;
                    output.Response = 1;
                    output.CardNo = ls_CardNo;
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_ReferenceNo;
                    output.PrintFile = ls_PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = ls_Memo;
                    output.MessageText = "";
                }
                else
                {
                    // Operations without an amount report success with an empty card, an empty
                    // reference and a zero amount. The receipt path is still returned.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_PrintFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
                return output;
            }
            // Any code other than "00" is passed back verbatim in the message, with Response left
            // at 0.
            output.MessageText = "交易失败，响应码：" + ls_Response;
            return output;
        }

        /// <summary>
        /// Returns count spaces. A count of 0 gives an empty string, and a negative count throws.
        /// </summary>
        protected string Space(int count)
        {
            string value = string.Empty.PadLeft(count, ' ');
            return value;
        }

    }
}
