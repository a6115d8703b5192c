/*
 * Runs card transactions through the native CreditTrans function, which takes one fixed-width
 * request line and writes a positional reply into a StringBuilder. Request maps TransType to a
 * letter, and CallMeth builds the request line for that letter, validating a slash-separated Memo
 * for refunds. The reply is re-encoded as GB2312 bytes and cut at fixed byte offsets. A leading
 * "00" marks success, after which a four-part Memo is written in the same layout a later refund
 * expects. A receipt file under the startup directory is deleted before each call, and its path is
 * returned as PrintFile.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank006 : BankBase
    {
        /// <summary>
        /// 通知获取银联密码键盘密文格式 0：标准格式 1.校验格式 5：删除标准格式 6：删除校验格式+
        /// 调用用来判断POS是否连接
        /// 0000000000	交易成功
        /// 0000000001	交易失败
        /// 0000000002	交易超时
        /// 0000000003	冲正超次
        /// 0000000004	应用名解析失败
        /// 0000000005	D–TCP平台本身通讯基础支撑层错误（本标识暂作保留，应用不再使用）
        /// 00000000081	网络连接失败
        ///  00000000082	发送失败
        /// 00000000083	接收多次未成功
        /// 10000000090	密文格式化失败（支持5、6两种密文格式化方式）
        /// </summary>
        /// <param name="strIn">交易数据</param>
        /// <param name="sbOut">交易应答数据</param>
        /// <returns>0(0x00)：成功
        ///   非0：失败</returns>
        [DllImport("softpos", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]  
        public static extern int CreditTrans(string strIn, StringBuilder sbOut); 

        public Bank006()
        {
            BankCode="006";
            BankName="徽商银行银联(南京银石接口V1.02)";
        }

        public override BankParm Request(BankParm input)
        {
            // Return and Cancel both go to "D"; CallMeth then picks void or refund from the
            // original transaction's date, not from the TransType given.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "0");
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input, "D");
                default:
                    return new BankParm() { Response = 0, MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            StringBuilder inData = new StringBuilder();
            // Response stays 0 unless the reply starts with "00".
            BankParm output = new BankParm() { Response = 0 };
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // PadRight never truncates, so an ID longer than 10 characters shifts every
                    // later field. A 12.34 payment by terminal "P1" and operator "7" becomes "P1"
                    // plus 8 spaces, "7" plus 9 spaces, "C", then "000000001234".
                    inData.Append(input.PosID.Trim().PadRight(10, ' '));
                    inData.Append(input.OperID.Trim().PadRight(10, ' '));
                    inData.Append("C");
                    inData.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                    break;
                case "I":
                    output.TransType = TransType.Query;
                    inData.Append(input.PosID.Trim().PadRight(10, ' '));
                    inData.Append(input.OperID.Trim().PadRight(10, ' '));
                    inData.Append("I");
                    inData.Append("000000000000");
                    break;
                case "0":
                    output.TransType = TransType.SignIn;
                    // Sign-in uses its own layout: a fixed 15-character prefix, 18 spaces, PosID
                    // padded to 10 and OperID padded to only 6.
                    inData.Append("X01000000000000");
                    inData.Append(string.Empty.PadLeft(18, ' '));
                    inData.Append(input.PosID.Trim().PadRight(10, ' '));
                    inData.Append(input.OperID.Trim().PadRight(6, ' '));
                    break;
                case "D":
                    output.TransType = TransType.Cancel;
                    if (string.IsNullOrEmpty(input.Memo))
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }
                    // The memo must have exactly four parts, in the order this method writes them
                    // on success: reference number, trace number, original amount, original
                    // date-time. The first two must be non-blank, the third must parse as a
                    // decimal and the fourth as a date; otherwise the call is refused without
                    // reaching the terminal.
                    String[] refer = input.Memo.Split(new char[] { '/' });
                    decimal returnAmount;
                    DateTime queryDate;
                    if (refer.Length != 4
                        || string.IsNullOrEmpty(refer[0].Trim())
                        || string.IsNullOrEmpty(refer[1].Trim())
                        || !decimal.TryParse(refer[2].Trim(), out returnAmount)
                        || !DateTime.TryParse(refer[3].Trim(), out queryDate)
                        )
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }
                    // Whole calendar days between the original date and today; an original dated
                    // in the future gives a negative count and so also takes the refund path.
                    int days = (DateTime.Now.Date - queryDate.Date).Days;
                    if (input.Amount > returnAmount)
                    {
                        StringBuilder rtv = new StringBuilder();
                        rtv.Append("当前退货金额[");
                        rtv.Append(input.Amount);
                        rtv.Append("]大于原付款金额[");
                        rtv.Append(returnAmount);
                        rtv.Append("]不能进行银联卡退款");
                        output.MessageText = rtv.ToString();
                        return output;
                    }
                    inData.Append(input.PosID.Trim().PadRight(10, ' '));
                    inData.Append(input.OperID.Trim().PadRight(10, ' '));
                    // On the same day the amount must equal the original, since a larger one was
                    // rejected above and a smaller one is rejected here, and "D" is sent. Any
                    // other day sends "R" and allows a partial amount: 30.00 of an original 50.00
                    // made yesterday goes out as "R000000003000".
                    if (days == 0)
                    {
                        if (returnAmount > input.Amount)
                        {
                            output.MessageText = "当天撤消银联卡付款，必须全退！";
                            return output;
                        }
                        inData.Append("D");
                    }
                    else
                    {
                        inData.Append("R");
                    }
                    inData.Append(Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0'));
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }
            string inifile = Path.Combine(System.Windows.Forms.Application.StartupPath, "gmc_data\\toprint.txt");
            if (File.Exists(inifile))
            {
                File.Delete(inifile);
            }
            // The buffer is pre-filled with 1024 spaces, giving the native side that much room to
            // write the reply.
            StringBuilder outData = new StringBuilder(string.Empty.PadRight(1024, ' '));
            CreditTrans(inData.ToString(), outData);
            string result = outData.ToString();
            // Only a completely empty reply is caught here; the offsets below read through byte
            // 61.
            if (result.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            // The offsets count bytes, not characters, so the reply is turned back into GB2312
            // bytes first; a Chinese character takes two bytes there and would shift
            // character-based positions.
            Encoding ct = Encoding.GetEncoding("GB2312");
            byte[] rt = ct.GetBytes(result);
            string retFlag = ct.GetString(rt, 0, 2);
            if (retFlag == "00")
            {
                // Reply layout in bytes: 0–1 return flag, 2–20 account number, 21 account type,
                // 22–33 amount in cents, 34–39 trace number, 40–51 reference number, 52–61 five
                // two-character date and time fields.
                string acctId = ct.GetString(rt, 2, 19);//账号
                output.CardNo = acctId;
                string acctStr = ct.GetString(rt, 21, 1);//账号类型
                string amtStr = ct.GetString(rt, 22, 12);//金额
                amtStr = amtStr.Trim();
                if (string.IsNullOrEmpty(amtStr))
                {
                    amtStr = "0";
                }
                // A blank amount counts as 0; "000000005000" becomes 50.00.
                decimal amt = Math.Round(Convert.ToDecimal(amtStr) / 100, 2);
                output.Amount = amt;
                string trace = ct.GetString(rt, 34, 6);//流水号
                string phs = ct.GetString(rt, 40, 12);//参考号
                output.ReferenceNo = phs;
                string year = ct.GetString(rt, 52, 2).PadLeft(2, '0');
                string mouth = ct.GetString(rt, 54, 2).PadLeft(2, '0');
                string day = ct.GetString(rt, 56, 2).PadLeft(2, '0');
                string hour = ct.GetString(rt, 58, 2).PadLeft(2, '0');
                string miu = ct.GetString(rt, 60, 2).PadLeft(2, '0');
                output.MessageText = "交易成功";

                output.OperID = input.OperID;
                output.OperName = input.OperName;
                output.PosID = input.PosID;
                // The caller's TransType replaces the one set in the switch, so a refund requested
                // as Return is reported as Return.
                output.TransType = input.TransType;
                output.Response = 1;
                // Memo is reference/trace/amount/date. The date part is the current four-digit
                // year followed by the five two-character fields at bytes 52–61, joined as
                // yyyy-aa-bb cc:dd:ee, and the refund branch requires it to pass
                // DateTime.TryParse.
                StringBuilder menu=new StringBuilder();
                menu.Append(phs);
                menu.Append('/');
                menu.Append(trace);
                menu.Append('/');
                menu.Append(amt);
                menu.Append('/');
                menu.Append(DateTime.Now.ToString("yyyy"));
                menu.Append("-");
                menu.Append(year);
                menu.Append("-");
                menu.Append(mouth);
                menu.Append(" ");
                menu.Append(day);
                menu.Append(":");
                menu.Append(hour);
                menu.Append(":");
                menu.Append(miu);
                output.Memo = menu.ToString();
                // This is the same path deleted before the call, so any file found there now was
                // written after this transaction started.
                output.PrintFile = inifile;
            }
            else
            {
                // Only the two-character flag is reported, and Response stays 0.
                output.MessageText = "交易失败 代码: " + retFlag;
            }
            return output;
        }

    }
}
