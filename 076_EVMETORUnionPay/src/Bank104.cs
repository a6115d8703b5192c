/*
 * Runs the same terminal transaction set as the other interface through `bankallOuter`, with a
 * wider request and extra reply handling. `Request` maps `TransType` to a terminal code.
 * `CallMeth` reads an application-type prefix from Bank104.ini beside the executable and prepends
 * it to the request. After the call it records the raw reply in returnbank.txt under the startup
 * folder. A successful pay, void or refund also writes the voucher and reference pair to
 * returnbank_ex.txt. Failure messages include 40 bytes of error text taken from the reply, and
 * `PrintFile` points at a fixed receipt path.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银行接口104：中信银行银联商务MIS接口(v20180424)
    /// </summary>
    public class Bank104 : BankBase
    {
        /// <summary>
        /// Native entry point in posinfOuter.dll; the reply is written into the supplied
        /// `StringBuilder`, and its int return value is not read.
        /// </summary>
        [DllImport(@"C:\gmc\posinfOuter.dll", EntryPoint = "bankallOuter")]
        private static extern int bankallOuter(StringBuilder request, StringBuilder response);

        /// <summary>
        /// Fixes the identifiers this interface reports through `BankBase`.
        /// </summary>
        public Bank104()
        {
            BankCode = "104";
            BankName = "中信银行银联商务MIS接口(v20180424)";
        }

        /// <summary>
        /// Same code mapping as the other interface; an unsupported type returns a message-only
        /// `BankParm` without calling the DLL.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    //付款
                    return this.CallMeth(input, "000");
                case TransType.Cancel:
                    //撤销
                    return this.CallMeth(input, "001");
                case TransType.Return:
                    //退货
                    return this.CallMeth(input, "002");
                case TransType.Query:
                    //余额查询
                    return this.CallMeth(input, "003");
                case TransType.SignIn:
                    //签到
                    return this.CallMeth(input, "005");
                //交易明细查询
                case TransType.PrintLast:
                // Both print kinds send "004", and the result reports `PrintTheTrans`.
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "004");
                case TransType.Settle:
                    //结算
                    return this.CallMeth(input, "006");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Builds a new `BankParm`; every early return leaves `Response` at 0 with the reason in
        /// `MessageText`.
        /// </summary>
        public BankParm CallMeth(BankParm input, String ls_transType)
        {
            BankParm bp = new BankParm();
            bp.Response = 0;

            String amt = string.Empty;

            // The ini file is looked up in the application's startup folder, not the working
            // directory.
            String iniPath = Path.Combine(Application.StartupPath, "Bank104.ini");
            // Without the key, "00" is used; a value of another length shifts every request field
            // after it.
            string vAppType = BankIniFileHelper.GetLocalSysParam("Bank104", "AppType", "00", iniPath);//银联交易类型

            // `PadRight` does not truncate, so an ID over 8 characters widens the request.
            String cpos_id = input.PosID.PadRight(8, ' ');
            String coper_id = input.OperID.PadRight(8, ' ');
            // Fixed receipt location, deleted before each terminal call and returned as
            // `PrintFile` on success.
            String ls_path = "C:\\gmc\\receipt.txt";
            String ls_cent = "";
            String ls_out = Util.Space(2048);
            StringBuilder ls_value = new StringBuilder();
            ls_value.Append(ls_out);
            // Blank placeholders of width 6, 8 and 12 keep the layout fixed when no original
            // transaction is referenced.
            string vRefNo = "".PadRight(6, ' ');
            string vPosTime = "".PadRight(8, ' ');
            string vIssueRef = "".PadRight(12, ' ');
            string vDateTime = "";
            // Three random digits, each 0 to 8 because `Next(9)` excludes 9.
            Random rnd = new Random();
            while (vDateTime.Length < 3)
            {
                vDateTime += Convert.ToString(rnd.Next(9));
            }
            string vStuffRenbenor = "".PadRight(50, ' ');
            // A 40-space trailing field that only this interface appends.
            string vMaiInfo = "".PadRight(40, ' ');
            //组合发送报文
            switch (ls_transType)
            {
                case "000"://付款
                    bp.TransType = TransType.Pay;
                    // Cents padded to 12 digits: 0.5 becomes 50 and then "000000000050". The value
                    // is rounded by `Convert.ToInt32`, and `OverflowException` escapes uncaught
                    // for amounts beyond Int32 range.
                    amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // With the default prefix, the request is 2+8+8+3+12+8+12+6+3+50+40 = 152
                    // characters.
                    ls_cent = (vAppType + cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                    break;
                case "001"://撤销
                case "002"://退货
                    // Starts as `Cancel`; switched to `Return` below when the original date is not
                    // today.
                    bp.TransType = TransType.Cancel;
                    DateTime nowDate = System.DateTime.Now.Date;
                    DateTime inputDate = input.OperDate.Date;
                    TimeSpan spanDate = nowDate - inputDate;
                    int Days = spanDate.Days;
                    // Eight digits: the year, then the month and day, each zero-padded.
                    vPosTime = inputDate.Year.ToString() + inputDate.Month.ToString().PadLeft(2, '0') + inputDate.Day.ToString().PadLeft(2, '0');
                    // Fewer than two parts leaves `ls_cent` empty, and the request is rejected
                    // after the switch.
                    String[] ls_memos = input.Memo.Split('/');
                    if (ls_memos.Length >= 2)
                    {
                        // Matches the "voucher/reference" `Memo` written on success: 6 and 12
                        // characters, filling these fields exactly.
                        vRefNo = ls_memos[0];
                        vIssueRef = ls_memos[1];//交易参考号
                        amt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // Today's original gives Days 0 and sends "001"; yesterday's gives 1 and
                        // sends "002" whichever code was requested, and a negative span also takes
                        // "002".
                        if (Days >= 0 && Days < 1) // 表示当日的退款
                        {
                            ls_cent = (vAppType + cpos_id + coper_id + "001" + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                        }
                        else
                        {
                            bp.TransType = TransType.Return;
                            ls_cent = (vAppType + cpos_id + coper_id + "002" + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                        }
                    }
                    break;
                case "003"://余额查询
                    bp.TransType = TransType.Query;
                    amt = "000000000000";
                    ls_cent = (vAppType + cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                    break;
                case "004":
                    //交易明细查询
                    bp.TransType = TransType.PrintTheTrans;
                    amt = "000000000000";
                    ls_cent = (vAppType + cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                    break;
                case "005":
                    //签到
                    bp.TransType = TransType.SignIn;
                    amt = "000000000000";
                    ls_cent = (vAppType + cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                    break;
                case "006":
                    //结算
                    bp.TransType = TransType.Settle;
                    amt = "000000000000";
                    ls_cent = (vAppType + cpos_id + coper_id + ls_transType + amt + vPosTime + vIssueRef + vRefNo + vDateTime + vStuffRenbenor + vMaiInfo);
                    break;
                default:
                    bp.MessageText = "没有此交易类型";
                    return bp;
            }

            // Reached only when a void or refund lacked a usable `Memo`.
            if ("" == ls_cent)
            {
                bp.MessageText = "系统调用参数有误，请联系软件供应商！";
                return bp;
            }
            try
            {
                // Clearing the receipt first means the path returned on success holds nothing left
                // from an earlier call unless the file is written again.
                if (File.Exists(ls_path)) File.Delete(ls_path);
                // DLL load or call failures throw and are caught below.
                bankallOuter(new StringBuilder(ls_cent), ls_value);
                ls_out = ls_value.ToString();
                GLog.WriteLog(ls_out.ToString());
            }
            catch (Exception ex)
            {
                String msg = ("连接银联pos失败:" + ex.Message);
                bp.MessageText = msg;
                return bp;
            }

            // Both branches write the same text, and `WriteAllText` replaces existing content, so
            // the file holds only the latest call's code and reply.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", "请求指令：[" + ls_transType + "]" + ls_value + "//" + ls_out + "----测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", "请求指令：[" + ls_transType + "]" + ls_value + "//" + ls_out + "----测试日志");
            }

            // A reply that trims to nothing counts as no answer; the log file above is still
            // written.
            if (ls_out.Trim().Length < 1)
            {
                bp.MessageText = "返回的长度为0";
                return bp;
            }
            //bResponseCode:"00" （批准交易）
            //报文内容接受到的返回结果进行比较判断交易情况

            #region splitout

            Encoding GBK = Encoding.GetEncoding("GB2312");
            //将字符串写入Byte[]
            Byte[] bytes_out = GBK.GetBytes(ls_out);
            // Offsets are GB2312 byte positions: bytes 0–1 are the result code and bytes 44–83 the
            // error text. These two reads sit outside any try, so a reply under 84 bytes throws
            // out of the method.
            string ls_result_code = GBK.GetString(bytes_out, 0, 2);
            string bError = GBK.GetString(bytes_out, 44, 40);
            #endregion

            if (ls_result_code == "00")
            {
                #region ls_transType
                // Only pay, void and refund replies carry card and voucher fields.
                if (ls_transType == "000" || ls_transType == "001" || ls_transType == "002")
                {
                    String cardno = "", refno = "", posflush = "", idno = "";
                    try
                    {
                        // Card number bytes 6–25, voucher 26–31, reference 32–43, second reference
                        // 123–134; a blank card number is kept as-is here.
                        cardno = GBK.GetString(bytes_out, (6), 20);
                        refno = GBK.GetString(bytes_out, 32, 12);
                        posflush = GBK.GetString(bytes_out, (26), 6);
                        idno = GBK.GetString(bytes_out, 123, 12);
                    }
                    catch (Exception ex)
                    {
                        // Raised when the reply is shorter than 135 bytes.
                        bp.MessageText = ("转换截取失败：" + ex.Message);
                        return bp;
                    }
                    // "voucher/reference" is what a later void or refund splits on "/".
                    String memo = posflush + "/" + idno;
                    // Overwritten on every successful money-moving call with the `Memo` value just
                    // built.
                    if (File.Exists(Application.StartupPath + "\\returnbank_ex.txt"))
                    {
                        File.Delete(Application.StartupPath + "\\returnbank_ex.txt");
                        File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", "凭证号/交易参考号：" + memo + " ----测试日志");
                    }
                    else
                    {
                        File.WriteAllText(Application.StartupPath + "\\returnbank_ex.txt", "凭证号/交易参考号：" + memo + " ----测试日志");
                    }
                    //Response 0:失败；1:成功；2:补证特殊交易
                    bp.Response = 1;
                    bp.CardNo = cardno;
                    bp.Amount = input.Amount;
                    bp.ReferenceNo = posflush;
                    bp.PrintFile = ls_path;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    //银联Memo=凭证号+"/"+交易参考号
                    bp.Memo = memo;
                    bp.MessageText = "";
                    // A later void or refund compares this date with today's to choose "001" or
                    // "002".
                    bp.OperDate = DateTime.Now;
                }
                #endregion
                else
                {
                    // Non-payment types succeed with empty card fields and `Amount` set to 0.
                    bp.Response = 1;
                    bp.CardNo = "";
                    bp.Amount = 0;
                    bp.ReferenceNo = "";
                    bp.PrintFile = ls_path;
                    bp.OperID = input.OperID;
                    bp.OperName = input.OperName;
                    bp.Memo = "";
                    bp.MessageText = "";
                }
            }
            else
            {
                // `Response` stays 0; the message joins the result code with the 40-byte error
                // text from the reply.
                bp.MessageText = ("交易失败，响应码：[" + ls_result_code + "]，错误原因:" + bError);
            }
            return bp;
        }
    }
}
