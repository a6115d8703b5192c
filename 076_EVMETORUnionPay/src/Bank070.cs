/*
 * Drives a card terminal through one native call, ccbDoTradeSingle, which takes a config path, a
 * request buffer and a reply buffer. Request maps each transaction type to a letter code. CallMeth
 * lays fields into a 2048-byte request separated by byte 28, picking the request code from the
 * letter and, for voids and returns, from the age of the original sale. The reply is split on byte
 * 28 into fields; field 0 "00" means success, and for money transactions the card, reference,
 * sequence and date fields are copied into the result. The memo written on success,
 * reference/sequence/date, is the form that a later cancel or return splits apart to find the
 * original sale.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank070 : BankBase
    {
        #region 百富
        /// <summary>
        /// Loaded from a fixed path on drive C; CallMeth passes it a config file in the same
        /// folder.
        /// </summary>
        [DllImport("c:\\gmc\\Proxydll.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output); 
        #endregion

        public Bank070()
        {
            BankCode = "070";
            BankName = "建行MISPOS(2016-04-07)";
        }

        /// <summary>
        /// PrintLast and PrintTheTrans both become "P". Cancel and Return share one path in
        /// CallMeth, which chooses between void and return by date. Other types get only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://支付请求
                    return CallMeth(input, "C");
                case TransType.Cancel://取消支付请求
                    return CallMeth(input, "D");
                case TransType.Return://退回
                    return CallMeth(input, "R");
                case TransType.PrintLast://打印最后一笔
                case TransType.PrintTheTrans://打印指定单据
                    return CallMeth(input, "P");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// Copies the string's UTF-16 code units byte for byte, two bytes per character, so "AB"
        /// gives four bytes; no encoding conversion takes place.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * sizeof(char)];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }


        /// <summary>
        /// Response starts at 0 and becomes 1 only when the reply code is "00"; every failure path
        /// returns with Response 0. The request buffer starts all zero, so the bytes after the last
        /// separator stay 0.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;
            string strOut = string.Empty, strPosID = string.Empty, strRetail = string.Empty, ls_msg = string.Empty;
            // Pads the POS id to 4 and the operator to 20 characters; a longer value is kept
            // as it is.
            strPosID = input.PosID.Trim().PadRight(4, ' ');
            strRetail = input.OperID.Trim().PadRight(20, ' ');
            #region 文件
            string config = @"c:\gmc\config.ini";
            string returnFile = "xyprint.txt", strDateTime = "", trace = input.FlowNo.Trim().PadLeft(20, '0');
            // Byte 28 in unit ends each field, and a run of it stands for empty fields.
            byte[] iparr = new byte[2048], oparr = new byte[2048], unit = new byte[] { 28 };
            #endregion 文件
            string tend = string.Empty, bcol = string.Empty, mcol = string.Empty;
            // These widths of 6, 12 and 8 match the byte counts later copied into the request for
            // the reference, the sequence part and the date part.
            string szAmt = Space(6), szBatchNo = Space(12), szSeqNo = Space(8);
            switch (ls_transType)
            {
                case "C"://支付
                    result.TransType = TransType.Pay;
                    strDateTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                    strDateTime = strDateTime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                    // Cents in 12 digits: 12.34 becomes "000000001234"; above 21,474,836.47
                    // Convert.ToInt32 throws OverflowException.
                    string Amount = Convert.ToInt32((input.Amount * 100)).ToString().PadLeft(12, '0');
                    tend = "01";
                    bcol = "1";
                    mcol = "1";
                    byte[] ltend = System.Text.Encoding.ASCII.GetBytes(tend);
                    byte[] lb = System.Text.Encoding.ASCII.GetBytes(bcol);
                    byte[] lm = System.Text.Encoding.ASCII.GetBytes(mcol);
                    byte[] TMessage1 = System.Text.Encoding.ASCII.GetBytes(Amount);

                    // Pay layout: "01" at 0–1, separator, "1" at 3, separator, "1" at 5, three
                    // separators for empty fields at 6–8, amount at 9–20, then nine separators at
                    // 21–29.
                    Array.Copy(ltend, 0, iparr, 0, 2);
                    Array.Copy(unit, 0, iparr, 2, 1);
                    Array.Copy(lb, 0, iparr, 3, 1);
                    Array.Copy(unit, 0, iparr, 4, 1);
                    Array.Copy(lm, 0, iparr, 5, 1);
                    Array.Copy(unit, 0, iparr, 6, 1);
                    Array.Copy(unit, 0, iparr, 7, 1);
                    Array.Copy(unit, 0, iparr, 8, 1);
                    Array.Copy(TMessage1, 0, iparr, 9, 12);
                    Array.Copy(unit, 0, iparr, 21, 1);
                    Array.Copy(unit, 0, iparr, 22, 1);
                    Array.Copy(unit, 0, iparr, 23, 1);
                    Array.Copy(unit, 0, iparr, 24, 1);
                    Array.Copy(unit, 0, iparr, 25, 1);
                    Array.Copy(unit, 0, iparr, 26, 1);
                    Array.Copy(unit, 0, iparr, 27, 1);
                    Array.Copy(unit, 0, iparr, 28, 1);
                    Array.Copy(unit, 0, iparr, 29, 1);
                    break;
                case "D"://取消支付
                case "R"://退回
                    result.TransType = TransType.Cancel;
                    strDateTime = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                    strDateTime = strDateTime + input.OperDate.Date.Hour.ToString().PadLeft(2, '0') + input.OperDate.Date.Minute.ToString().PadLeft(2, '0') + input.OperDate.Date.Second.ToString().PadLeft(2, '0');
                    // Whole days between today and the original sale's date; 0 means the sale is
                    // from today.
                    TimeSpan dateDiir= DateTime.Now.Date - input.OperDate.Date;
                    int datediff = dateDiir.Days;
                    string Amount1 = Convert.ToInt32((input.Amount * 100)).ToString().PadLeft(12, '0');

                    // The memo must have the reference/sequence/date form written by a successful
                    // sale. With fewer than three parts, a message box is shown and the result
                    // returns with Response 0 and no message text; a null Memo throws.
                    string[] data = input.Memo.Split('/');
                    if (data.Length > 2)
                    {
                        szAmt = data[0].ToString();//参考号
                        szBatchNo = data[1].ToString();//流水号
                        szSeqNo = data[2].ToString();//原交易日期
                    }
                    else
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return result;
                    }

                    // Only a same-day sale is voided, with code "02". A sale from an earlier day,
                    // or a future OperDate giving a negative difference, becomes a return with
                    // code "03". For example, yesterday's sale gives datediff 1 and is a return
                    // whether the caller asked for Cancel or Return.
                    if (datediff >= 0  && datediff < 1)
                    {
                        result.TransType = TransType.Cancel;
                        tend = "02";
                        bcol = "1";
                        mcol = "1";
                        byte[] bytend = System.Text.Encoding.ASCII.GetBytes(tend);
                        byte[] byb = System.Text.Encoding.ASCII.GetBytes(bcol);
                        byte[] bym = System.Text.Encoding.ASCII.GetBytes(mcol);
                        byte[] byTMessage = System.Text.Encoding.ASCII.GetBytes(Amount1);
                        byte[] byTMessage1 = System.Text.Encoding.ASCII.GetBytes(szAmt);

                        Array.Copy(bytend, 0, iparr, 0, 2);
                        Array.Copy(unit, 0, iparr, 2, 1);
                        Array.Copy(byb, 0, iparr, 3, 1);
                        Array.Copy(unit, 0, iparr, 4, 1);
                        Array.Copy(bym, 0, iparr, 5, 1);
                        Array.Copy(unit, 0, iparr, 6, 1);
                        Array.Copy(unit, 0, iparr, 7, 1);
                        Array.Copy(unit, 0, iparr, 8, 1);
                        Array.Copy(byTMessage, 0, iparr, 9, 12);
                        Array.Copy(unit, 0, iparr, 21, 1);
                        // Only the first 6 bytes of the memo's reference part go into 22–27; a
                        // part shorter than 6 bytes makes Array.Copy throw ArgumentException.
                        Array.Copy(byTMessage1, 0, iparr, 22, 6);
                        Array.Copy(unit, 0, iparr, 28, 1);
                        Array.Copy(unit, 0, iparr, 29, 1);
                        Array.Copy(unit, 0, iparr, 30, 1);
                        Array.Copy(unit, 0, iparr, 31, 1);
                        Array.Copy(unit, 0, iparr, 32, 1);
                        Array.Copy(unit, 0, iparr, 33, 1);
                        Array.Copy(unit, 0, iparr, 34, 1);
                        Array.Copy(unit, 0, iparr, 35, 1);
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        tend = "03";
                        bcol = "1";
                        mcol = "1";
                        byte[] byend = System.Text.Encoding.ASCII.GetBytes(tend);
                        byte[] byee = System.Text.Encoding.ASCII.GetBytes(bcol);
                        byte[] bya = System.Text.Encoding.ASCII.GetBytes(mcol);
                        byte[] byAmt = System.Text.Encoding.ASCII.GetBytes(Amount1);
                        byte[] szBatch = System.Text.Encoding.ASCII.GetBytes(szSeqNo);
                        byte[] byyy = System.Text.Encoding.ASCII.GetBytes(szBatchNo);

                        // Return layout: amount at 9–20, the memo's second part in 12 bytes at
                        // 24–35 and its third part, the 8-character date, at 38–45, with
                        // separators between. Either part shorter than its width makes Array.Copy
                        // throw ArgumentException.
                        Array.Copy(byend, 0, iparr, 0, 2);
                        Array.Copy(unit, 0, iparr, 2, 1);
                        Array.Copy(byee, 0, iparr, 3, 1);
                        Array.Copy(unit, 0, iparr, 4, 1);
                        Array.Copy(bya, 0, iparr, 5, 1);
                        Array.Copy(unit, 0, iparr, 6, 1);
                        Array.Copy(unit, 0, iparr, 7, 1);
                        Array.Copy(unit, 0, iparr, 8, 1);
                        Array.Copy(byAmt, 0, iparr, 9, 12);
                        Array.Copy(unit, 0, iparr, 21, 1);
                        Array.Copy(unit, 0, iparr, 22, 1);
                        Array.Copy(unit, 0, iparr, 23, 1);
                        Array.Copy(byyy, 0, iparr, 24, 12);
                        Array.Copy(unit, 0, iparr, 36, 1);
                        Array.Copy(unit, 0, iparr, 37, 1);
                        Array.Copy(szBatch, 0, iparr, 38, 8);
                        Array.Copy(unit, 0, iparr, 46, 1);
                        Array.Copy(unit, 0, iparr, 47, 1);
                        Array.Copy(unit, 0, iparr, 48, 1);
                        Array.Copy(unit, 0, iparr, 49, 1);
                    }
                    break;//退货 
                case "P":
                    result.TransType = TransType.PrintLast;
                    // The first 6 characters of ReferenceNo pick the slip to reprint, with
                    // "000000" when it is empty. A ReferenceNo of 1–5 characters makes Substring
                    // throw, and a null one throws on Length.
                    if (input.ReferenceNo.Length > 0)
                    {
                        szAmt = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        szAmt = "000000";
                    }
                    tend = "61";
                    bcol = "1";
                    mcol = "1";
                    byte[] tend1 = System.Text.Encoding.ASCII.GetBytes(tend);
                    byte[] bcol1 = System.Text.Encoding.ASCII.GetBytes(bcol);
                    byte[] mcol1 = System.Text.Encoding.ASCII.GetBytes(mcol);
                    byte[] s_zu = System.Text.Encoding.ASCII.GetBytes(szAmt);
                    // Print layout: "61", "1" and "1" as in the other requests, four empty fields
                    // at 6–9, the 6-character number at 10–15, then separators at 16–23.
                    Array.Copy(tend1, 0, iparr, 0, 2);
                    Array.Copy(unit, 0, iparr, 2, 1);
                    Array.Copy(bcol1, 0, iparr, 3, 1);
                    Array.Copy(unit, 0, iparr, 4, 1);
                    Array.Copy(mcol1, 0, iparr, 5, 1);
                    Array.Copy(unit, 0, iparr, 6, 1);
                    Array.Copy(unit, 0, iparr, 7, 1);
                    Array.Copy(unit, 0, iparr, 8, 1);
                    Array.Copy(unit, 0, iparr, 9, 1);
                    Array.Copy(s_zu, 0, iparr, 10, 6);
                    Array.Copy(unit, 0, iparr, 16, 1);
                    Array.Copy(unit, 0, iparr, 17, 1);
                    Array.Copy(unit, 0, iparr, 18, 1);
                    Array.Copy(unit, 0, iparr, 19, 1);
                    Array.Copy(unit, 0, iparr, 20, 1);
                    Array.Copy(unit, 0, iparr, 21, 1);
                    Array.Copy(unit, 0, iparr, 22, 1);
                    Array.Copy(unit, 0, iparr, 23, 1);
                    break;//打印
                // Not reached from Request, whose letters are all handled above.
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }
            try
            {
                // Any earlier xyprint.txt in the working directory is deleted first; on success
                // the result names this file as PrintFile.
                if (File.Exists(returnFile))
                {
                    File.Delete(returnFile);
                }
                byte[] pconfig = System.Text.Encoding.ASCII.GetBytes(config);
                int intRet = ccbDoTradeSingle(pconfig, iparr, oparr);
                // A nonzero code is returned with Response 0 and a message holding the code and
                // its meaning; codes without their own text get a general system-error message.
                if (intRet != 0)
                {
                    if (intRet == 1)
                    {
                        ls_msg = "入参问题，参数解析失败，检查参数格式";
                    }
                    else if (intRet == 3)
                    {
                        ls_msg = "入参问题，参数为NULL";
                    }
                    else if (intRet == 5)
                    {
                        ls_msg = "初始化失败，检查文件路径或串口配置";
                    }
                    else if (intRet == -5)
                        ls_msg= "当笔交易未完成，不能进行下一笔交易";
                    else if (intRet== -201) 
                         ls_msg = "串口初始化失败，检查串口配置";
                    else if (intRet== -901) 
                         ls_msg = "握手失败";
                    else if (intRet== -999) 
                         ls_msg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    else ls_msg = "系统错误，保存comf.log日志文件，联系相关人员" ;
      
                    result.MessageText = "交易失败，响应码：" + intRet.ToString() + ": " + ls_msg;
                    return result;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }

            // Two views of the reply. String maps byte 28 to '|' and every other byte through
            // ASCII, which turns bytes above 127 into '?'. strOut decodes all 2048 bytes as
            // GB2312, despite the name utf8, and is used only for the log file. Unused trailing
            // zero bytes end up as NUL characters in the last field.
            StringBuilder String = new StringBuilder();
            byte[] ocol = oparr;
            System.Text.Encoding utf8;
            utf8 = System.Text.Encoding.GetEncoding("GB2312");
            foreach (byte lo in ocol)
            {
                if (lo == 28)
                {
                    String.Append('|');
                }
                else
                {
                    String.Append(fun_tran(lo));
                }
            }
            strOut = utf8.GetString(oparr, 0, oparr.Length);
            // Empty fields between two separators still count, so each field keeps its index.
            string[] ReturnAll = String.ToString().Split('|');
            if (ReturnAll.Length == 0)
            {
                result.MessageText = "交易失败，返回参数有问题!";
                return result;
            }
            GLog.WriteLog("返回" + String.ToString ());

            #region 文件
            // Both log files in the program's start folder are replaced on every call:
            // returnbank.txt gets the GB2312 text and returnbank1.txt the '|'-joined ASCII text.
            if (System.IO.File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                System.IO.File.Delete(Application.StartupPath + "\\returnbank.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strOut + "----建行百富MISPOS测试日志");
                System.IO.File.Delete(Application.StartupPath + "\\returnbank1.txt");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", String.ToString() + "----建行百富MISPOS测试日志");
            }
            else
            {
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank.txt", strOut + "----建行百富MISPOS测试日志");
                System.IO.File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", String.ToString() + "----建行百富MISPOS测试日志");
            }
            #endregion 文件
            // Field 0 is the terminal's reply code; any other value than "00" is returned in the
            // message.
            string Res = ReturnAll[0];

            if (Res == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The reply needs at least 19 fields, and field 10 at least 19 characters, or
                    // this throws; a blank card number is replaced by twenty 9s.
                    string cardno = ReturnAll[10].Substring(0,19).Trim();
                    if (cardno.Length == 0) cardno = "99999999999999999999";
                    string RefNo = ReturnAll[15];
                    string PosSeqNo = ReturnAll[18];
                    // Only the first 8 characters of field 16 are kept; a later return copies
                    // exactly these 8 bytes into its request.
                    string DateTime = ReturnAll[16].Substring(0, 8);
                    // Fields 15 and 18 and the date are joined with '/', which is the form the
                    // memo check for voids and returns splits.
                    string Memo = RefNo + "/" + PosSeqNo + "/" + DateTime;
                    result.Response = 1; //0 成功，1 成功且自动冲正，－1 失败但明确，－2 产生IC卡脚本通知报文, －9 系统出错。
                    result.CardNo = cardno;		//银行卡号
                    // The amount echoes the input; the reply's amount is not read.
                    result.Amount = input.Amount;			//交易金额
                    result.ReferenceNo = RefNo;		//系统参照号,
                    result.PrintFile = returnFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = Memo;				//备注
                    result.MessageText = "";
                }
                else
                {
                    // Reprints also report Response 1 but carry no card, amount or reference.
                    result.Response = 1; //0 成功，1 成功且自动冲正，－1 失败但明确，－2 产生IC卡脚本通知报文, －9 系统出错。
                    result.CardNo = "";		//银行卡号
                    result.Amount = 0;			//交易金额
                    result.ReferenceNo = "";		//系统参照号,
                    result.PrintFile = returnFile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";				//备注
                    result.MessageText = "";
                }
            }
            else
            {
                result.MessageText = "交易失败，响应码：" + Res;
            }
            return result;
        }

        /// <summary>
        /// Returns count spaces; a count of 0 gives an empty string.
        /// </summary>
        protected string Space(int count)
        {
            string sSpace = string.Empty.PadLeft(count, ' ');
            return sSpace;
        }

        /// <summary>
        /// Turns one byte into a one-character string through ASCII; bytes above 127 become '?'.
        /// </summary>
        private string fun_tran(byte str)
        {

            string tran;
            byte[] _Send = new byte[1];

            _Send[0] = Convert.ToByte(str);
            tran = Convert.ToString(Encoding.ASCII.GetString(_Send));

            return tran;
        }
    }
}
