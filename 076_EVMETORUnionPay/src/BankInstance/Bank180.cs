/*
 * Sends card transactions to a different MIS POS device through its native CardTrans entry point
 * and maps the reply into a BankParm. Request turns the caller's transaction type into a letter
 * code, and CallMeth builds a fixed-layout request string for that code, calls the DLL and parses
 * the reply by GB2312 byte offsets. Each call deletes the old receipt file, overwrites
 * returnbank.txt with the raw reply and appends it to a per-day log. On success, Memo is built in
 * the slash-separated form that a later cancel or return splits.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 新利通
    /// </summary>
    public class Bank180 : BankBase
    {
        /// <summary>
        /// The DLL writes its reply into the given StringBuilder. The int result is not read;
        /// success comes only from the reply text.
        /// </summary>
        [DllImport(@"sldll.dll", EntryPoint = "CardTrans")]
        private static extern int CardTrans(string str_input, StringBuilder str_output);

        public Bank180()
        {
            BankCode = "180";
            BankName = "新利RUNPOS-MISPOS刷卡接口(V2.40)";
            NeedRefNo = false;
        }

        /// <summary>
        /// Same mapping as the other device classes: both print kinds share "P", and unknown types
        /// return a message without calling the device.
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
                default:
                    return new BankParm{MessageText = "没有此接口"};
            }
        }

        /// <summary>
        /// Keeps the last num characters; shorter strings are returned as they are.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }

        /// <summary>
        /// Response starts at 0 and becomes 1 only when the first six reply characters are "000000"
        /// and the field parsing succeeds.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm iResult = new BankParm();
            string ls_amount = string.Empty;
            iResult.Response = 0;
            string ls_CardNo = string.Empty;

            //机具号、操作员
            string ls_posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            // IDs are padded to 10 characters here. A trimmed ID longer than 10 makes Space throw.
            string ls_operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            // Relative receipt path; it is deleted below under StartupPath but returned as
            // PrintFile in this relative form.
            string msg_SaveFile = @"bank\Receipt.txt";

            string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            //通知时间 YYYYMMDDHHMMSS
            string ls_23confirm = ls_date + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            //交易参考号
            string ls_gatheringcode = "".PadRight(12, '0');

            string returnMeault = Util.Space(1024);
            string s_in = "";
            // The 1024-space builder is the reply buffer the native call fills.
            StringBuilder str = new StringBuilder(Space(1024));

            string ls_PayAmount = "";
            switch (ls_transType)
            {
                case "C":       //消费
                    iResult.TransType = TransType.Pay;
                    // A sale request is laid out as code 2 + amount 12 + 6 spaces + posid 10 +
                    // operid 10 + 29 spaces + "H" + FlowNo padded to 76 + 256 spaces, which is 402
                    // characters. PadRight does not truncate, so a FlowNo longer than 76 shifts
                    // the trailing block.
                    ls_PayAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    //消费 包括磁条卡和IC卡
                    //交易金额：12位，以分为单位，不足，左补零
                    s_in = "01" + ls_PayAmount + Space(6) + ls_posid + ls_operid + Space(29) + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                    break;
                case "D":                //撤销
                case "R":           //退货
                    string ls_tmpDate;
                    DateTime dtNow, dtOld;
                    iResult.TransType = TransType.Cancel;
                    dtNow = DateTime.Now.Date;
                    dtOld = input.OperDate.Date;
                    // Memo needs at least three '/' parts. The Memo written on success ends in
                    // '/', so splitting it yields exactly three.
                    string[] s = input.Memo.Split('/');
                    string old_voucherno = string.Empty;
                    if (s.Length > 2)
                    {
                        old_voucherno = s[0].Trim(); //原键盘流水
                        string reference = s[1].Trim(); //原参考号
                        string old_date = s[2].Trim(); //原交易日期，YYYMMDD
                        //退货必须要上送  12  立即到账交易金额     Tm
                        //不为空格则进行退货操作
                        old_voucherno = old_voucherno.Trim().PadRight(6, '0');
                        // Right-padding with '0' rather than spaces: voucher "123" becomes
                        // "123000", and the reference is filled to 15 characters.
                        reference = reference.Trim().PadRight(15, '0');
                        ls_tmpDate = dtOld.Year.ToString() + dtOld.Month.ToString().PadLeft(2, '0') + dtOld.Day.ToString().PadLeft(2, '0');
                        TimeSpan ts2 = dtNow - dtOld;
                        int days2 = ts2.Days;
                        ls_PayAmount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // Same-day sales (day count 0) are voided with "02" and the original
                        // voucher; anything older, or a future OperDate, is refunded with "09".
                        // The caller's Cancel or Return choice does not decide this.
                        if (days2 >= 0 && days2 < 1)
                        {
                            iResult.TransType = TransType.Cancel;
                            s_in = "02" + ls_PayAmount + old_voucherno + ls_posid + ls_operid + Space(29) + "H" +
                                   input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                        else
                        {
                            iResult.TransType = TransType.Return;
                            // In a refund, reference 15 + 6 spaces + date 8 take exactly the 29
                            // characters that other requests fill with spaces, so the fields after
                            // them keep their positions. The date comes from OperDate, not from
                            // Memo.
                            s_in = "09" + ls_PayAmount + Space(6) + ls_posid + ls_operid + reference + Space(6) +
                                   ls_tmpDate + "H" + input.FlowNo.PadRight(76, ' ') + Space(256);
                        }
                    }
                    else
                    {
                        iResult.TransType = TransType.Cancel;
                        // Shows a message box and returns with Response 0 and no MessageText set.
                        MessageBox.Show("退货失败,请确认单号!");
                        return iResult;
                    }
                    break;
                case "I":           //查询
                    iResult.TransType = TransType.Query;
                    // With no FlowNo, an 18-character timestamp (yyyyMMddHHmmssffff) fills the
                    // 76-character field.
                    s_in = "03" + Space(12) + Space(6) + ls_posid + ls_operid + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "0":           //结算
                    iResult.TransType = TransType.Settle;
                    //结算操作
                    s_in = "14" + Space(12) + Space(6) + ls_posid + ls_operid + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "P":           //打印小票
                    iResult.TransType = TransType.PrintLast;
                    //打印小票
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    // An empty reference becomes "000000". Longer values keep their first 6
                    // characters after left-padding, so "12345678" sends "123456".
                    s_in = "12" + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + ls_posid + ls_operid + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                case "A":           //签到
                    // 18 spaces cover the amount and voucher positions (12 + 6), keeping the same
                    // offsets as other requests.
                    s_in = "35" + Space(18) + ls_posid + ls_operid + Space(29) + "H" + DateTime.Now.ToString("yyyyMMddHHmmssffff").PadRight(76, ' ') + Space(256);
                    break;
                default:
                    iResult.MessageText = "没有此交易类型";
                    return iResult;
            }

            try
            {
                returnMeault = "";
                // The old receipt is removed first, so a receipt present after the call comes from
                // this call.
                if (File.Exists(Path.Combine(Application.StartupPath, msg_SaveFile)))
                {
                    File.Delete(Path.Combine(Application.StartupPath, msg_SaveFile));
                }

                CardTrans(s_in, str);
            }
            catch (Exception e)
            {
                throw e;
            }
            returnMeault = str.ToString();

            // The first 6 characters are the result code; a reply shorter than 6 characters throws
            // here.
            string ls_RespCode = returnMeault.Substring(0, 6);

            Encoding encoding = Encoding.GetEncoding("GB2312");
            // Offsets below count GB2312 bytes, because Chinese text takes two bytes per
            // character. Bytes 6–45 hold the reply message.
            byte[] resultBytes = encoding.GetBytes(returnMeault);
            //响应信息
            string ls_msg = encoding.GetString(resultBytes, 6, 40).Trim();

            // returnbank.txt ends up holding only the latest raw reply with a marker text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnMeault + "新利测试日志\r\n");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", returnMeault + "新利测试日志");
            }

            if (!Directory.Exists(Application.StartupPath + "\\banklog"))
            {
                Directory.CreateDirectory(Application.StartupPath + "\\banklog");
            }

            // Appends each raw reply between START and END marker lines to a file named by the
            // current date (yyyy-MM-dd), so one log file accumulates per day.
            using (FileStream fileStream = new FileStream(Application.StartupPath + "\\banklog\\" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt", FileMode.Append, FileAccess.Write))
            {
                using (StreamWriter streamWriter = new StreamWriter(fileStream))
                {
                    streamWriter.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " START --------------------------");
                    streamWriter.WriteLine(returnMeault);
                    streamWriter.WriteLine("--------------------------" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " END --------------------------\r\n");
                    streamWriter.Close();
                }

                fileStream.Close();
            }


            // Only sale, void and refund read card and trace fields; other successful types return
            // the raw reply as MessageText.
            if (ls_RespCode == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //应答码 
                    string ls_lspsh = "";
                    string ls_recode = "";
                    string ls_respcode = "";
                    string tip = "";
                    string ls_reference = ""; //交易参考号

                    try
                    {
                        // Fixed byte ranges: 64–82 (returned as CardNo), 131–142, 46–51 (returned
                        // as ReferenceNo) and 89–100. A short reply makes GetString throw, which
                        // lands in the catch.
                        ls_lspsh = encoding.GetString(resultBytes, 64, 19).Trim(); //流水号
                        ls_recode = encoding.GetString(resultBytes, 131, 12); //金额
                        ls_respcode = encoding.GetString(resultBytes, 46, 6); //交易号
                        ls_reference = encoding.GetString(resultBytes, 89, 12); //参考号
                        if (ls_lspsh.Trim() == "")
                        {
                            ls_lspsh = "9999999999999999999";
                        }
                        // Parsing the 12-byte field as cents checks that it is numeric.
                        // Non-numeric text throws, and the catch returns a message with Response
                        // still 0.
                        decimal dec_amount = Math.Round(Convert.ToDecimal(ls_recode) / 100, 2);
                    }
                    catch(Exception ex)
                    {
                        iResult.MessageText = "转换截取失败：" + ex.Message;
                        return iResult;
                    }

                    // tip is always empty, so Memo looks like "123456/000012345678/". Its trailing
                    // '/' gives a third, empty part when a later cancel or refund splits it.
                    string ls_ret = ls_respcode + "/" + ls_reference + "/" + tip;
                    iResult.Response = 1;
                    iResult.CardNo = ls_lspsh;
                    iResult.Amount = input.Amount;
                    iResult.ReferenceNo = ls_respcode;
                    iResult.PrintFile = msg_SaveFile;
                    iResult.OperID = input.OperID;
                    iResult.OperName = input.OperName;
                    iResult.Memo = ls_ret;
                    iResult.MessageText = "";
                }
                else
                {
                    // Non-money transactions succeed with no card data, and the raw reply is
                    // passed back as MessageText.
                    iResult.Response = 1;
                    iResult.CardNo = "";
                    iResult.Amount = 0;
                    iResult.ReferenceNo = "";
                    iResult.PrintFile = msg_SaveFile;
                    iResult.OperID = input.OperID;
                    iResult.OperName = input.OperName;
                    iResult.Memo = "";
                    iResult.MessageText = returnMeault;
                }
            }
            else
            {
                // Response stays 0. The message is the 6-character code followed directly by bytes
                // 6–45 of the reply.
                iResult.MessageText = "交易失败，响应码：" + ls_RespCode + ls_msg;
            }
            return iResult;
        }

        /// <summary>
        /// Returns count spaces; a negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
    }
}
