/*
 * Bridges the program's BankParm requests to the native CardTrans call in sldll.dll. Request turns
 * each TransType into a one-letter code, and CallMeth builds a fixed-width input string for that
 * code, then makes the call. The text that comes back is read at fixed GB2312 byte offsets. Before
 * each call, CallMeth deletes bank\receipt.txt under the startup folder. After each call, it
 * overwrites returnbank.txt with the raw output and appends the output to a daily file in banklog.
 * A transaction counts as successful only when the output starts with "000000".
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank165 : BankBase
    {
        public Bank165()
        {
            BankCode = "165";
            BankName = "新利MISPOS（Ver:2.32）";
            NeedRefNo = false;
        }

        #region POS应用交易接口
        /// <summary>
        /// POS应用交易接口
        /// </summary>
        /// <param name="str_input">输入参数</param>
        /// <param name="str_output">输出参数</param>
        /// <returns>0表示交易成功</returns>
        [System.Runtime.InteropServices.DllImport("sldll.dll", EntryPoint = "CardTrans")]
        private static extern int CardTrans(string str_input, StringBuilder str_output);

        /// <summary>
        /// Both PrintLast and PrintTheTrans map to "P". Cancel and Return both end up in the same
        /// branch of CallMeth, which picks cancel or return by date. SignIn maps to "A", which
        /// CallMeth rejects without calling the library.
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
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0");

                case TransType.lookup: //支付宝二维码查询
                    return CallMeth(input, "F");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }


        /// <summary>
        /// Response stays 0 unless the output starts with "000000", and any early return leaves it
        /// at 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            output.Response = 0;

            string ls_amount = string.Empty;   //交易金额
            string ls_date = string.Empty;     //交易日期
            // Pads to exactly 10 characters, so "P01" becomes "P01" plus 7 spaces; an ID longer
            // than 10 gives Space a negative count, and PadLeft then throws.
            string ls_posID = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

            string ls_fileName = @"bank\receipt.txt";

            string ls_input = ""; //输入参数
            string rep;

            string ls_output = Util.Space(1024);
            // The 1024 spaces give the native call a buffer of that length to write its result
            // into.
            StringBuilder str_output = new StringBuilder(Space(1024));       //输出参数
            string ls_refno = "";

            switch (ls_transType)
            {
                //付款
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount in cents, rounded to the nearest whole number and zero-filled to 12
                    // digits: 12.34 becomes "000000001234".
                    ls_amount = System.Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');

                    rep = "01";
                    // Layout: 2-character code, 12-character amount, 6-character reference slot,
                    // 10-character terminal, 10-character operator, a 29-character slot, "H", a
                    // 76-character flow number (not cut if longer), then 256 spaces.
                    ls_input = rep + ls_amount + Space(6) + ls_posID + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                //取消（只允许取消最后一笔）
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;

                    string ls_oldReferno = string.Empty;
                    string amount = string.Empty;
                    DateTime nowTime = DateTime.Now; //系统时间
                    DateTime tranTime = DateTime.Now; //交易时间

                    nowTime = DateTime.Now.Date;
                    tranTime = input.OperDate.Date;

                    // Needs at least three '/'-separated parts; the Memo that a successful payment
                    // writes ("ref/order/") splits into three because of the trailing empty part.
                    string[] Array = input.Memo.Split('/');
                    //Memo=ReferNo(Trasmontime)+/+银行参考号(24)+/+交易时间
                    if (Array.Length > 2)
                    {
                        ls_oldReferno = Array[0].Trim();  //往新利查询的凭证号
                        amount = Array[1].Trim();
                        string tolTime = Array[2].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return output;
                    }
                    // Right-fills with '0', so "1234" becomes "123400" and a 12-character order
                    // number grows to 15 characters.
                    ls_oldReferno = ls_oldReferno.Trim().PadRight(6, '0');
                    amount = amount.Trim().PadRight(15, '0');
                    ls_date = tranTime.Year.ToString()
                            + tranTime.Month.ToString().PadLeft(2, '0')
                            + tranTime.Day.ToString().PadLeft(2, '0');

                    // Whole days from the original transaction date to today: the same day gives 0
                    // and takes the "02" cancel path. Yesterday gives 1, and a future date gives a
                    // negative number; both take the "09" return path.
                    int ls_tranDate = (nowTime - tranTime).Days;
                    ls_amount = System.Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //当天
                    if (ls_tranDate >= 0 && ls_tranDate < 1)
                    {
                        output.TransType = TransType.Cancel;
                        rep = "02";
                        ls_input = rep + ls_amount + ls_oldReferno + ls_posID + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    //退货
                    else
                    {
                        output.TransType = TransType.Return;
                        rep = "09";
                        // The 15-character field, 6 spaces and the 8-character yyyyMMdd date fill
                        // the same 29 characters that other layouts leave blank (15+6+8=29), and
                        // the old reference slot is left blank here.
                        ls_input = rep + ls_amount + Space(6) + ls_posID + ls_operid + amount + Space(6) + ls_date + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    }
                    break;

                //无卡支付查询
                case "I":
                    output.TransType = TransType.Query;
                    rep = "03";
                    ls_input = rep + Space(12) + Space(6) + ls_posID + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;

                //重打最后一笔凭证
                case "P":
                    output.TransType = TransType.PrintLast;
                    rep = "12";
                    // The default is written back into the caller's input object, so it stays set
                    // after this call.
                    if (input.ReferenceNo.Length <= 0)
                        input.ReferenceNo = "000000";
                    // Empty ReferenceNo becomes "000000"; a shorter one is left-padded with '0',
                    // a longer one cut to its first 6 characters.
                    ls_input = rep + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + ls_posID + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;

                //批结算
                case "0":
                    output.TransType = TransType.Settle;
                    rep = "14";

                    ls_input = rep + Space(12) + Space(6) + ls_posID + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;

                case "F":
                    output.TransType = TransType.Query;

                    ls_amount = System.Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // The dialog's selType is expected as "kind/value"; the kind "支付" gives code
                    // "48" with no amount, and any other kind gives "63" with the amount. In both,
                    // 55 spaces cover the reference, terminal, operator and 29-character slots
                    // (6+10+10+29), and the value fills the last 256 characters.
                    FrmBankchoose150 frm = new FrmBankchoose150();
                    frm.ShowDialog();
                    string selType = frm.selType;
                    if (string.IsNullOrEmpty(selType))
                    {
                        MessageBox.Show("查询信息为空！");
                        return output;
                    }
                    else
                    {
                        string[] selValue = selType.Split('/');
                        if (selValue[0] == "支付")
                        {
                            rep = "48";
                            ls_input = rep + Space(12) + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + selValue[1].PadRight(256, ' ');
                        }
                        else
                        {
                            rep = "63";
                            ls_input = rep + ls_amount + Space(55) + "H" + input.FlowNo.PadRight(76, ' ') + selValue[1].PadRight(256, ' ');
                        }
                    }
                    break;

                // Sign-in and unknown codes return here with Response 0, before any file is
                // touched or the library is called.
                case "A":
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                ls_output = "";
                // Removing the old receipt first means a file at this path after the call was not
                // left over from an earlier transaction.
                if (File.Exists(Path.Combine(Application.StartupPath, ls_fileName)))     //返回数据文件
                {
                    File.Delete(Path.Combine(Application.StartupPath, ls_fileName));
                }
                CardTrans(ls_input, str_output);
            }
            catch (System.Exception e)
            {
                throw e;
            }

            ls_output = str_output.ToString();
            //输出
            string repCode = ls_output.Substring(0, 6);

            // From here on, fields are found by GB2312 byte offsets, not character positions,
            // because Chinese text takes two bytes per character in that encoding. Bytes 6 to 45
            // hold the message text shown on failure.
            Encoding code = Encoding.GetEncoding("GB2312");
            byte[] b = code.GetBytes(ls_output);
            string chartinfo = code.GetString(b, 6, 40).Trim();

            // Both branches leave returnbank.txt holding only this call's output plus the marker
            // text.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            { File.Delete(Application.StartupPath + @"\returnbank.txt"); File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_output + "新利测试日志" + "\r\n"); }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_output + "新利测试日志");
            }
            FileStream fs = null;
            StreamWriter sw = null;
            if (!Directory.Exists(Application.StartupPath + "\\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\banklog");

            }
            // One log file per day, opened for append; each call adds its raw output between START
            // and END lines.
            fs = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write);
            sw = new StreamWriter(fs);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
            sw.WriteLine(ls_output);
            sw.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
            sw.Close();
            fs.Close();
            //成功标志
            if (repCode == "000000")
            {
                // Only payment, cancel and return parse card fields; other successful codes hand
                // the raw output back instead.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string userNo = "";
                    string rrn = "";
                    string referno = "";
                    string cardorderNo = "";

                    try
                    {
                        // Byte offsets in the output: account at 64 (19 bytes), reference number
                        // at 46 (6), order number at 89 (12), numeric field at 131 (12).
                        userNo = code.GetString(b, 64, 19).Trim();
                        rrn = code.GetString(b, 131, 12);
                        referno = code.GetString(b, 46, 6);
                        cardorderNo = code.GetString(b, 89, 12);
                        if (userNo.Trim() == "")
                        {
                            userNo = "9999999999999999999";
                        }
                        // The result is not kept. The conversion acts as a check: if those 12
                        // bytes are not a number, it throws, and the catch returns Response 0 even
                        // though the code was "000000".
                        decimal Money = Math.Round(System.Convert.ToDecimal(rrn) / 100, 2);
                    }

                    catch (Exception ex)
                    {
                        output.MessageText = "转换截取失败：" + ex.Message;
                        return output;
                    }

                    // This is the Memo that the cancel and return branch later splits on '/': the
                    // reference becomes the 6-character old reference number, and the order number
                    // becomes the 15-character field. ls_refno is always empty here.
                    string sMemo = referno + "/" + cardorderNo + "/" + ls_refno;
                    output.Response = 1;
                    output.CardNo = userNo;                          //账号
                    // The amount is echoed from the request rather than read from the output.
                    output.Amount = input.Amount;               //交易金额
                    output.ReferenceNo = referno;        //银行凭证号(银联卡交易)
                    output.PrintFile = ls_fileName;                 //打印文件
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = sMemo;
                    output.MessageText = "";                        //返回信息
                }
                else
                {
                    output.Response = 1;
                    output.CardNo = "";                          //账号
                    output.Amount = 0;                          //交易金额
                    output.ReferenceNo = "";        //银行凭证号(银联卡交易)
                    output.PrintFile = ls_fileName;                 //打印文件
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    // For query, print, settle and lookup, the caller gets the whole raw output as
                    // the message, and the amount is 0.
                    output.MessageText = ls_output;  //返回信息
                }
            }
            else
            {
                // The failure message is the 6-character code followed by the trimmed text from
                // bytes 6 to 45; Response stays 0.
                output.MessageText = "交易失败，响应码：" + repCode + chartinfo;
            }
            return output;
        }

        protected string Space(int count)
        {
            // Space(0) returns an empty string; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        #endregion
    }
}
