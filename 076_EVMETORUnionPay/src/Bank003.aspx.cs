/*
 * Runs bank-card transactions through a POS library loaded from sPosDll, using a fixed-width text
 * record in each direction. Request maps a TransType to a three-letter code, and CallMeth builds
 * the request record for that code. CallMeth then calls the native CARDPAY function and slices the
 * reply by GB2312 byte offsets into status, remark, card number and amount. On success it also
 * reads a '|'-separated voucher section into a slash-separated Memo. A later void or refund call
 * parses that same Memo to find the original transaction.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.InteropServices;

using System.IO;
using System.Text;
using System.Reflection;//动态调用dll的命名空间
using System.ComponentModel;//动态调用dll的命名空间

namespace EVMETOR.UnionPay
{
/// <summary>
///银联刷卡付款(创识POS-收银接口V4.1)
/// </summary>
public class Bank003:BankBase
{

    /// <summary>
    /// Takes the request record as an ANSI string and writes the reply into the caller's
    /// StringBuilder; CallMeth ignores the Int32 return value and judges the outcome only from the
    /// reply text.
    /// </summary>
    [DllImport("sPosDll", EntryPoint = "CARDPAY", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
    public static extern Int32 CARDPAY(string strIn, StringBuilder sbOut);
   


    public Bank003()
        : base()
    {
        // BankName is also passed to FrmDR when the user chooses between void and refund.
        BankCode = "003";
        BankName = "农业银行银联(创识POS-收银接口V4.1)";
    }

    /// <summary>
    /// 根据具体接口情况，进行二次调用
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public override BankParm Request(BankParm input)
    {
        // Return and Cancel share V01 because CallMeth asks the user which of the two to perform;
        // a type with no mapping returns Response 0 without calling the device.
        switch (input.TransType)
        {
            case TransType.Pay:
               return CallMeth(input, "S01");
            case TransType.PrintLast:
               return CallMeth(input, "P01");
            case TransType.PrintTheTrans:
               return CallMeth(input, "P02");
            case TransType.Query:
               return CallMeth(input, "B01");
            case TransType.Settle:
               return CallMeth(input, "ST1");
            case TransType.SignIn:
               return CallMeth(input, "X01");
            case TransType.Return:
            case TransType.Cancel:
               return CallMeth(input, "V01");

            default:
                return new BankParm() { Response = 0, MessageText = "没有此接口" };
        }

    }


    /// <summary>
    /// 
    /// </summary>
    /// <param name="input"></param>
    /// <param name="ls_transType"></param>
    /// <returns></returns>
    public BankParm CallMeth(BankParm input, string ls_transType)
    {
        StringBuilder strTransdata = new StringBuilder();//交易数据定义
        BankParm result = new BankParm();//返回交易结果
        // Response stays 0 on every early return, and only a "00" reply sets it to 1.
        result.Response = 0;

        #region 准备交易数据
        // Each branch except V01 builds a 49-character record: a 3-character code, a 12-digit
        // amount field, 18 spaces, a 10-character PosID and a 6-character OperID.
        switch (ls_transType)
        {
            case "S01":
                result.TransType = TransType.Pay;
                strTransdata.Append("S01");
                // The amount is sent in hundredths, zero-padded to 12 digits: 12.34 becomes 1234
                // and then "000000001234"; Convert.ToInt32 rounds any fraction of a hundredth to
                // the nearest integer.
                strTransdata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                // PadRight only lengthens, so a PosID longer than 10 characters after trimming
                // shifts every later field.
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));

                break;
            case "P01":
                result.TransType = TransType.PrintLast;
                strTransdata.Append("P01000000000000");
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));
                break;
            case "P02":
                result.TransType = TransType.PrintTheTrans;
                strTransdata.Append("P02000000000000");
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));
                break;
            case "B01":
                result.TransType = TransType.Query;
                strTransdata.Append("B01000000000000");//查询交易
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));
                break;
            case "ST1":
                result.TransType = TransType.Settle;
                strTransdata.Append("ST1000000000000");//结算交易
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));
                break;
            case "X01":
                result.TransType = TransType.SignIn;
                strTransdata.Append("X01000000000000");//签到
                strTransdata.Append(string.Empty.PadLeft(18, ' '));
                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));
                break;
            case "V01"://退货、撤消
                result.TransType = TransType.Cancel;
                // V01 expects input.Memo in the "batch/reference/amount/date" form that a
                // successful call writes below; a missing or malformed Memo stops here with
                // Response 0.
                if (string.IsNullOrEmpty(input.Memo))
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }

                string[] ls_Memo = input.Memo.Split('/');
                if (ls_Memo.Length != 4)
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }

                string is_BatchID, is_ReferenceNo;
                DateTime ldt_PayOperDate;
                decimal ld_Amount;

                if (string.IsNullOrEmpty((is_BatchID = ls_Memo[0].Trim())))
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }
                if (string.IsNullOrEmpty((is_ReferenceNo = ls_Memo[1].Trim())))
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }
                // decimal.TryParse and DateTime.TryParse use the current culture, which is also
                // the culture used when the Memo amount and date are written.
                if (!decimal.TryParse(ls_Memo[2].Trim(), out ld_Amount))
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }
                if (!DateTime.TryParse(ls_Memo[3].Trim(), out ldt_PayOperDate))
                {
                    result.MessageText = "系统调用参数有误，请联系软件供应商！";
                    return result;
                }

                // A refund may equal the original amount but not exceed it; for example, 50.00
                // against an original 40.00 is rejected here.
                if (input.Amount > ld_Amount)
                {
                    StringBuilder ls_refundMsg = new StringBuilder();
                    ls_refundMsg.Append("当前退货金额[");
                    ls_refundMsg.Append(input.Amount);
                    ls_refundMsg.Append("]大于原付款金额[");
                    ls_refundMsg.Append(ld_Amount);
                    ls_refundMsg.Append("]不能进行银联卡退款");
                    result.MessageText = ls_refundMsg.ToString();
                    return result;
                }

                // The dialog's Result decides the operation: Cancel sends a void, and any other
                // choice sends a refund.
                FrmDR frmDR = new FrmDR(BankName);
                frmDR.ShowDialog();
                frmDR.Dispose();

                if (frmDR.Result == TransType.Cancel)
                {
                    // Together with the check above, a void is sent only when input.Amount equals
                    // the original amount exactly.
                    if (ld_Amount > input.Amount)
                    {
                        result.MessageText = "撤消银联卡付款，必须全退！";
                        return result;
                    }

                    // The void record is 37 characters: V01, the 12-digit amount, the 6-character
                    // original batch field, then PosID and OperID.
                    strTransdata.Append("V01");
                    strTransdata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                    strTransdata.Append(is_BatchID.PadRight(6, ' '));

                }
                else
                {
                    // The refund record is 47 characters: R01, the amount, the 12-character
                    // original reference, the original month and day as two digits each, then
                    // PosID and OperID.
                    strTransdata.Append("R01");
                    strTransdata.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                    strTransdata.Append(is_ReferenceNo.PadRight(12, ' '));
                    strTransdata.Append(ldt_PayOperDate.Month.ToString().PadLeft(2, '0'));
                    strTransdata.Append(ldt_PayOperDate.Day.ToString().PadLeft(2, '0'));
                }

                strTransdata.Append(input.PosID.Trim().PadRight(10, ' '));
                strTransdata.Append(input.OperID.Trim().PadRight(6, ' '));

                break;
            default://不支持的交易类型
                result.MessageText = "没有此交易类型";
                return result;

        }
        #endregion

        // Deleting the receipt file first means any toprint.txt present after the call was written
        // by this transaction.
        string ls_print_file = Path.Combine(System.Windows.Forms.Application.StartupPath , "toprint.txt");

        if (File.Exists(ls_print_file))
            File.Delete(ls_print_file);

        //，规定字符串长度
        StringBuilder Result = new StringBuilder(string.Empty.PadRight(1024, ' '));

        CARDPAY(strTransdata.ToString(), Result);//进行调用 调用原型： Int32 CARDPAY(string strIn, StringBuilder sbOut)
       
        string ls_msg = Result.ToString();
        GLog.WriteLog("003返回数据：" + ls_msg);
        // The buffer starts as 1024 spaces, so an empty reply arises only if the native side
        // shortens it.
        if (ls_msg.Length < 1)
        {
            result.MessageText = "返回的长度为0";
            return result;
        }

        // Offsets are counted in GB2312 bytes rather than characters, because Chinese text in the
        // remark takes two bytes per character; a reply shorter than 88 bytes makes GetString
        // throw.
        Encoding m_encode = Encoding.GetEncoding("GB2312");
        byte[] byte_historgram = m_encode.GetBytes(ls_msg);

        // The reply layout is: bytes 0–1 status, 2–41 remark, 42–44 extension code, 45–56
        // terminal, 57–75 card number, 76–87 amount, then an optional voucher section from byte
        // 88.
        string ls_Response = m_encode.GetString(byte_historgram, 0, 2);//交易状况
        string ls_Remark = m_encode.GetString(byte_historgram, 2, 40);//交易状况描述
        // The extension code and terminal fields are decoded but not kept.
        m_encode.GetString(byte_historgram, 42, 3);//扩展码 000 成功
        m_encode.GetString(byte_historgram, 45, 12);//终端号
        string ls_CardNo = m_encode.GetString(byte_historgram, 57, 19);//卡号
        string ls_Amount = m_encode.GetString(byte_historgram, 76, 12);//交易金额
        
        string ls_BatchID = "";//销售流水号
        string  ls_ReferenceNo = "";//交易批次号
        DateTime ldt_OperDate = DateTime.Now;//交易时间

        // Only status "00" counts as success; any other status produces a failure message carrying
        // the code and the remark.
        if (ls_Response == "00")
        {
            ls_Amount = ls_Amount.Trim();//金额
            if (string.IsNullOrEmpty(ls_Amount)) ls_Amount = "0";
            // The amount comes back in hundredths: "000000001234" gives 12.34, and a blank field
            // is treated as 0.
            decimal ld_amount = Math.Round(Convert.ToDecimal(ls_Amount) / 100, 2);

            string[] ls_vouinfo;//凭条信息
            int li_voulen;
            if (ls_Response == "00")
            {
                // The voucher section is read only if the three bytes at offset 88 spell VOU; the
                // length guard keeps a shorter reply from throwing here.
                string ls_Mark = byte_historgram.Length >= 91 ? m_encode.GetString(byte_historgram, 88, 3) : string.Empty;//VOU
                if (ls_Mark == "VOU")
                {
                    li_voulen = byte_historgram.Length - 88;
                    ls_Mark = m_encode.GetString(byte_historgram, 88, li_voulen);
                    ls_vouinfo = ls_Mark.Split('|');
                    // At least 15 fields are needed: field 11 holds the batch value, field 12 the
                    // date and time, and field 14 the reference.
                    if (ls_vouinfo.Length > 14)
                    {
                        ls_BatchID = ls_vouinfo[11];
                        if (ls_vouinfo[12].Length > 9)
                        {
                            // Field 12 carries no year, so the current year is used: "0315142530"
                            // becomes "<this year>-03-15 14:25:30".
                            StringBuilder ls_datestr = new StringBuilder();
                            ls_datestr.Append(DateTime.Now.Year);
                            ls_datestr.Append("-");
                            ls_datestr.Append(ls_vouinfo[12].Substring(0, 2));
                            ls_datestr.Append("-");
                            ls_datestr.Append(ls_vouinfo[12].Substring(2, 2));

                            ls_datestr.Append(" ");
                            ls_datestr.Append(ls_vouinfo[12].Substring(4, 2));
                            ls_datestr.Append(":");
                            ls_datestr.Append(ls_vouinfo[12].Substring(6, 2));
                            ls_datestr.Append(":");
                            ls_datestr.Append(ls_vouinfo[12].Substring(8, 2));

                            // If the text does not parse, the time falls back to now, so the Memo
                            // always ends with a valid date.
                            if (!DateTime.TryParse(ls_datestr.ToString(), out ldt_OperDate))
                            {
                                ldt_OperDate = DateTime.Now;
                            }
                        }
                        ls_ReferenceNo = ls_vouinfo[14];
                    }

                }

            }

            result.CardNo = ls_CardNo;
            result.Amount = ld_amount;
            result.ReferenceNo =ls_BatchID;
            result.MessageText = ls_Remark;
            result.OperID = input.OperID;
            result.OperName = input.OperName;
            // OperDate is set to the current time, while the voucher time goes only into Memo.
            result.OperDate = DateTime.Now;
            result.PosID = input.PosID;
            result.TransType = input.TransType;
            result.Response = 1;
            // The Memo is written as "batch/reference/amount/yyyy-MM-dd HH:mm:ss", the four-part
            // form the V01 branch splits on '/'; for example,
            // "000123/456789012345/12.34/2024-03-15 14:25:30".
            StringBuilder ls_memo = new StringBuilder();

			ls_memo.Append(ls_BatchID);
            ls_memo.Append('/');
            ls_memo.Append(ls_ReferenceNo);
            ls_memo.Append('/');
            ls_memo.Append(ld_amount);
            ls_memo.Append('/');
            ls_memo.Append(ldt_OperDate.ToString("yyyy-MM-dd HH:mm:ss"));
            result.Memo = ls_memo.ToString();
            // Only payment, void and print transactions get a receipt path; query, settle and
            // sign-in do not.
            switch (ls_transType)
            {
                case "S01":
                case "V01":
                case "R01":
                case "P01":
                case "P02":
                    result.PrintFile = Path.Combine(System.Windows.Forms.Application.StartupPath, "toprint.txt");//打印小票
                    break;

            }

        }
        else
        {
            result.MessageText = "交易失败 代码: " + ls_Response + " 原因：" + ls_Remark;

        }

        
        return result;
    }

}
}
