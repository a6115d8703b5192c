/*
 * Runs bank card transactions through two native libraries that exchange pipe-delimited text.
 * Request maps each TransType to a one-letter code. CallMeth uses that code to build a request
 * string, call one of the two Abmcs entry points and turn the pipe-delimited reply into a
 * BankParm. The link type chooses the library, the request layout and the reply field offsets:
 * "00" is card swipe and "01" is a POS device. Sales, prints and settles get it from an operator
 * dialog, cancels and returns from the last two characters of the sale's Memo, and query, sign-in
 * and lookup always use "00". A successful sale writes Memo as reference/amount/link type, which a
 * later cancel splits to recover the original trace, amount and link.
 */
using dotNetPOS;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// BMP农行接口(2.12)
    /// </summary>
    public class Bank071 : BankBase
    {
        /// <summary>
        /// 刷卡方式交易
        /// </summary>
        [DllImport(@"c:\abc\ChaseInterface.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        /// <summary>
        /// POS方式交易
        /// </summary>
        [DllImport(@"c:\abc\ChaseInterfaceQR.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        private static extern uint Abmcs1(string str_input, StringBuilder str_output);

        /// <summary>
        /// 初始化一个Bank071类的新实例
        /// </summary>
        public Bank071()
        {
            this.BankCode = "071";
            this.BankName = "BMP农行接口(2.12)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// 调用银联通讯组件
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Turns the caller's transaction type into the single-letter code that CallMeth
            // switches on. Both print kinds share "P". Any type not listed returns a new BankParm
            // that carries only a "no such interface" message.
            switch (input.TransType)
            {
                case TransType.Pay:  // 消费
                    return this.CallMeth(input, "C");

                case TransType.Cancel: // 当天交易撤销
                    return this.CallMeth(input, "D");

                case TransType.Return: // 历史交易撤销
                    return this.CallMeth(input, "R");

                case TransType.Query: // 查询
                    return this.CallMeth(input, "I");

                case TransType.SignIn:  // 签到
                    return this.CallMeth(input, "A");

                case TransType.PrintLast: // 打印最后一笔
                case TransType.PrintTheTrans: // 打印指定交易
                    return this.CallMeth(input, "P");

                case TransType.Settle:
                    return CallMeth(input, "0"); // 批结

                case TransType.lookup: // 查询交易(农行扩展)
                    return this.CallMeth(input, "F");

                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 调用银联组件通讯函数，依据交易类型发送不同内容，并获取响应返回结果
        /// </summary>
        /// <param name="input">输入数据</param>
        /// <returns>输出数据</returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and is set to 1 only after a "00" reply. Every early return
            // below leaves it at 0.
            BankParm OutData = new BankParm();
            OutData.Response = 0;
            string recvMsgBuf = string.Empty;
            string fun_outmsg = string.Empty;
            string sequenceverify;
            // This two-decimal text is only a default. Sale and cancel replace it with twelve cent
            // digits, and print replaces it with twelve zeros.
            string handleAmt = input.Amount.ToString("f2");

            #region 调用BankOne的BMP银行动态库(添加2012-9-22)

            // The terminal and operator IDs are trimmed and right-padded with spaces to 16
            // characters, and the merchant number to 10. For example, PosID "P01" becomes "P01"
            // followed by 13 spaces.
            string posid = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            string merchantid = input.TerminalNo.Trim() + Space(10 - input.TerminalNo.Trim().Length);
            // "11" is a fallback that matches neither library branch below. If it survives, no
            // native call is made, the reply stays the 2048-space buffer, no field is read, and
            // the result fails with an empty response code.
            string LinkType = "11";
            string devicetype = "";

            // Cancels and returns reuse the original sale's link type, taken from the last two
            // characters of its Memo. For example, "000123/12.34/01" gives "01", so the reversal
            // goes through the same library.
            if (ls_transType == "D" || ls_transType == "R")
            {
                LinkType = this.GetLastStr(input.Memo, 2);
            }
            else
            {
                // 交易时选择用卡方式 2012-11-19 
                if (ls_transType == "I" || ls_transType == "A" || ls_transType == "F")
                {
                    LinkType = "00"; //默认刷卡
                }
                else
                {
                    // Sale, print and settle ask the operator for a payment method. Closing the
                    // dialog without a choice returns before any native call.
                    FrmBankchoose064 dlg1 = new FrmBankchoose064();
                    dlg1.ShowDialog();
                    string PayType = dlg1.bankNo;
                    if (string.IsNullOrEmpty(PayType))
                    {
                        System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                        return OutData;
                    }

                    // "银行卡01" selects swipe. A choice starting with "POS" selects the POS library,
                    // and its text after the first '/' becomes the device type sent with POS
                    // sales; for example, "POS/2" gives devicetype "2".
                    switch (PayType)
                    {
                        case "银行卡01":
                            LinkType = "00";
                            break;
                        default:
                            if (PayType.Substring(0, 3) == "POS")
                            {
                                LinkType = "01";
                                string[] payTypes = PayType.Split('/');
                                devicetype = payTypes[1];
                            }
                            else
                            {
                                LinkType = "11";
                            }
                            break;
                    }
                }
            }

            // Print, query and lookup use print.txt, and settle switches to settle.txt. This path
            // is returned as PrintFile on success.
            string fileName = @"c:\abc\print.txt";

            string sendMsgBuf = "";
            // The output StringBuilder holds 2048 spaces in a 4096-character capacity, which gives
            // the native function a buffer to write into. If no call is made, those spaces are
            // what gets parsed.
            recvMsgBuf = Util.Space(2048); //作为返回数据的临时变量先用空格充满该变量。
            fun_outmsg = Util.Space(4096);
            StringBuilder outMsg = new StringBuilder(4096);
            outMsg.Append(recvMsgBuf);
            switch (ls_transType)
            {
                case "C": // 消费
                    OutData.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds any fraction of a cent to the nearest
                    // integer, with ties going to even.
                    string consumptionAmt = Convert.ToInt32(input.Amount * 100).ToString();
                    handleAmt = consumptionAmt.PadLeft(12, '0'); //为了动态库的整型，进行浮点型转换
                    // A swipe sale starts with code "0". The empty fields between the operator and
                    // the terminal keep the positional layout.
                    sendMsgBuf = "0|" + handleAmt + "|" + operid + "|||" + posid + "|"; // 消费

                    if (LinkType == "01")
                    {
                        // A POS sale uses code "1" and appends the merchant number and the device
                        // type.
                        sendMsgBuf = "1|" + handleAmt + "|" + operid + "|||" + posid + "|" + merchantid + "|" + devicetype + "|"; 
                    }
                    break;

                case "D":
                case "R":
                    OutData.TransType = TransType.Cancel;
                    // postDate is today and date is the original sale's day. Their whole-day
                    // difference decides whether this is a same-day or a historical reversal.
                    DateTime postDate = System.DateTime.Now.Date;
                    DateTime date = input.OperDate.Date;
                    sequenceverify = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0');
                    sequenceverify = sequenceverify + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');
                    // A successful sale writes Memo as refNo/amount/linkType, so element 0 is the
                    // original host trace and element 1 the original paid amount. A Memo with
                    // fewer than two parts returns a parameter error before any call.
                    string[] payTyp = input.Memo.Split('/');
                    string voucher = string.Empty;

                    if (payTyp.Length >= 2)
                    {
                        string memo1 = payTyp[0]; //原交易流水
                        voucher = payTyp[1]; //原交易付款总额

                        // t is 0 for a sale made today. A later OperDate gives a negative t, which
                        // is handled like an older sale.
                        TimeSpan span = postDate - date;
                        int t = span.Days;
                        string consumptionAm = (Convert.ToInt32(input.Amount * 100)).ToString();

                        handleAmt = consumptionAm.PadLeft(12, '0');
                        // On the POS link, same-day and older reversals both send code "5" with
                        // three trailing empty fields. Only the reported TransType differs: Cancel
                        // or Return.
                        if (LinkType == "01")
                        {
                            if (t >= 0 && t < 1) //判断是否为当天交易 
                            {
                                sendMsgBuf = "5" + "|" + handleAmt + "|" + operid + "||" + memo1 + "|" + posid + "|||";//当天消费撤销
                            }
                            else
                            {
                                OutData.TransType = TransType.Return;
                                sendMsgBuf = "5" + "|" + handleAmt + "|" + operid + "||" + memo1 + "|" + posid + "|||";//当天消费撤销
                            }
                        }
                        else
                        {
                            if (t >= 0 && t < 1) //判断是否为当天交易 
                            {
                                //消费撤销
                                if (input.Amount == Convert.ToDecimal(voucher))
                                {
                                    sendMsgBuf = "5" + "|" + handleAmt + "|" + operid + "||" + memo1 + "|" + posid + "|";//当天消费撤销
                                }
                                else
                                {
                                    sendMsgBuf = "4" + "|" + handleAmt + "|" + operid + "||" + memo1 + "|" + posid + "|"; //历史消费撤销
                                }
                            }
                            else
                            {
                                OutData.TransType = TransType.Return;
                                sendMsgBuf = "4" + "|" + handleAmt + "|" + operid + "||" + memo1 + "|" + posid + "|"; //历史消费撤销
                            }
                        }
                    }
                    else
                    {
                        OutData.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return OutData;
                    }
                    break;

                case "I":
                    OutData.TransType = TransType.Query;
                    if (LinkType == "01")
                    {
                        OutData.MessageText = "没有此交易类型";
                        return OutData;
                    }
                    // Query code "7" carries no amount, only the operator and terminal.
                    sendMsgBuf = "7||" + operid + "|||" + posid + "|";
                    break;

                case "P":
                    OutData.TransType = TransType.PrintLast;

                    handleAmt = "000000000000";
                    // With a reference number, code "8" targets that transaction. Without one, the
                    // POS link sends "9" and the swipe link sends "D". POS requests end with three
                    // extra empty fields.
                    if (LinkType == "01")
                    {
                        if (input.ReferenceNo.Length > 0)
                        {
                            sendMsgBuf = "8||" + operid + "||" + input.ReferenceNo + "|" + posid + "|||";
                        }
                        else
                        {
                            sendMsgBuf = "9||" + operid + "|||" + posid + "|||";
                        }
                        break;
                    }

                    if (input.ReferenceNo.Length > 0)
                    {
                        sendMsgBuf = "8||" + operid + "||" + input.ReferenceNo + "|" + posid + "|";
                    }
                    else
                    {
                        sendMsgBuf = "D||" + operid + "|||" + posid + "|";
                    }
                    break;

                case "A":
                    OutData.TransType = TransType.SignIn;
                    if (LinkType == "01")
                    {
                        sendMsgBuf = "L||" + operid + "|||" + posid + "|||";
                    }
                    else
                    {
                        sendMsgBuf = "L||" + operid + "|||" + posid + "|";
                    }
                    break;

                case "F":

                    OutData.TransType = TransType.Query;
                    // Lookup uses code "Z" on the swipe link.
                    sendMsgBuf = "Z||" + operid + "|||" + posid + "|";
                    break;
                case "0":
                    OutData.TransType = TransType.Settle;
                    // Settle writes to settle.txt. Swipe sends "9" and POS sends "S".
                    fileName = @"c:\abc\settle.txt";
                    if (LinkType == "00")
                    {
                        sendMsgBuf = "9||" + operid + "|||" + posid + "|";
                    }
                    if (LinkType == "01")
                    {
                        sendMsgBuf = "S||" + operid + "|||" + posid + "|||";
                    }

                    break;
                default:
                    OutData.MessageText = "没有此交易类型";
                    return OutData;
            }


            try
            {
                //如果打印文件存在就删除
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                // Only links "00" and "01" reach a native library, and the request is logged after
                // the call returns.
                if (LinkType == "00")
                {
                    Abmcs(sendMsgBuf, outMsg);
                    GLog.WriteLog($"入参1：{sendMsgBuf}");
                }
                else if (LinkType == "01")
                {
                    Abmcs1(sendMsgBuf, outMsg);
                    GLog.WriteLog($"入参2：{sendMsgBuf}");
                }
                fun_outmsg = outMsg.ToString();

                GLog.WriteLog(fun_outmsg.ToString());

                if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
                    File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                else
                    File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", fun_outmsg + "MISPOS测试日志");
            }
            catch (Exception ex)
            {
                // Any exception in this block, such as a missing library or a file error, returns
                // a failure that carries the exception text.
                string errMessage = "连接银联pos失败:" + ex.Message;
                OutData.MessageText = errMessage;
                return OutData;
            }

            if (fun_outmsg.Length < 1)
            {
                OutData.MessageText = "返回的长度为0";
                return OutData;
            }
            else
            {
                Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");
                encoding.GetBytes(fun_outmsg);

                // The reply is pipe-delimited. The POS layout has one extra leading field, so the
                // code, card number, serial, reference and message sit at indexes 1, 3, 4, 5 and
                // 9. In the swipe layout they sit at 0, 2, 3, 4 and 8.
                string[] recvMsg = fun_outmsg.Split('|');

                string respCode = string.Empty;
                string pan = string.Empty;
                string merchantseriasNO = string.Empty;
                string refNo = string.Empty;
                string respMsg = string.Empty;
                if (LinkType == "01") //pos
                {
                    respCode = recvMsg[1];
                    pan = recvMsg[3];
                    merchantseriasNO = recvMsg[4];
                    refNo = recvMsg[5];
                    respMsg = recvMsg[9];
                }
                else if (LinkType == "00") //刷卡
                {
                    respCode = recvMsg[0];
                    pan = recvMsg[2];
                    merchantseriasNO = recvMsg[3];
                    refNo = recvMsg[4];
                    respMsg = recvMsg[8];
                }

                // Only "00" counts as success. Any other code is combined with the reply message
                // into MessageText.
                if (respCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        if (pan.Trim().Length == 0)
                        {
                            // A blank card number is replaced by twenty 9s, so CardNo is never
                            // empty on success.
                            pan = "99999999999999999999";
                        }

                        // The amount is rounded to two decimals and Memo becomes
                        // refNo/amount/linkType, for example "000123/12.34/00". This is exactly
                        // what the cancel path splits and what GetLastStr reads the link type
                        // from.
                        string handleAm = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        string memo = refNo + "/" + handleAm + "/" + LinkType;   //主机流水/银行卡支付额/类型（00:刷卡 01:POS）

                        OutData.Response = 1;
                        OutData.CardNo = pan;
                        OutData.Amount = input.Amount;
                        OutData.ReferenceNo = refNo;
                        OutData.PrintFile = fileName;
                        OutData.OperID = input.OperID;
                        OutData.OperName = input.OperName;
                        OutData.Memo = memo;
                        OutData.MessageText = "";
                        OutData.OperDate = DateTime.Now;
                    }
                    else
                    {
                        // Non-money transactions succeed without a card, amount or reference, but
                        // PrintFile still points at the print or settle file.
                        OutData.Response = 1;
                        OutData.CardNo = "";
                        OutData.Amount = 0;
                        OutData.ReferenceNo = "";
                        OutData.PrintFile = fileName;
                        OutData.OperID = input.OperID;
                        OutData.OperName = input.OperName;
                        OutData.Memo = "";
                        OutData.MessageText = "";
                    }
                }
                else
                {
                    OutData.MessageText = $"交易失败，响应码：{respCode}{respMsg}";
                }
            }

            return OutData;

            #endregion
        }

        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count">出入长度</param>
        /// <returns>string</returns>
        protected string Space(int count)
        {
            // Pads an empty string to count spaces, so a count of 0 gives an empty string.
            string space = string.Empty.PadLeft(count, ' ');

            return space;
        }
        /// <summary>
        /// 获取str后几位字符
        /// </summary>
        /// <param name="str">被截取的字符串</param>
        /// <param name="num">截取位数</param>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters; for example, ("000123/12.34/01", 2) gives "01". A
            // string no longer than num is returned whole.
            int startInd = 0;
            if (str.Length > num)
            {
                startInd = str.Length - num;
                str = str.Substring(startInd, num);
            }
            return str;
        }
    }
}
