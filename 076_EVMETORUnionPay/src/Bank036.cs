/*
 * Drives a card terminal through a single native call that takes a request string and fills a
 * 1024-space output buffer. Request maps TransType to a one-letter code. CallMeth builds a
 * fixed-layout request from that code, 479 characters when each value fits its field, and logs
 * both request and reply. It then reads the reply by GB2312 byte offsets into a new BankParm. The
 * requested letter alone decides cancel versus return. Response becomes 1 only when the reply
 * starts with "000000"; a failure carries the code and the message decoded from the reply.
 */
using System;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank036 : BankBase//新利POS-RPC银联接口(V2.27)
    {
        public Bank036()
        {
            this.BankCode = "036";
            this.BankName = "新利POS-RPC银联接口(V2.27)";
            NeedRefNo = false;
        }

        /// <summary>
        /// The library is found through the normal native search path. CallMeth judges the outcome
        /// from the reply written into str_output, not from the returned number.
        /// </summary>
        [DllImport("sldll.dll")]
        static extern int CardTrans(string str_input, StringBuilder str_output);

        /// <summary>
        /// Maps each supported TransType to the letter CallMeth switches on, and both print kinds
        /// share "P". Any other kind returns only an error message, without calling the terminal.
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
                    BankParm ret = new BankParm();
                    ret.MessageText = "没有此接口";
                    return ret;
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Ref_BankParm = new BankParm();
            Ref_BankParm.Response = 0;
            string returnValue = string.Empty;
            // Pads each ID with trailing spaces to 10 characters, so "7" becomes "7" followed by
            // nine spaces. An ID longer than 10 after trimming makes Space throw
            // ArgumentOutOfRangeException.
            string posid = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string operid = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);

            string receiptFile = @"bank\Receipt.txt";

            String amount = "";
            String sn = "";
            String nowDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0') + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            String transDate = "".PadRight(12, '0');
            String strData = "";
            String retValue = Util.Space(1024);
            // The reply buffer starts as 1024 spaces so the native side has that much room to
            // write into.
            StringBuilder sb = new StringBuilder(Space(1024));
            switch (ls_transType)
            {
                case "C":   //消费交易

                    Ref_BankParm.TransType = TransType.Pay;
                    Int32 amount_p = 0;
                    // Converts the amount to cents, zero-padded to 12 characters, so 12.34 becomes
                    // "000000001234".
                    amount_p = Convert.ToInt32(input.Amount * 100);
                    amount = amount_p.ToString().PadLeft(12, '0');

                    // Every request starts with this two-digit type. The pay request then follows
                    // the field map in the comment below. FlowNo is left-aligned in a 76-character
                    // field; PadRight never shortens, so a longer flow number lengthens the whole
                    // request.
                    String T29 = "01";       //交易类型

                    // 业务数据//                   T29              T1        T6            T6             T6          T20            T6                T6         T12           T1        T76            T76              T4       T156
                    strData = T29 + amount + Space(6) + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                    break;

                case "D":   //撤销交易
                case "R":	//退货交易

                    // Unlike the date test further down, this choice follows the requested letter
                    // only, so a same-day Return request is still sent as a return.
                    if (ls_transType == "D")
                    {
                        Ref_BankParm.TransType = TransType.Cancel;
                    }
                    else
                    {
                        Ref_BankParm.TransType = TransType.Return;
                    }

                    DateTime time = DateTime.Now;
                    DateTime inportDate = input.OperDate.Date;
                    DateTime nowtime = time.Date;
                    // Memo must split on '/' into at least two parts, or a message box appears and
                    // the method returns with Response 0. The first part becomes tmppici,
                    // right-padded with '0' to 6, so "123" becomes "123000". The second becomes
                    // tmpphiref, right-padded with '0' to 15.
                    string[] ss = input.Memo.Split('/');
                    string tmppici = "";
                    string tmpphiref = "";
                    if (ss.Length > 1)
                    {
                        tmppici = ss[0].Trim();
                        tmpphiref = ss[1].Trim();
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return Ref_BankParm;
                    }

                    tmppici = tmppici.Trim().PadRight(6, '0');
                    tmpphiref = tmpphiref.Trim().PadRight(15, '0');

                    Int32 iyear = inportDate.Year;
                    Int32 imonth = inportDate.Month;
                    Int32 iday = inportDate.Day;
                    String ihour = inportDate.Hour.ToString();
                    String imin = inportDate.Minute.ToString();
                    String isec = inportDate.Second.ToString();
                    // sn is the operation date as year, two-digit month and two-digit day, 8
                    // characters, which only return requests carry.
                    sn = iyear.ToString() + imonth.ToString().PadLeft(2, '0') + iday.ToString().PadLeft(2, '0');
                    TimeSpan datebetween = nowtime - inportDate;
                    Int32 chadian = datebetween.Days;
                    Int32 amount_c = 0;
                    amount_c = Convert.ToInt32(input.Amount * 100);
                    amount = amount_c.ToString().PadLeft(12, '0');
                    // Both arms of this date test build the same request for a given letter. The
                    // operation date therefore reaches the request only through sn.
                    if (chadian >= 0 && chadian < 1)
                    {
                        if (ls_transType == "D")
                        {
                            Ref_BankParm.TransType = TransType.Cancel;
                            // A cancel places tmppici in the 6-character field right after the
                            // amount, the field that pay leaves blank.
                            String ty = "02";       //交易类型

                            // 业务数据//                     T29        T1        T6       T6          T6         T20        T6                T6         T12         T1        T76            T76              T4     T156
                            strData = ty + amount + tmppici + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                        }
                        else
                        {
                            Ref_BankParm.TransType = TransType.Return;
                            // A return leaves that field blank. It replaces the 50 characters
                            // after the operator ID with tmpphiref (15), 6 blanks, sn (8) and 21
                            // blanks, so the total width matches every other request.
                            String ty = "09";      //交易类型
                            // 业务数据//                   T29        T1        T6     T6        T6         T20        T6                T6         T12         T1        T76            T76            T4    T156
                            strData = ty + amount + Space(6) + posid + operid + tmpphiref + Space(6) + sn + Space(21) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                        }
                    }
                    else
                    {
                        if (ls_transType == "D")
                        {
                            Ref_BankParm.TransType = TransType.Cancel;
                            String ty = "02";       //交易类型
                            // 业务数据//                 T29        T1        T6      T6         T6        T20       T6                T6         T12        T1        T76            T76           T4    T156
                            strData = ty + amount + tmppici + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                        }
                        else
                        {
                            Ref_BankParm.TransType = TransType.Return;
                            String ty = "09";       //交易类型
                            // 业务数据//                  T29       T1        T6     T6       T6        T20       T6                T6         T12        T1        T76            T76           T4    T156
                            strData = ty + amount + Space(6) + posid + operid + tmpphiref + Space(6) + sn + Space(21) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                        }
                    }
                    break;

                case "I":  //查询余额
                    Ref_BankParm.TransType = TransType.Query;

                    // Query, settlement, print and sign-in all send a blank 12-character amount.
                    // They differ only in type code, plus the 6-character reference for print.
                    String T29l = "03";       //交易类型

                    // 业务数据//                   T29        T1        T6       T6        T6         T20        T6                T6         T12        T1         T76            T76               T4    T156
                    strData = T29l + Space(12) + Space(6) + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                    break;

                case "0":   //结算 
                    Ref_BankParm.TransType = TransType.Settle;

                    String T29j = "14";       //交易类型

                    // 业务数据//                   T29       T1        T6      T6          T6         T20       T6                T6         T12         T1        T76            T76              T4    T156
                    strData = T29j + Space(12) + Space(6) + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                    break;

                case "P":   //打印
                    Ref_BankParm.TransType = TransType.PrintLast;

                    // An empty ReferenceNo is replaced with "000000" on the caller's input object
                    // itself. The value is then left-padded with '0' and cut to its first six
                    // characters, so "42" becomes "000042" and "1234567" becomes "123456".
                    string TyP = "12";       //交易类型
                    // 业务数据//                      T29      T1         T6       T6          T6         T20        T6                T6         T12         T1        T76           T76              T4    T156
                    if (input.ReferenceNo.Length <= 0)
                    {
                        input.ReferenceNo = "000000";
                    }
                    strData = TyP + Space(12) + input.ReferenceNo.PadLeft(6, '0').Substring(0, 6) + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                    break;

                case "A":  //签到
                    Ref_BankParm.TransType = TransType.SignIn;

                    String T29s = "92";       //交易类型

                    // 业务数据//                   T29      T1         T6       T6         T6       T20        T6                T6        T12         T1         T76             T76             T4    T156
                    strData = T29s + Space(12) + Space(6) + posid + operid + Space(6) + Space(20) + Space(6) + Space(6) + Space(12) + "H" + input.FlowNo.PadRight(76, ' ') + Space(76) + Space(76) + Space(4) + Space(156);
                    break;

                default:
                    Ref_BankParm.MessageText = "没有此交易类型";
                    return Ref_BankParm;
            }
            try
            {
                retValue = "";
                // receiptFile has no leading backslash, so it is joined to StartupPath with a
                // separator to reach the folder below StartupPath.
                if (File.Exists(Path.Combine(Application.StartupPath, receiptFile)))
                    File.Delete(Path.Combine(Application.StartupPath, receiptFile));
                // The request is logged before the call and the raw reply after it, so both appear
                // in the log even when the reply is later rejected.
                GLog.WriteLog("请求" + strData.ToString());
                CardTrans(strData, sb);
                GLog.WriteLog("返回" + sb.ToString());
            }
            catch (Exception err)
            {
                throw err;
            }
            if (sb == null)
            {
                MessageBox.Show("银联交易返回空值，交易异常！");
                Ref_BankParm.MessageText = "银联交易返回空值，交易异常！";
                GLog.WriteLog(Ref_BankParm.MessageText);
                return Ref_BankParm;
            }
            retValue = sb.ToString();
            // The reply code is the first six characters of the reply. A reply shorter than six
            // characters throws ArgumentOutOfRangeException here, outside the try block.
            String retCode = retValue.Substring(0, 6);
            // Reply fields are located by byte offset in GB2312, where each Chinese character
            // takes two bytes, so character offsets would drift past any such text. Bytes 6–45
            // hold the message shown on failure.
            Encoding encode = Encoding.GetEncoding("GB2312");
            Byte[] retByte = encode.GetBytes(retValue);
            String retMsg1 = encode.GetString(retByte, 6, 40).Trim();

            // The file keeps only the latest raw reply followed by a fixed marker text.
            // WriteAllText overwrites anyway, so both arms leave the same content.
            if (File.Exists(Application.StartupPath + @"\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + @"\returnbank.txt");
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", retValue + "新利测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + @"\returnbank.txt", retValue + "新利测试日志");
            }

            if (retCode == "000000")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    String catNo = "", amountreturn = "", ref_no = "", mis_trade_number = "";
                    try
                    {
                        // Byte ranges: card 64–82, reference 46–51, trade number 89–100, amount
                        // 131–142. An all-blank card number becomes twenty 9s. A reply too short
                        // for these ranges, or a non-numeric amount, throws inside this try and
                        // returns with Response 0 and the error appended to MessageText.
                        catNo = encode.GetString(retByte, 64, 19).Trim();
                        if (catNo.Trim().Length == 0)
                        {
                            catNo = "99999999999999999999";
                        }
                        amountreturn = encode.GetString(retByte, 131, 12);
                        ref_no = encode.GetString(retByte, 46, 6);
                        mis_trade_number = encode.GetString(retByte, 89, 12);
                        // Converting the amount from cents, e.g. "000000001234" to 12.34, makes a
                        // non-numeric amount field fail the whole parse. The result still echoes
                        // input.Amount.
                        Decimal amountreturnint = Math.Round(Convert.ToDecimal(amountreturn) / 100, 2);
                    }
                    catch (Exception ex)
                    {
                        Ref_BankParm.MessageText += "转换截取失败：" + ex.Message;
                        return Ref_BankParm;
                    }

                    // Memo is the reference, then the trade number, joined by '/'.
                    String memo = ref_no.ToString() + "/" + mis_trade_number.ToString();
                    Ref_BankParm.Response = 1;
                    Ref_BankParm.CardNo = catNo;
                    Ref_BankParm.Amount = input.Amount;
                    Ref_BankParm.ReferenceNo = ref_no;
                    Ref_BankParm.PrintFile = receiptFile;
                    Ref_BankParm.OperID = input.OperID;
                    Ref_BankParm.OperName = input.OperName;
                    Ref_BankParm.Memo = memo;
                    Ref_BankParm.MessageText = "";
                }
                else
                {
                    Ref_BankParm.Response = 1;
                    Ref_BankParm.CardNo = "";
                    Ref_BankParm.Amount = 0;
                    Ref_BankParm.ReferenceNo = "";
                    Ref_BankParm.PrintFile = receiptFile;
                    Ref_BankParm.OperID = input.OperID;
                    Ref_BankParm.OperName = input.OperName;
                    Ref_BankParm.Memo = "";
                    // Successful query, settlement, print and sign-in replies put the whole raw
                    // reply into MessageText.
                    Ref_BankParm.MessageText = retValue;
                }
            }
            else
            {
                // The failure text is the six-character code followed by the message decoded from
                // bytes 6–45.
                Ref_BankParm.MessageText = "交易失败，响应码：" + retCode + retMsg1;
            }

            return Ref_BankParm;
        }

        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string tmp = string.Empty.PadLeft(count, ' ');
            return tmp;
        }
    }
}
