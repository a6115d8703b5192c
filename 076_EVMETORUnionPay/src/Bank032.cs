/*
 * Calls the sale, void, refund and reprint functions exported by pcpos.dll. Each one fills
 * caller-sized buffers with a return code, display text and print text. CallMeth picks the
 * function from the one-letter code chosen by Request. It then writes the print text to
 * toprint.txt and the combined reply to returnbank.txt, both in the application directory, and
 * reports success when the return code starts with "00". Query, sign-in and settle reach the
 * default branch and return a "没有此交易类型" message without calling the library.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank032 : BankBase
    {
        public Bank032()
        {
            BankCode = "032"; 
            BankName = "百富MISPOS(Ver2.0)";
        }

        

        /// <summary>
        /// The DLL is loaded from an absolute path. Its string arguments use the default ANSI
        /// marshalling, and each StringBuilder is a buffer the native code fills.
        /// </summary>
        [DllImport(@"C:\PAXMIS\pcpos.dll")]
        static extern int SaleTran(string amount, StringBuilder retcode, StringBuilder dspstr, StringBuilder prnstr);

        [DllImport(@"C:\PAXMIS\pcpos.dll")]
        static extern int VoidTran(string oldposser, StringBuilder retcode, StringBuilder dspstr, StringBuilder prnstr);

        [DllImport(@"C:\PAXMIS\pcpos.dll")]
        static extern int RefundTran(string amount, string oldhostser, string trdate, StringBuilder retcode, StringBuilder dspstr, StringBuilder prnstr);

        [DllImport(@"C:\PAXMIS\pcpos.dll")]
        static extern int rePrint(StringBuilder retcode, StringBuilder dspstr, StringBuilder prnstr);



        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return CallMeth(input, "C");
                case TransType.Cancel: return CallMeth(input, "D");
                case TransType.Return: return CallMeth(input, "R");
                case TransType.Query: return CallMeth(input, "I");
                case TransType.SignIn: return CallMeth(input, "A");
                case TransType.PrintLast: return CallMeth(input, "P");
                case TransType.PrintTheTrans: return CallMeth(input, "P");
                case TransType.Settle: return CallMeth(input, "0");
                default: return new BankParm() { MessageText = "没有此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = (int)TransResult.Unknown;
            string ls_amt = string.Empty;

            string no = input.PosID.Trim().PadRight(8);//POS机编号
            string sn = input.OperID.Trim().PadRight(8);//操作员编号
            string printfile = @"toprint.txt";

            // The initial spaces set how much each buffer holds: 3 characters for the return code,
            // 128 for display text and 940 for print text.
            StringBuilder retcode = new StringBuilder(Space(3));
            StringBuilder dspstr = new StringBuilder(Space((64 * 2)));
            StringBuilder prnstr = new StringBuilder(Space(470 * 2));



            DateTime dtnow, foregoDatetime;
            string oldhostser;
            int dyint;
            string yymmddhhmmss, tempserial, charAllString;


            switch (ls_transType)
            {
                case "C":
                    result.TransType = TransType.Pay;
                    //交易
                    int amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0');//交易金额 数据值应右对齐，左补零，共12个字符。表示以分为单位的交易金额，例如：实际交易金额 为 1 元，则本域为 "000000000100"
                    // The sale receives only the 12-digit amount in cents.
                    SaleTran(ls_amt, retcode, dspstr, prnstr);
                    break;
                case "D":
                case "R":
                    result.TransType = TransType.Cancel;
                    dtnow = System.DateTime.Now;
                    DateTime systemDatetime = dtnow.Date;
                    foregoDatetime = input.OperDate.Date;
                    yymmddhhmmss = foregoDatetime.Year.ToString() +
                        foregoDatetime.Month.ToString().PadLeft(2, '0') +
                        foregoDatetime.Day.ToString().PadLeft(2, '0');

                    TimeSpan datetimesmallthen = systemDatetime - foregoDatetime;
                    dyint = datetimesmallthen.Days;
                    int amts = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amts.ToString().PadLeft(12, '0');
                    // A same-day request voids with the first 6 characters of ReferenceNo. An
                    // earlier date refunds with the first 12. ReferenceNo must be at least that
                    // long, or Substring throws.
                    if (dyint >= 0 && dyint < 1)
                    {
                        result.TransType = TransType.Cancel;
                        tempserial = input.ReferenceNo.Substring(0, 6);
                        VoidTran(tempserial, retcode, dspstr, prnstr);
                    }
                    else
                    {
                        result.TransType = TransType.Return;
                        oldhostser = input.ReferenceNo.Substring(0, 12);

                            // The refund inputs are logged to sendinbank.txt: amount, host
                            // reference and 8-character date, followed by a marker text.
                            charAllString = ls_amt + oldhostser + yymmddhhmmss;
                            if (File.Exists(Application.StartupPath + "\\sendinbank.txt"))
                            {
                                File.Delete(Application.StartupPath + "\\sendinbank.txt");
                                File.WriteAllText(Application.StartupPath + "\\sendinbank.txt", charAllString + "百富MISPOS测试(传入)日志");
                            }
                            else
                            {
                                File.WriteAllText(Application.StartupPath + "\\sendinbank.txt", charAllString + "百富MISPOS测试(传入)日志");
                            } 

                        // The refund passes the amount, the 12-character host reference and the
                        // original date as year, month and day.
                        RefundTran(ls_amt, oldhostser, yymmddhhmmss, retcode, dspstr, prnstr);
                      
                    }
                    break;
                case "P":
                    result.TransType = TransType.PrintLast;
                    rePrint(retcode, dspstr, prnstr);
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;
            }

            try
            {
                // This deletion runs after the native call. If the current directory is the
                // application directory, it removes the receipt of the previous run before
                // toprint.txt is written below.
                if (File.Exists(printfile))
                {
                    File.Delete(printfile);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            var ls_retcode = retcode.ToString();
            // If the native call leaves retcode untouched, this is two spaces, and the result is
            // reported as a failure.
            string flag = ls_retcode.Substring(0, 2);               //应答码
            var dsp = dspstr.ToString();
            var prn = prnstr.ToString();
            // The three buffers are joined with "/////" for the returnbank.txt log.
            var ls_return = ls_retcode + "/////" + dsp + "/////" + prn;

            // The print text from this call replaces toprint.txt in the application directory.
            if (File.Exists(Application.StartupPath + "\\toprint.txt"))
            {
                File.Delete(Application.StartupPath + "\\toprint.txt");
                File.WriteAllText(Application.StartupPath + "\\toprint.txt", prn);
            }
             
            else
            {
                File.WriteAllText(Application.StartupPath + "\\toprint.txt", prn);  
            }
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_return + "百富MISPOS测试日志");
            }

            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ls_return + "百富MISPOS测试日志");

            }

            if (flag == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    //交易
                    decimal amoutret = Math.Round((Convert.ToDecimal(ls_amt) / 100), 2);
                    // Memo is "@/" and the card number is a fixed run of 8s, because nothing is
                    // parsed from the reply. The amount is recomputed from ls_amt: 1234 cents
                    // gives 12.34.
                    string comment = "@/";
                    result.Response = (int)TransResult.Success;
                    result.CardNo = "8888888888888888888";
                    result.Amount = amoutret;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = comment;
                    result.MessageText = "";
                }
                else
                {
                    // Only reprint reaches here on "00", and it is reported with empty card and
                    // zero amount.
                    result.Response = (int)TransResult.Success;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";

                }

            }
            else
            {
                // Any other return code leaves Response as Unknown and reports the code in the
                // message.
                result.MessageText = "交易失败，响应码：" + flag;
            }
            return result;
        }


        /// <summary>
        /// Builds count spaces. A negative count throws ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }


    }
}
