/*
 * Sends pay, cancel and return requests for bank code 049 through a native NL_TransManage call.
 * The call takes a two-digit command, a request string and an output buffer. Request maps
 * transaction types to letters the same way Bank048 does, but CallMeth handles only "C", "D" and
 * "R"; query, sign-in, print and settle get a "没有此交易类型" message. The reply is logged and its first
 * two GB2312 bytes are checked for "00". A successful pay, cancel or return yields card, amount
 * and a "sequence/reference" Memo that a later cancel or return splits back apart.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank049 : BankBase
    {
        /// <summary>
        /// Native entry point that takes the command code, the input data and the output buffer;
        /// CallMeth does not read its int return value.
        /// </summary>
        [DllImport(@"C:\gmc\HNYL_COMPOS.dll")]
        extern static int NL_TransManage(string pszCmd, string pszInData, StringBuilder pszOutData);
        /// <summary>
        /// Bank049银行接口
        /// </summary>
        public Bank049()
        {
            BankCode = "049";
            BankName = "新大陆MISPOS";
        }
        /// <summary>
        /// Of the letters produced here, CallMeth acts only on "C", "D" and "R"; "I", "A", "P" and
        /// "0" reach its default branch.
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
                    return CallMeth(input, "0");//b49
                default:
                    return new BankParm() { MessageText = "没有此接口" };

            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm resultParm = new BankParm();
            resultParm = new BankParm();
            string retString = string.Empty;
            resultParm.Response = 0;
            string ls_num = string.Empty;

            // Padded to 8 characters, but neither ID is sent in any request here. A trimmed ID
            // longer than 8 is kept as it is.
            string posid = input.PosID.Trim() + Space(Math.Max(0, 8 - input.PosID.Trim().Length));//终端机ID
            string operid = input.OperID.Trim() + Space(Math.Max(0, 8 - input.OperID.Trim().Length));//柜台柜员ID

            //打印结果文件路径
            string tempPrintPath = @"toprint.txt";
            // Removes the previous receipt file before the call so PrintFile refers to this
            // transaction's output.
            if (File.Exists(tempPrintPath))
            {
                File.Delete(tempPrintPath);
            }


            string result = "";
            string tempdata = Util.Space(1024);
            StringBuilder outstr = new StringBuilder();
            // The output buffer starts as 1024 spaces, and the native call writes its reply into
            // it.
            outstr.Append(tempdata);
            switch (ls_transType)
            {
                case "C":
                    {
                        resultParm.TransType = TransType.Pay;
                       
                        // A pay sends command "00" with only the amount in cents, zero-padded to
                        // 12 digits: 25.00 becomes 2500 and then "000000002500". The native calls
                        // in this switch sit outside the try block, so a failure to load the
                        // library propagates to the caller instead of becoming MessageText.
                        int tr_amount = Convert.ToInt32(input.Amount * 100);
                        ls_num = tr_amount.ToString().PadLeft(12, '0');
                        string TransCode = "00";
                        //消费交易  交易金额
                        string InData = ls_num;
                        NL_TransManage(TransCode, InData, outstr);
                        break;
                    }
                case "D":
                case "R":
                    {
                        resultParm.TransType = TransType.Cancel;
                        TimeSpan ts = DateTime.Now.Date - input.OperDate.Date;
                        // The original sale date as a two-digit month and day, so month 3, day 2
                        // gives "0302".
                        String date2 = input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                        int cs = ts.Days;
                        ls_num = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                        // Only a sale from today (0 days) is cancelled with command "01". Any
                        // other day count, including a negative one, becomes a return with command
                        // "02".
                        if (cs >= 0 && cs < 1)
                        {
                            resultParm.TransType = TransType.Cancel;
                            string TransCode = "01";
                            //当日撤销交易  用到交易序列号
                            string[] infoStr = input.Memo.Split(new char[] { '/' });
                            string InData = infoStr[0].ToString();
                            NL_TransManage(TransCode, InData, outstr);
                            break;
                        }
                        //调用退货  交易参考号、交易日期、交易金额
                        resultParm.TransType = TransType.Return;
                        string[] infoold = input.Memo.Split(new char[] { '/' });
                        string refold = infoold[1].ToString();
                        string ReturnCode = "02";
                        // The return data is the reference, then the month and day, then the
                        // amount. A 12-character reference, "0302" and "000000002500" give a
                        // 28-character string.
                        string ReturnData = refold + date2 + ls_num;
                        NL_TransManage(ReturnCode, ReturnData, outstr);
                        break;
                    }
                default:
                    {
                        resultParm.MessageText = "没有此交易类型";
                        return resultParm;
                    }
            }
           
            try
            {
                tempdata = "";
                result = outstr.ToString();
                // Either branch leaves returnbank.txt in the application folder holding the latest
                // reply as received, followed by a fixed log marker.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", result + "mispos测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", result + "mispos测试日志");
                }

            }
            catch (System.Exception e)
            {
                string ring_err = "连接银联pos失败:" + e.Message;
                resultParm.MessageText = ring_err;
                return resultParm;

            }

            if (result.Length < 1)
            {
                resultParm.MessageText = "返回的长度为0";
                return resultParm;
            }

            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            byte[] tempdatatobyte = gb2312.GetBytes(result);
            string flagSt = gb2312.GetString(tempdatatobyte, 0, 2);
            if (flagSt == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //成功
                    string ls_cardno = "", ls_amt = "", ls_ref = "", ls_memo = "";
                    decimal dc_amt = 0.0M;
                    try
                    {
                        // This reply layout differs from Bank048: card number at bytes 2–11,
                        // reference number at 12–23, amount in cents at 34–45 and sequence number
                        // at 46–51. A reply too short for any slice throws and is reported by the
                        // catch below.
                        ls_cardno = gb2312.GetString(tempdatatobyte, 2, 10).Trim();
                        if (ls_cardno.Trim().Length == 0)
                        {
                            ls_cardno = "99999999999999999999";
                        }
                        ls_amt = gb2312.GetString(tempdatatobyte, 34, 12);

                        ls_ref = gb2312.GetString(tempdatatobyte, 46, 6);
                        ls_memo = gb2312.GetString(tempdatatobyte, 12, 12);

                        dc_amt = Math.Round(Convert.ToDecimal(ls_amt) / 100, 2);
                    }
                    catch (System.Exception e)
                    {
                        resultParm.MessageText = "转换截取失败：" + e.Message;
                        return resultParm;
                    }
                    // Memo is built in the "sequence/reference" order that the cancel and return
                    // branches split on '/'.
                    string ls_memo1 = ls_ref + "/" + ls_memo; //交易序列号/交易参考号

                    resultParm.Response = 1;
                    resultParm.CardNo = ls_cardno;
                    resultParm.Amount = dc_amt;
                    resultParm.ReferenceNo = ls_ref;
                    resultParm.PrintFile = tempPrintPath;

                    resultParm.OperID = input.OperID;
                    resultParm.OperName = input.OperName;

                    resultParm.Memo = ls_memo1;
                    resultParm.MessageText = "";
                    resultParm.OperDate = DateTime.Now;
                }
                else
                {
                    // A success for any letter other than "C", "D" or "R" would return empty card
                    // data. Such letters already return from the default branch of the first
                    // switch.
                    resultParm.Response = 1;
                    resultParm.CardNo = "";
                    resultParm.Amount = 0.0M;
                    resultParm.ReferenceNo = "";
                    resultParm.PrintFile = tempPrintPath;

                    resultParm.OperID = input.OperID;
                    resultParm.OperName = input.OperName;

                    resultParm.Memo = "";
                    resultParm.MessageText = "";
                }
            }
            else
            {
                // Unlike Bank048, the failure message includes the whole reply, not just the
                // two-character code.
                resultParm.MessageText = "交易失败，响应码：" + result;
            }
            return resultParm;
        }
        /// <summary>
        /// Returns count spaces. CallMeth clamps the count with Math.Max, so PadLeft never receives
        /// a negative value from it.
        /// </summary>
        protected string Space(int count)
        {
            string outRes = string.Empty.PadLeft(count, ' ');
            return outRes;
        }
    }
}
