/*
 * Runs one payment-terminal transaction through one of two native libraries at fixed paths.
 * Request maps each TransType to a one-letter code, and CallMeth does the rest. CallMeth first
 * settles a card type: from the end of the stored Memo for cancels and returns, fixed at "00" for
 * query, sign-in and "F", or from the FrmBankchoose064 dialog otherwise. It then builds a
 * '|'-separated request, sends "00" to the card library and "02"/"03"/"04" to the QR library, and
 * reads the reply's fields at positions that depend on the library. Response stays 0 unless the
 * reply code is "00".
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Declares no fields of its own, so every call to CallMeth depends only on the BankParm it is
    /// given and the files and dialog it touches.
    /// </summary>
    public class Bank214 :BankBase
    {
        /// <summary>
        /// 银行卡
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"c:\abc\ChaseInterface.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        private static extern uint Abmcs(string str_input, StringBuilder str_output);

        /// <summary>
        /// 二维码
        /// </summary>
        /// <param name="str_input"></param>
        /// <param name="str_output"></param>
        /// <returns></returns>
        [DllImport(@"c:\abc\ChaseInterfaceQR.dll", EntryPoint = "Abmcs", CharSet = CharSet.Ansi)]
        private static extern uint Abmcs1(string str_input, StringBuilder str_output);

        public Bank214()
        {
            this.BankCode = "214";
            this.BankName = "BMP农行接口(2017-06-07)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Maps each supported TransType to the single-letter code CallMeth switches on; PrintLast
        /// and PrintTheTrans share "P", and any other TransType returns a fresh BankParm carrying
        /// only the message, without reaching a device.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");

                case TransType.Cancel://消费撤销
                    return CallMeth(input, "D");

                case TransType.Return://隔日退货
                    return CallMeth(input, "R");

                case TransType.Query://查询余额
                    return CallMeth(input, "I");

                case TransType.SignIn://签到
                    return CallMeth(input, "A");

                case TransType.PrintLast://打印上笔
                case TransType.PrintTheTrans://打印交易
                    return CallMeth(input, "P");

                case TransType.Settle://终端结算
                    return CallMeth(input, "0");
                case TransType.lookup:
                    return CallMeth(input, "F");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }

        }

        /// <summary>
        /// 统一调银联POS接口
        /// </summary>
        /// <param name="input">入参类</param>
        /// <param name="ls_transType">传入接口调的接口</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {


            // Response is set to 1 only when the reply code is "00", so every early return below
            // reports failure, through MessageText or, when no payment method is chosen, only a
            // message box.
            BankParm output = new BankParm();

            output.Response = 0;
            string str_amount = "";


            String ls_in_str;
            String ls_posid;
            String ls_operid;
            String ls_terminal;
            // The default "11" survives only when the dialog returns something other than "银行卡01"
            // or a "POS..." value; with it neither library is called.
            String cardType = "11";
            string reference = "";


            // Fixed-width fields: each value is trimmed and right-padded with spaces, e.g. PosID
            // "1234" becomes "1234" plus 12 spaces (16 characters), and the terminal number is
            // padded to 10. A value longer than its width makes the count negative, so PadLeft in
            // Space throws ArgumentOutOfRangeException outside the try block.
            ls_posid = input.PosID.Trim() + Space(16 - input.PosID.Trim().Length);
            ls_operid = input.OperID.Trim() + Space(16 - input.OperID.Trim().Length);
            ls_terminal = input.TerminalNo.Trim() + Space(10 - input.TerminalNo.Trim().Length);

            //是否微信还是银行卡
            if (ls_transType == "D" || ls_transType == "R")
            {
                // Cancels and returns reuse the card type saved at the end of the original sale's
                // Memo ("ref/type"), e.g. "123456789012/03" gives "03", so the reversal goes to
                // the same library as the sale.
                cardType = GetLastStr(input.Memo, 2);
            }
            else if (ls_transType == "I" || ls_transType == "A" || ls_transType == "F")
            {
                // Balance query, sign-in and "F" always use the card library without asking the
                // operator.
                cardType = "00";

            }
            else
            {
                // Only pay, print and settle reach the dialog; its bankNo is checked for "银行卡01"
                // (card), a "POS/..." value (scanned code) or empty (nothing chosen).
                dotNetPOS.FrmBankchoose064 choose = new dotNetPOS.FrmBankchoose064();
                choose.ShowDialog();
                string payType = choose.bankNo;
                choose.Dispose();
                if (string.IsNullOrEmpty(payType))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (payType == "银行卡01")
                {
                    cardType = "00";
                }
                else if (payType.Substring(0, 3) == "POS")
                {
                    // The part after the first '/' is the scanned payment code, which
                    // Util.confirmPayType classifies and which is sent as the last field of a QR
                    // pay request; a value without '/' throws IndexOutOfRangeException here.
                    string[] vals = payType.Split('/');
                    reference = vals[1];
                    string str = Util.confirmPayType(reference);
                    if (string.IsNullOrEmpty(str) || str == "")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    // Alipay maps to "02", WeChat to "03" and any other non-empty result to "04";
                    // these are the three values that route to ChaseInterfaceQR.dll.
                    if (str == "支付宝")
                    {
                        cardType = "02";
                    }
                    else if (str == "微信")
                    {
                        cardType = "03";
                    }
                    else
                    {
                        cardType = "04";
                    }
                }
                else
                {
                    cardType = "11";
                }
            }
            // Receipt file path; settle switches it to settle.txt, it is deleted before the device
            // call, and it is returned in PrintFile on success.
            string ls_printFile = @"c:\abc\print.txt";  //打印签购单文件名
            ls_in_str = "";

            // sbFD starts as 2048 spaces with capacity 4096; the library overwrites it with its
            // reply, and if no library is called those spaces are what gets parsed.
            string ls_outstr = Util.Space(2048);
            string ls_POS_str = Util.Space(4096);
            StringBuilder sbFD = new StringBuilder(4096);
            sbFD.Append(ls_outstr);

            switch (ls_transType)
            {
                case "C":   //POS消费
                    output.TransType = TransType.Pay;
                    // Amount in cents, rounded to an integer and zero-padded to 12 digits: 12.34
                    // becomes 1234 and then "000000001234".
                    int intAmout = Convert.ToInt32(input.Amount * 100);
                    str_amount = intAmout.ToString().PadLeft(12, '0');
                    // The card request starts with 0; the QR form starts with 1 and appends the
                    // terminal number and the scanned code after the POS id.
                    ls_in_str = "0|" + str_amount + "|" + ls_operid + "|||" + ls_posid + "|";
                    if (cardType == "02" || cardType == "03" || cardType == "04")
                    {
                        ls_in_str = "1|" + str_amount + "|" + ls_operid + "|||" + ls_posid + "|" + ls_terminal + "|" + reference + "|";
                    }
                    break;

                case "D":  //消费撤销或退货
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime dtNow = DateTime.Now.Date;
                    DateTime dtOperDate = input.OperDate.Date; //流水日期
                    string ls_nowDate = System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + System.DateTime.Now.Day.ToString().PadLeft(2, '0') + System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');

                    // The original sale's Memo is "ref/type"; element 0 is the original reference
                    // number sent back to the device.
                    string[] arrayTemp = input.Memo.Split('/');
                    if (arrayTemp.Length >= 1)
                    {
                        string originalReferenceNo = arrayTemp[0];
                        // Whole days between today and the sale date, both truncated to midnight:
                        // 0 (same day) sends code 5, and any other value, including a negative one
                        // for a future date, marks the result as Return. For QR types both
                        // branches send the same "5" request, while for cards another day sends
                        // code 4.
                        TimeSpan ts = dtNow - dtOperDate;
                        int intDay = ts.Days;
                        str_amount = System.Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        if (cardType == "02" || cardType == "03" || cardType == "04")
                        {
                            if (intDay >= 0 && intDay < 1)
                            {
                                ls_in_str = "5|" + str_amount + "|" + ls_operid + "||" + originalReferenceNo + "|" + ls_posid + "|||";
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                ls_in_str = "5|" + str_amount + "|" + ls_operid + "||" + originalReferenceNo + "|" + ls_posid + "|||";
                            }
                        }
                        else
                        {
                            if (intDay >= 0 && intDay < 1) //不为0隔日退货
                            {
                                ls_in_str = "5|" + str_amount + "|" + ls_operid + "||" + originalReferenceNo + "|" + ls_posid + "|";
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                ls_in_str = "4|" + str_amount + "|" + ls_operid + "||" + originalReferenceNo + "|" + ls_posid + "|";
                            }
                        }

                    }
                    else
                    {
                        output.MessageText = "系统调用参数有误，请联系软件供应商！";
                        return output;
                    }

                    break;
                case "I":   //查询余额
                    output.TransType = TransType.Query;

                    if (cardType == "02" || cardType == "03" || cardType == "04")
                    {
                        output.MessageText = "没有此交易类型";
                        return output;
                    }
                    ls_in_str = "7||" + ls_operid + "|||" + ls_posid + "|";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                    break;

                case "P":    //补打印交易信息（上笔）
                    output.TransType = TransType.PrintLast;
                    str_amount = "000000000000";
                    if (cardType == "02" || cardType == "03" || cardType == "04")
                    {
                        // A non-empty ReferenceNo reprints that transaction with code 8; an empty
                        // one sends 9 to the QR library or D to the card library. ReferenceNo must
                        // not be null, since its Length is read directly.
                        if (input.ReferenceNo.Length > 0)
                        {
                            //补打印小票
                            ls_in_str = "8||" + ls_operid + "||" + input.ReferenceNo + "|" + ls_posid + "|||";
                        }
                        else
                        {
                            //查询流水
                            ls_in_str = "9||" + ls_operid + "|||" + ls_posid + "|||";
                        }
                    }
                    else
                    {
                        if (input.ReferenceNo.Length > 0)
                        {
                            //补打印小票
                            ls_in_str = "8||" + ls_operid + "||" + input.ReferenceNo + "|" + ls_posid + "|";
                        }
                        else
                        {
                            //打印最后交易信息
                            ls_in_str = "D||" + ls_operid + "|||" + ls_posid + "|";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                        }
                    }
                    break;
                case "A":   //签到
                    output.TransType = TransType.SignIn;
                    // QR requests end with three '|' where the card form ends with one, here and
                    // in the other QR branches.
                    if (cardType == "02" || cardType == "03" || cardType == "04")
                    {
                        ls_in_str = "L||" + ls_operid + "|||" + ls_posid + "|||";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                    }
                    else
                    {
                        ls_in_str = "L||" + ls_operid + "|||" + ls_posid + "|";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                    }

                    break;
                case "0":   //结算
                    output.TransType = TransType.Settle;
                    ls_printFile = @"c:\abc\settle.txt";
                    // Settle builds a request only for card types "00" and "02"-"04"; with "11"
                    // ls_in_str stays empty and no library is called.
                    if (cardType == "00")
                    {
                        ls_in_str = "9||" + ls_operid + "|||" + ls_posid + "|";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                    }
                    if (cardType == "02" || cardType == "03" || cardType == "04")
                    {
                        ls_in_str = "S||" + ls_operid + "|||" + ls_posid + "|||";  //交易类型 + “|”+交易金额+“|”+操作员+“|” +小票打印打印+“|” + 数据类型+“|”+ POS终端号
                    }
                    break;
                case "F":
                    // "F" reports TransType.Query on the output, although Request reaches it
                    // through TransType.lookup.
                    output.TransType = TransType.Query;
                    ls_in_str = "Z||" + ls_operid + "|||" + ls_posid + "|";
                    break;
                default:
                    output.MessageText = "没有此交易类型";
                    return output;
            }

            try
            {
                // Deleting the receipt first means a receipt file found afterwards is not one left
                // from an earlier transaction.
                if (File.Exists(ls_printFile))
                    File.Delete(ls_printFile);

                // Only "00" and "02"-"04" reach a library, and either reply is read back from
                // sbFD; exceptions from the native calls or file access end up as "连接银联pos失败" with
                // Response still 0.
                if (cardType == "00")
                {
                    Abmcs(ls_in_str, sbFD);
                    GLog.WriteLog("入参1：" + ls_in_str);
                }
                else if (cardType == "02" || cardType == "03" || cardType == "04")
                {
                    Abmcs1(ls_in_str, sbFD);

                    GLog.WriteLog("入参2：" + ls_in_str);
                }
                ls_POS_str = sbFD.ToString();
                GLog.WriteLog(ls_POS_str.ToString());
                if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + @"\returnbank.txt");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + @"\returnbank.txt", ls_POS_str + "MISPOS测试日志");
                }

            }
            catch (Exception ex)
            {
                string str = "连接银联pos失败:" + ex.Message;
                output.MessageText = str;
                return output;
            }

            // An empty reply fails here, while a reply with fewer '|'-separated fields than the
            // indexes read below (up to 9 for QR, 8 for card) throws IndexOutOfRangeException
            // outside the try block.
            if (ls_POS_str.Length < 1)
            {
                output.MessageText = "返回的长度为0";
                return output;
            }
            System.Text.Encoding ec = System.Text.Encoding.GetEncoding("GB2312");
            ec.GetBytes(ls_POS_str);
            string[] vals1 = ls_POS_str.Split('|');//返回值分割

            string[] vals2 = ls_POS_str.Split('|');//返回值分割
            string returnCode = string.Empty;
            string cardNo = string.Empty;
            string operTime = string.Empty;
            string referenceNo = string.Empty;
            string accountingDate = string.Empty;
            string respMsg = string.Empty;
            // The QR reply is shifted by one field (return code at 1, message at 9, against 0 and
            // 8 for cards); with card type "11" all stay empty, so returnCode is not "00" and the
            // call reports failure.
            if (cardType == "02" || cardType == "03" || cardType == "04")
            {
                returnCode = vals1[1];
                cardNo = vals1[3];
                operTime = vals1[4];
                referenceNo = vals1[5];
                respMsg = vals1[9];
            }
            else if (cardType == "00")
            {
                returnCode = vals1[0];
                cardNo = vals1[2];
                operTime = vals1[3];
                referenceNo = vals1[4];
                respMsg = vals1[8];
            }
            if (returnCode == "00") //交易成功
            {
                // For pay, cancel and return, Memo becomes "reference/cardType", e.g.
                // "123456789012/02", the shape the cancel and return branches read back.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R") //消费、消费撤销、退货
                {
                    // An empty card number is replaced by twenty nines, so CardNo is never blank
                    // on success.
                    if (cardNo.Trim().Length == 0)
                    {
                        cardNo = "99999999999999999999";
                    }
                    string memo = referenceNo + "/" + cardType;
                    decimal amount = Math.Round(Convert.ToDecimal(operTime) / 100, 2);

                    output.Response = 1;
                    output.CardNo = cardNo;
                    output.Amount = input.Amount;
                    output.ReferenceNo = referenceNo;
                    output.PrintFile = ls_printFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = memo;
                    output.MessageText = "";
                    output.OperDate = System.DateTime.Now;
                    // payway and payname follow the card type; "11" never gets here because its
                    // reply check fails first.
                    if (cardType == "00")
                    {
                        output.payway = UnionPayType.YL1;
                        output.payname = "银联|银联卡";
                    }
                    else if (cardType == "02")
                    {
                        output.payway = UnionPayType.YL2;
                        output.payname = "银联|支付宝";
                    }
                    else if (cardType == "03")
                    {
                        output.payway = UnionPayType.YL3;
                        output.payname = "银联|微信";
                    }
                    else if (cardType == "04")
                    {
                        output.payway = UnionPayType.YL4;
                        output.payname = "银联|银联码";
                    }
                }
                else
                {
                    // Query, sign-in, print, settle and "F" succeed with amount 0 and empty card,
                    // reference and memo; only the receipt path and operator are kept.
                    output.Response = 1;
                    output.CardNo = "";
                    output.Amount = 0;
                    output.ReferenceNo = "";
                    output.PrintFile = ls_printFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = "";
                    output.MessageText = "";
                }
            }
            else
            {
                // The failure text joins the reply code and the device message with nothing
                // between them.
                output.MessageText = "交易失败，响应码：" + returnCode + respMsg;
            }

            return output;
        }

        /// <summary>
        /// Returns count spaces; 0 gives an empty string and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string ls_space = string.Empty;
            ls_space = string.Empty.PadLeft(count, ' ');
            return ls_space;
        }
        /// <summary>
        /// Returns the last num characters, e.g. ("123456789012/03", 2) gives "03"; a string no
        /// longer than num comes back unchanged, and a null str throws NullReferenceException.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int j = 0;
            if (str.Length > num)
            {
                j = str.Length - num;
                str = str.Substring(j, num);
            }
            return str;
        }
    }
}
