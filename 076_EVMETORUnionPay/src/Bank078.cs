/*
 * Drives a card terminal and a scan-code payment module through two native DLL entry points. It
 * turns a BankParm request into a fixed-width text record and parses the fixed-width reply back
 * into a BankParm. Request maps the caller's TransType to a one-letter code, and CallMeth chooses
 * the card path or the scan path from a three-digit card type. For a new payment the cashier picks
 * that type in a dialog; for cancel or refund it is read from the last three characters of the
 * stored Memo; other operations use the card path. Successful payments write that card type, plus
 * the identifiers a later cancel needs, back into Memo.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 078:甘肃银行MISPOS
    /// 银行卡交易调用MisPos.dll，扫码交易（微信、支付宝）调用tlScan.dll
    /// </summary>
    public class Bank078 : BankBase
    {
        public Bank078()
        {
            BankCode = "078";
            BankName = "甘肃银行MISPOS";
        }
        #region 调用核心方法

        /// <summary>
        /// Card-terminal entry point. CallMeth passes the fixed-width request string and a
        /// StringBuilder it has prefilled with 2024 spaces for the reply, and it never reads the
        /// uint result.
        /// </summary>
        [DllImport("c:\\gmc\\landi\\MisPos.dll", EntryPoint = "BankTrans")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);


        /// <summary>
        /// Scan-code entry point, with the same shape as BankTrans. CallMeth calls it once per scan
        /// transaction, and a second time when the first reply's code is 3045.
        /// </summary>
        [DllImport("c:\\gmc\\tlScanDllV1.0.0.4Release\\tlScan.dll", EntryPoint = "tlScanTrans")]
        static extern uint tlScanTrans(string ls_str_in, StringBuilder ls_str_out);

        #endregion
        #region 调用POS核心方法
        /// <summary>
        /// 按交易类型发起交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            BankParm output = new BankParm();
            // Each TransType maps to the one-letter code that CallMeth branches on, and PrintLast
            // and PrintTheTrans share "P". An unmapped type returns a fresh BankParm with only
            // MessageText set.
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
                    output.MessageText = "没有此接口";
                    break;
            }
            return output;
        }
        /// <summary>
        /// 向MISPOS或扫码接口发起交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            MIS_POS_STR misData = new MIS_POS_STR();//银行卡数据
            MIS_POS_STR1 misData1 = new MIS_POS_STR1();//扫码数据
            string ret = String.Empty;
            // Response stays 0 (failure) unless a success code is parsed, so every early return
            // below reports failure.
            output.Response = 0;
            string ls_amount = String.Empty;
            // Pads the trimmed IDs to exactly 8 characters. Space throws
            // ArgumentOutOfRangeException for a negative count, so an ID longer than 8 characters
            // after trimming fails here, before any request is sent.
            string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string lrc = "";
            // Builds three random digits for the record trailer, each from 0 to 8 because Next(9)
            // excludes 9, for example "471".
            Random ran = new Random();
            while (lrc.Length < 3)
            {
                lrc += ran.Next(9);
            }
            misData.lrc = lrc.ToString();
            misData.posid = ls_posid;
            misData.operid = ls_operid;
            string templog = "c:\\gmc\\landi\\P_TackSingle.txt";
            string request_str = "";
            string response_str = Space(1024);
            StringBuilder ls_out = new StringBuilder(Space(2024));
            // Blank-fills every optional card field to its fixed width so the concatenated record
            // keeps its layout when a transaction type leaves them unset: amount 12, date 8,
            // reference 12, trace 6, track 2 is 37 and track 3 is 104.
            misData.amount = Space(12).ToString();
            misData.old_date = Space(8).ToString();
            misData.old_reference = Space(12).ToString();
            misData.old_trace = Space(6).ToString();
            misData.trk2 = Space(37).ToString();
            misData.trk3 = Space(104).ToString();
            // The default "111" matches neither the card check nor the scan check. A dialog choice
            // other than card, WX or ZF therefore falls through to the "未选择交易！" result at the end.
            string cardType = "111";
            string a001Paycode = "";

            if (ls_transType == "D" || ls_transType == "R")
            {
                // A cancel or refund recovers its path from the last three characters of the
                // original Memo. For example, "@/123456/000" yields "000", and GetLastStr returns
                // a Memo shorter than three characters whole.
                cardType = GetLastStr(input.Memo, 3);
            }
            else if (ls_transType == "C")
            {
                // The dialog's bankNo selects the path. The exact text 银行卡 selects the card path,
                // and a value starting with WX or ZF selects scan type 001 or 002. A WX or ZF
                // value must contain a '/' followed by the scanned pay code, as in "WX/<code>",
                // because index 1 of the split is read.
                dotNetPOS.FrmBankchoose073 aa = new dotNetPOS.FrmBankchoose073();
                aa.ShowDialog();
                string Paytype = aa.bankNo;
                // Closing the dialog without a choice returns Response 0 with MessageText unset,
                // so the message box is the only feedback.
                if (string.IsNullOrEmpty(Paytype))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return output;
                }
                if (Paytype == "银行卡")
                {
                    cardType = "000";
                }
                if (Paytype.Substring(0, 2) == "WX")
                {
                    cardType = "001";
                    string[] paycode = Paytype.Split('/');
                    a001Paycode = paycode[1];

                }
                if (Paytype.Substring(0, 2) == "ZF")
                {
                    cardType = "002";
                    string[] paycode = Paytype.Split('/');
                    a001Paycode = paycode[1];
                }
            }
            else
            {
                cardType = "000";//查询的时候默认刷卡
            }

            if (cardType == "000")
            {
                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        // Converts the amount to hundredths and zero-pads it to 12 digits. For
                        // example, 12.34 becomes 1234 and then "000000001234"; Convert.ToInt32
                        // rounds any third decimal to the nearest integer.
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        ret = ls_amount.PadLeft(12, '0');
                        misData.amount = ret;
                        misData.trans = "00";
                        break;
                    case "D":
                    case "R":
                        output.TransType = TransType.Cancel;
                        DateTime systime = DateTime.Now;
                        DateTime next = systime.Date;
                        DateTime last = input.OperDate.Date;
                        // Builds the original date as an eight-digit year-month-day string; only
                        // the refund branch sends it.
                        string ls_datetime = last.Year.ToString() + last.Month.ToString().PadLeft(2, '0') + last.Day.ToString().PadLeft(2, '0');
                        // Counts the whole days from the original operation date to today. A value
                        // of 0 sends a same-day void (trans "01"). Any other value, including a
                        // negative one for a future date, sends a refund (trans "02") and turns
                        // output.TransType into Return. An original date two days back gives 2, so
                        // it becomes a refund.
                        TimeSpan ts = next - last;
                        int istimespan = ts.Days;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        ret = ls_amount.PadLeft(12, '0');
                        if (istimespan >= 0 && istimespan < 1)
                        {//当天
                            output.TransType = TransType.Cancel;
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                            ret = ls_amount.PadLeft(12, '0');
                            misData.amount = ret;
                            misData.trans = "01";
                            // A card-payment Memo "@/123456/000" gives Sztemp[1] = "123456" as the
                            // original trace. A Memo without a '/' throws
                            // IndexOutOfRangeException, and this is outside any try.
                            string[] Sztemp = input.Memo.Split('/');
                            misData.old_trace = Sztemp[1].ToString();
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                            ret = ls_amount.PadLeft(12, '0');
                            misData.amount = ret;
                            misData.trans = "02";
                            // PadRight(12) keeps the reference field at its width when ReferenceNo
                            // is shorter than 12 characters.
                            misData.old_reference = input.ReferenceNo.PadRight(12);
                            misData.old_date = ls_datetime;
                        }
                        break;
                    case "I"://查询
                        {
                            output.TransType = TransType.Query;
                            misData.trans = "03";
                        }
                        break;
                    case "0"://结算
                        {
                            output.TransType = TransType.Settle;
                            misData.trans = "06";
                        }
                        break;
                    case "P"://打印最后交易
                        {
                            output.TransType = TransType.PrintLast;
                            misData.trans = "04";
                            // A non-empty ReferenceNo replaces the blank trace, so that trace is
                            // printed instead of the last transaction.
                            if (input.ReferenceNo.Length > 0)//打印指定的值
                            {
                                misData.old_trace = input.ReferenceNo;
                            }
                        }
                        break;
                    case "A"://签到	
                        {
                            output.TransType = TransType.SignIn;
                            misData.trans = "05";
                        }
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // The concatenation order is the record layout. When every field has its width
                // this is 8+8+2+12+8+12+6+37+104+3 = 200 characters.
                request_str = misData.posid + misData.operid + misData.trans + misData.amount + misData.old_date + misData.old_reference + misData.old_trace + misData.trk2 + misData.trk3 + misData.lrc;
                //请求核心系统
                try
                {
                    response_str = "";
                    // Removes any earlier file at the path that is later returned as PrintFile.
                    if (File.Exists(templog))
                        File.Delete(templog);

                    // The catch only sees exceptions raised by loading or calling the DLL. The
                    // reply is judged solely by its text, since the return value is discarded.
                    BankTrans(request_str, ls_out);
                }
                catch (Exception ex)
                {
                    string ret2 = "连接银联pos失败:" + ex.Message;
                    MessageBox.Show(ret2);
                    output.MessageText = ret2;
                    return output;
                }
                response_str = ls_out.ToString();
                GLog.WriteLog(response_str.ToString());
                // The first two reply characters are the response code, and "00" means success.
                string iregno = response_str.Substring(0, 2);
                // Both branches leave returnbank.txt holding only this reply plus a label suffix,
                // because WriteAllText replaces any existing content.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS银行卡测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS银行卡测试日志");
                }

                if (iregno == "00")//返回成功
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Reads fixed offsets: the card number at 6–25, the bank field at 30–35
                        // and the amount at 36–47 in hundredths. For example, "000000001234"
                        // becomes 12.34. The bank field becomes ReferenceNo, and Memo
                        // "@/field/cardType" lets a later cancel read it back as Sztemp[1] and the
                        // card type from the last three characters.
                        string ls_value_str1 = response_str.Substring(6, 20).Trim();//卡号
                        string ls_valueAmount = response_str.Substring(36, 12);//金额
                        string fkhh = response_str.Substring(30, 6);
                        decimal ValueAmount = new decimal(0);
                        ValueAmount = Math.Round(Convert.ToDecimal(ls_valueAmount) / 100, 2);//转换为两位小数
                        string ls_value_str4 = "@/" + fkhh + "/" + cardType;

                        //Response 为0则失败，为1则成功
                        output.Response = 1;

                        output.CardNo = ls_value_str1;
                        output.Amount = ValueAmount;
                        output.ReferenceNo = fkhh;
                        output.PrintFile = templog;
                        output.OperID = input.OperID;//pos操作员号
                        output.OperName = input.OperName;//操作员名称ORRelNumber
                        output.Memo = ls_value_str4;
                        output.MessageText = "";//交易信息
                    }
                    else
                    {
                        // Non-money operations that succeed report empty card data, a zero amount
                        // and an empty Memo.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = new decimal(0);
                        output.ReferenceNo = "";
                        output.PrintFile = templog;
                        output.OperID = input.OperID;//pos操作员号
                        output.OperName = input.OperName;//操作员名称ORRelNumber
                        output.Memo = "";
                        output.MessageText = "";//交易信息
                    }
                }
                else
                {
                    // On failure the whole reply text is put into the message, not just the code.
                    output.MessageText = "交易失败，响应码：" + response_str;
                }
                return output;
            }

            if (cardType == "001" || cardType == "002")
            {
                // Scan transactions return a different print-file path.
                templog = "c:\\gmc\\tlScanDllV1.0.0.4Release\\P_TackSingleScan.txt";
                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        // The scan amount is 15 digits wide: 12.34 becomes "000000000001234".
                        ret = ls_amount.PadLeft(15, '0');
                        misData1.trxamt = ret;
                        if (cardType == "001")
                        {
                            misData1.paytype = "W04";
                        }
                        else
                        {
                            misData1.paytype = "A04";
                        }
                        // The scanned pay code is padded to the 32-character authorization field.
                        // A code longer than 32 characters makes Space throw.
                        misData1.authcode = a001Paycode.Trim() + Space(32 - a001Paycode.Trim().Length);
                        misData1.oldreqsn = Space(32);
                        misData1.oldtrxid = Space(20);
                        // A payment uses the fixed terminal number "00000001", while cancel and
                        // refund send input.TerminalNo padded to 8.
                        misData1.terminalno = "00000001";
                        break;
                    case "D":
                    case "R":
                        output.TransType = TransType.Cancel;
                        DateTime systime = DateTime.Now;
                        DateTime next = systime.Date;
                        DateTime last = input.OperDate.Date;
                        string ls_datetime = last.Year.ToString() + last.Month.ToString().PadLeft(2, '0') + last.Day.ToString().PadLeft(2, '0');
                        TimeSpan ts = next - last;
                        int istimespan = ts.Days;
                        ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                        ret = ls_amount.PadLeft(15, '0');
                        // A scan-payment Memo has the form "111111/flow/authcode/cardType".
                        // Segment 1 fills oldtrxid (20 wide) and segment 2 fills oldreqsn (32
                        // wide), so the Memo needs at least three '/'-separated parts. paytype is
                        // "001" on the same day and "002" otherwise.
                        string[] Sztemp = input.Memo.Split('/');
                        misData.old_trace = Sztemp[1].ToString();
                        if (istimespan >= 0 && istimespan < 1)
                        {//当天
                            output.TransType = TransType.Cancel;
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                            ret = ls_amount.PadLeft(15, '0');
                            misData1.trxamt = ret;
                            misData1.paytype = "001";
                            misData1.authcode = Space(32);

                            misData1.oldreqsn = Sztemp[2].ToString().Trim() + Space(32 - Sztemp[2].ToString().Trim().Length);
                            misData1.oldtrxid = Sztemp[1].ToString().Trim() + Space(20 - Sztemp[1].ToString().Trim().Length); ;
                            misData1.terminalno = input.TerminalNo.Trim()+Space(8 - input.TerminalNo.Trim().Length);
                        }
                        else
                        {
                            output.TransType = TransType.Return;
                            ls_amount = Convert.ToInt32(input.Amount * 100).ToString();
                            ret = ls_amount.PadLeft(15, '0');
                            misData1.trxamt = ret;
                            misData1.paytype = "002";
                            misData1.authcode = Space(32);


                            misData1.oldreqsn = Sztemp[2].ToString().Trim() + Space(32 - Sztemp[2].ToString().Trim().Length); ;
                            misData1.oldtrxid = Sztemp[1].ToString().Trim() + Space(20 - Sztemp[1].ToString().Trim().Length); ;
                            misData1.terminalno = input.TerminalNo.Trim() + Space(8 - input.TerminalNo.Trim().Length);
                        }
                        break;
                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                // The scan record layout is 3+32+15+32+20+8 = 110 characters.
                request_str = misData1.paytype + misData1.authcode + misData1.trxamt + misData1.oldreqsn + misData1.oldtrxid + misData1.terminalno;
                //请求核心系统
                try
                {
                    if (File.Exists(templog))
                        File.Delete(templog);
                    tlScanTrans(request_str, ls_out);

                }
                catch (Exception ex)
                {
                    string ret2 = "连接银联pos失败:" + ex.Message;
                    MessageBox.Show(ret2);
                    output.MessageText = ret2;
                    return output;
                }
                response_str = "";
                response_str = ls_out.ToString();
                GLog.WriteLog(response_str.ToString());
                // Slices the reply by GB2312 byte offsets rather than character offsets, since
                // multibyte characters would shift positions. The code is 4 bytes at 265, the flow
                // number 20 bytes at 131 and the authcode field 32 bytes at 201. A reply shorter
                // than 269 bytes makes GetString throw.
                Encoding ENC = System.Text.Encoding.GetEncoding("GB2312");
                byte[] bytes = ENC.GetBytes(response_str);
                string iregno = ENC.GetString(bytes, 265, 4).Trim();
                string templog_flow = ENC.GetString(bytes, 131, 20).Trim();
                string templog_authcode = ENC.GetString(bytes, 201, 32).Trim();
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS扫码测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS扫码测试日志");
                }

                // On code 3045 a second request is sent with paytype "003", which the struct lists
                // as a query. It reuses the first request's fields but puts bytes 201–232 of the
                // first reply, untrimmed, into oldreqsn. The query's own code, flow number and
                // authcode then replace the first ones, so success depends on the query returning
                // 0000.
                if (iregno == "3045")
                {
                    //查询
                    ls_out = new StringBuilder(Space(2024));
                    misData1.oldreqsn = ENC.GetString(bytes, 201, 32);
                    request_str = "003" + misData1.authcode + misData1.trxamt + misData1.oldreqsn + misData1.oldtrxid + misData1.terminalno;
                    //请求核心系统
                    try
                    {
                        if (File.Exists(templog))
                            File.Delete(templog);
                        tlScanTrans(request_str, ls_out);

                    }
                    catch (Exception ex)
                    {
                        string ret2 = "连接银联pos失败:" + ex.Message;
                        MessageBox.Show(ret2);
                        output.MessageText = ret2;
                        return output;
                    }
                    response_str = "";
                    response_str = ls_out.ToString();
                    GLog.WriteLog(response_str.ToString());
                    byte[] bytes1 = ENC.GetBytes(response_str);
                    iregno = ENC.GetString(bytes1, 265, 4).Trim();
                    if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                    {
                        File.Delete(Application.StartupPath + "\\returnbank.txt");
                        File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS扫码测试日志");
                    }
                    else
                    {
                        File.WriteAllText(Application.StartupPath + "\\returnbank.txt", response_str + "甘肃银行MISPOS扫码测试日志");
                    }


                    templog_flow = ENC.GetString(bytes1, 131, 20).Trim();
                    templog_authcode = ENC.GetString(bytes1, 201, 32).Trim();
                }
                // "0000" is the scan-module success code; any other code, including an unresolved
                // 3045, fails.
                if (iregno == "0000")//返回成功
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Scan transactions have no card number, so a placeholder is returned.
                        string ls_value_str1 = "9999999999";//卡号
                        if (cardType == "000")
                        {
                            ls_value_str1 = "9999999999999999999";
                        }
                        // Builds the Memo layout that the scan cancel and refund branches split.
                        // Its last three characters return the card type, which routes a later
                        // cancel back to the scan path. The amount is echoed from the input, not
                        // read from the reply.
                        string ls_value_str4 = "111111/"+ templog_flow + "/" + templog_authcode + "/"+ cardType;

                        //Response 为0则失败，为1则成功
                        output.Response = 1;

                        output.CardNo = ls_value_str1;
                        output.Amount = input.Amount;
                        output.ReferenceNo = "111111";
                        output.PrintFile = templog;
                        output.OperID = input.OperID;//pos操作员号
                        output.OperName = input.OperName;//操作员名称ORRelNumber
                        output.Memo = ls_value_str4;
                        output.MessageText = "";//交易信息
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = new decimal(0);
                        output.ReferenceNo = "";
                        output.PrintFile = templog;
                        output.OperID = input.OperID;//pos操作员号
                        output.OperName = input.OperName;//操作员名称ORRelNumber
                        output.Memo = "";
                        output.MessageText = "";//交易信息
                    }
                }
                else
                {
                    // The failure message carries the whole reply text.
                    output.MessageText = "交易失败，响应码：" + response_str;
                }
                return output;
            }
            // Reached when the card type is none of 000, 001 or 002. Examples are the default
            // "111" or a Memo ending in other characters.
            output.MessageText = "未选择交易！";
            return output;
        }
        #endregion
        /// <summary>
        /// 空格字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces, or an empty string for 0. A negative count throws
            // ArgumentOutOfRangeException.
            string s = string.Empty.PadLeft(count, ' ');
            return s;
        }
        /// <summary>
        /// 截取字符串右边几位,包括空格
        /// </summary>
        /// <param name="str"></param>
        /// <param name="num"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters when str is longer, otherwise str unchanged. For
            // example, ("@/123456/000", 3) gives "000"; a null str throws NullReferenceException.
            int slen = 0;
            if (str.Length > num)
            {
                slen = str.Length - num;
                str = str.Substring(slen, num);
            }
            return str;
        }

        /// <summary>
        /// Card record fields, concatenated in this declaration order to form the request. track 3
        /// is 104 characters and the trailer is 3.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;//终端编号    
            public string operid;//操作员号 
            public string trans;//交易类型
            public string amount; //STRING(12) 交易金额
            public string old_date;//原始交易日期  STRING(8)
            public string old_reference; //原始检索参考号  STRING(12)
            public string old_trace; //原始凭证号 STRING(6)
            public string trk2; //二磁道信息  STRING(37)
            public string trk3;
            public string lrc;//回传信息 三位随机数
        };
        /// <summary>
        /// Scan record fields, concatenated in declaration order: 110 characters when every field
        /// is at width.
        /// </summary>
        public struct MIS_POS_STR1
        {
            public string paytype;//  付款码类型 Char 3：微信W04，支付宝A04，撤销001，退货002，查询003
            public string authcode;//  授权码 Char 32：消费时存放扫描获取到的付款码，其他交易全为空格
            public string trxamt;// 订单总金额 Char 15，左补0
            public string oldreqsn; // 原交易订单号 Char 32，消费时全为空格
            public string oldtrxid;  //原交易流水号 Char 20，消费时全为空格
            public string terminalno; // 终端号 Char 8
        };
    }
}
