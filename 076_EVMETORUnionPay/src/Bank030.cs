/*
 * Drives a payment terminal by writing a fixed-layout request string to C:\gmc\request.txt,
 * starting gmc.exe in C:\gmc with the same string as its arguments, and waiting for it to exit
 * before reading the reply from C:\gmc\response.txt. Request turns each TransType into a
 * one-letter code, and CallMeth builds the request from the padded POS and operator IDs, the
 * amount in cents, and, for refunds, the pay type and original amount stored in Memo as
 * "type/amount". The first two characters of the reply are the response code. On "00", sales and
 * refunds take the card number from the next 19 characters. Query, print, settle and sign-in are
 * reported as successful without reading the reply.
 */
using System;
using System.IO;
using System.Text;

using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank030 : BankBase
    {
         public Bank030()
        {
            BankCode = "030";
            BankName = "GMC新大陆MISPOS(ver:2014-4-15)";
          NeedRefNo = false;
        }

        /// <summary>
        /// Builds a run of count spaces. PadLeft throws ArgumentOutOfRangeException when count is
        /// negative, so in CallMeth an ID longer than its field width makes this call throw.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
         
        /// <summary>
        /// PrintLast and PrintTheTrans both map to "P", so this terminal treats them the same way.
        /// Any unmapped type returns a new BankParm carrying only a message, and the terminal is
        /// not called.
        /// </summary>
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

        /// <summary>
        /// 调用支付x系统方法
        /// </summary>
        /// <param name="input">传入银联参数类</param>
        /// <param name="ls_transType">交易类型</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {

            BankParm result = new BankParm();
            // Every early return below that does not set Success leaves the caller with Unknown.
            result.Response = (int)TransResult.Unknown;

            string ls_amt = string.Empty;
            // The POS ID is padded to 7 characters and the operator ID to 6. For example, "12"
            // becomes "12" plus five spaces, so these two fields always take the first 13
            // characters of a sale or refund request.
            string no = input.PosID.Trim() + Space(7 - input.PosID.Trim().Length);//POS机编号
            
            
            string sn = input.OperID.Trim() + Space(6 - input.OperID.Trim().Length);//操作员编号
            // The receipt file is deleted before each run and returned as PrintFile, so the caller
            // only sees a receipt written by this run.
            string printfile = @"C:\GMC\printbill\nlprt.fmt";
            string ls_in_string = "";
            string ls_out_string = Util.Space(1024);
            StringBuilder Response = new StringBuilder();
            Response.Append(ls_out_string);
            // Defaults to 18 zeros. Only the refund path overwrites it, with an 8-character year,
            // month and day.
            string yymmddhhmmss = "".PadRight(6, '0') + "".PadRight(6, '0') + "".PadRight(6, '0');  //日期部分
            string ls_api_trade_no = "".PadRight(12, '0');//参考号
            string ls_paytype = "银联卡";//交易方式
            switch (ls_transType)
            {

                case "C": //消费
                    result.TransType = TransType.Pay;
           
                    // Amount in cents, zero-padded to 12 digits: 12.34 becomes 1234 and then
                    // "000000001234". Convert.ToInt32 rounds any fraction of a cent to the nearest
                    // value, with ties going to the even one.
                    int amt = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amt.ToString().PadLeft(12, '0');//交易金额 数据值应右对齐，左补零，共12个字符。表示以分为单位的交易金额，例如：实际交易金额 为 1 元，则本域为 "000000000100"
                    
                    FrmBankchoose159 FrmBankchoose = new FrmBankchoose159();
                    // This modal dialog blocks until the user picks a payment method. An empty
                    // choice returns Unknown after a message box, and the terminal is never
                    // called.
                    FrmBankchoose.ShowDialog();
                    var PayTypeNo = FrmBankchoose.bankNo; //银联消费或微信支付宝支付
                     if (string.IsNullOrEmpty(PayTypeNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        return result;
                    }
                    // Only this exact choice sends a card sale "C". Any other non-empty choice
                    // sends a scan sale "S" and records the scan pay type, which is later stored
                    // in Memo. Either request is 7 + 6 + 1 + 12 + 6 = 32 characters.
                    if (PayTypeNo == "01银联消费")
                    {
                        ls_paytype = "银联卡";
                        ls_in_string = no + sn + "C" + ls_amt + "000000";
                    }
                    else
                    {
                        ls_paytype = "银联扫码" ;
                        ls_in_string = no + sn + "S" + ls_amt + "000000";
                    }
                    break;
                case "D"://退货
                case "R":
                // Cancel and Return share this path. The branch below decides between a same-day
                // void and a refund.
                result.TransType = TransType.Cancel;
                    DateTime dtnow = System.DateTime.Now;
                    DateTime systemDatetime = dtnow.Date;
                    DateTime foregoDatetime = input.OperDate.Date;
                    yymmddhhmmss = foregoDatetime.Year.ToString() + //日期部分
                        foregoDatetime.Month.ToString().PadLeft(2, '0') +
                        foregoDatetime.Day.ToString().PadLeft(2, '0');

                    // Both dates are cut to midnight, so Days is the number of calendar days since
                    // the original sale: 0 means today, and a negative value means the stored date
                    // is in the future.
                    TimeSpan datetimesmallthen = systemDatetime - foregoDatetime;
                    Int32 dayint = datetimesmallthen.Days;

                    int amts = Convert.ToInt32(input.Amount * 100);
                    ls_amt = amts.ToString().PadLeft(12, '0');//交易金额 数据值应右对齐，左补零，共12个字符。表示以分为单位的交易金额，例如：实际交易金额 为 1 元，则本域为 "000000000100"

                    // Memo must have at least two '/'-separated parts, in the "paytype/amount"
                    // form written on a successful sale below. With fewer parts the indexing
                    // throws, and a null Memo throws as well.
                    string[] tempvalue = input.Memo.Split('/');

                    ls_paytype = tempvalue[0];
                    string transamt = tempvalue[1].ToString();

                    if (ls_paytype == "银联卡")
                    {
                        // A void "D" is sent only for a card payment made today whose full amount
                        // is being reversed. For example, Memo "银联卡/12.34" with Amount 12.34
                        // qualifies. An earlier date or a partial amount falls through to a
                        // refund, which needs a reference number.
                        if ( dayint >= 0 && dayint < 1 && input.Amount == Convert.ToDecimal(transamt))
                        {
                            result.TransType = TransType.Cancel;
                            ls_in_string = no + sn + "D" + ls_amt + "000000";
                            break;
                        }
                        else
                        {
                            FrmSysTranno Frm = new FrmSysTranno("参考号输入（12位）", input);
                            DialogResult pay2 = Frm.ShowDialog();
                            var referenceNo = Frm.input.ReferenceNo;
                            // If the dialog is cancelled or the reference is left empty, the
                            // method returns Unknown with "取消交易" and the terminal is not started.
                            if (string.IsNullOrEmpty(referenceNo) || pay2 != DialogResult.OK)
                            {
                                result.MessageText = "取消交易";
                                return result;
                            }
                            result.TransType = TransType.Return;
                            // Refund layout: the 13-character prefix, "R", the 12-digit amount,
                            // six zeros, the reference left-padded with zeros to 12, and the
                            // 8-character original date.
                            ls_in_string = no + sn + "R" + ls_amt + "000000" + referenceNo.PadLeft(12, '0') + yymmddhhmmss;
                            break;
                        }
                      
                    }
                    else
                    {
                        // For non-card pay types the original amount from Memo is also converted
                        // to cents: "20.50" becomes 2050 and then "000000002050". It is sent after
                        // 26 spaces following the refund amount, and no same-day check is made.
                        int itransamt = Convert.ToInt32((Convert.ToDecimal(transamt)*100));
                        var clsamt = itransamt.ToString().PadLeft(12, '0');
                        result.TransType = TransType.Return;
                        ls_in_string = no + sn + "T" + ls_amt + Space(26) + clsamt;
                        break;
                    }
                   
                // Sign-in, query, reprint and settle all leave the request empty, so gmc.exe is
                // started with no arguments.
                case "A"://签到
                    result.TransType = TransType.SignIn;
                    ls_amt = "000000000000";
                    ls_in_string = "";
                    break;
               
                case "I"://查询
                    result.TransType = TransType.Query;
                    ls_amt = "000000000000";

                    ls_in_string = "";
                    break;
                case "P"://重打印交易
                    result.TransType = TransType.PrintLast;
                    ls_amt = "000000000000";
                    ls_in_string = "";
                    break;
                case "0"://结算
                    result.TransType = TransType.Settle;
                    ls_amt = "000000000000";

                    ls_in_string = "";
                    break;
                default:
                    result.MessageText = "没有此交易类型";
                    return result;

            }

            try
            {
                if (File.Exists(printfile))
                {
                    File.Delete(printfile);
                }
                // response.txt is recreated empty before each run, so a reply left by an earlier
                // transaction is never read back as this one's.
                if (File.Exists(@"C:\gmc\response.txt"))
                {
                    File.Delete(@"C:\gmc\response.txt");
                    File.WriteAllText(@"C:\gmc\response.txt", "");
                }
                else
                {
                    File.WriteAllText(@"C:\gmc\response.txt", "");
                }
                // request.txt is written only for sales and refunds. For the other types it is
                // removed, so a stale request cannot be picked up.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    if (File.Exists(@"C:\gmc\request.txt"))
                    {
                        File.Delete(@"C:\gmc\request.txt");
                        File.WriteAllText(@"C:\gmc\request.txt", ls_in_string);
                    }
                    else
                    {
                        File.WriteAllText(@"C:\gmc\request.txt", ls_in_string);
                    }
                }
                if (ls_transType == "I" || ls_transType == "P" || ls_transType == "0" || ls_transType == "A")
                {
                    if (File.Exists(@"C:\gmc\request.txt"))
                    {
                        File.Delete(@"C:\gmc\request.txt");
                    }
                }

                GLog.WriteLog("传入参数：" + ls_in_string);
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                proc.FileName = "gmc.exe";

                proc.Arguments = ls_in_string;
                proc.WorkingDirectory = @"C:\gmc\";

                // The method blocks, with no timeout, until the terminal program exits. The reply
                // file is only read after that.
                using (System.Diagnostics.Process pro = System.Diagnostics.Process.Start(proc))
                {
                    pro.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The reply is decoded as GB2312, which must be available to Encoding.GetEncoding.
            ls_out_string = File.ReadAllText(" C:\\gmc\\response.txt", Encoding.GetEncoding("GB2312"));

            GLog.WriteLog("返回参数：" + ls_out_string);

            // These types return Success whatever the reply holds, even when it is empty.
            if (ls_transType == "I" || ls_transType == "P" || ls_transType == "0" || ls_transType == "A")
            {
                result.Response = (int)TransResult.Success;
                result.CardNo = "";
                result.Amount = 0;
                result.ReferenceNo = "";
                result.PrintFile = printfile;
                result.OperID = input.OperID;
                result.OperName = input.OperName;
                result.Memo = "";
                result.MessageText = "";
                return result;
            }

            // An empty reply leaves Response as Unknown.
            if (ls_out_string.Length < 1)
            {
                result.MessageText = "返回的长度为0";
                return result;
            }

            // This needs at least two characters. A one-character reply makes Substring throw.
            string resCode = ls_out_string.Substring(0, 2);
            if (resCode == "00")
            {//成功
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is characters 2 to 20 of the reply, so a "00" reply shorter
                    // than 21 characters throws here. A blank card number is replaced by a run of
                    // 9s.
                    string tmpCardNo = ls_out_string.Substring(2, 19);
                    if (tmpCardNo.Trim().Length == 0)
                    {
                        tmpCardNo = "99999999999999999999";
                    }
                    var money = Math.Round(input.Amount.TryDec(), 2).TryStr();
                    // Memo is rebuilt as "paytype/amount" with the amount rounded to two decimals.
                    // This is the same form that the refund path splits on '/' to read back later.
                    string mome =ls_paytype+ "/" + money;
                    result.Response = (int)TransResult.Success;
                    result.CardNo = tmpCardNo;
                    result.Amount = input.Amount;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = mome;
                    result.MessageText = "";
                    return result;
                }
                else
                {
                    result.Response = (int)TransResult.Success;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = printfile;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                    return result;
                }
            }
            else
            {
                // Any code other than "00" keeps Response as Unknown and reports the code in the
                // message.
                result.MessageText = "交易失败，响应码：" + resCode;
            }
            return result;
        }
    }
 
}
