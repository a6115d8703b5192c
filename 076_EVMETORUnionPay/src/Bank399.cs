/*
 * Drives an external payment program for card and QR transactions through files. Request maps each
 * transaction type to a one-letter code. CallMeth then writes section/key values for that code
 * into C:\gmc\request.txt, starts gmc.exe in C:\gmc, waits for it to exit and reads the outcome
 * from C:\gmc\response.txt. Both files are emptied before every run, so only values written during
 * the current run are read back. A successful payment, void or refund returns a slash-separated
 * Memo, and a later void or refund of that transaction parses the same layout to find the original
 * trade date, trace number, reference number and amount.
 */
using System;
using System.IO;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 河北农商银行接口
    /// </summary>
    public class Bank399 : BankBase
    {
        public Bank399()
        {
            BankCode = "399";
            BankName = "河北农商银行接口";
            NeedRefNo = false;
        }

        /// <summary>
        /// 交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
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
                // PrintLast and PrintTheTrans share code P, and CallMeth sends input.ReferenceNo
                // as the trace number for P, so the two differ only in what the caller puts in
                // ReferenceNo.
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                // Types with no code here return a fresh BankParm carrying only the message, and
                // the external program is not run.
                default:
                    return new BankParm { MessageText = "不支持此接口" };
            }
        }

        /// <summary>
        /// 交易接口
        /// </summary>
        /// <param name="input"></param>
        /// <param name="ls_transType"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            // Response stays 0 until the response file reports success, so every early return
            // below hands back a failure.
            output.Response = 0;

            // Card type becomes the first Memo segment on success, and on a void or refund it
            // decides between card (01) and scan (02) handling. It starts as the card value and is
            // replaced for QR payments.
            string ls_cardType = "银联卡";

            //应用类型 01-银行卡 02-扫码
            string ls_apptype = "01";
            string ls_printFile = "";

            // With AutoFlag 2 the cashier picks the method in a dialog before paying. An empty
            // choice cancels. The bank card choice clears PayCode so the card path is taken. Any
            // other choice takes the QR code the dialog collected.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 Payfrm = new FrmBankchoose146(ls_transType == "C");

                Payfrm.ShowDialog();
                ls_cardType = Payfrm.bankNo;
                if (string.IsNullOrEmpty(ls_cardType))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if (ls_cardType == "银行卡")
                {
                    input.PayCode = "";
                    ls_cardType = "银联卡";
                    ls_apptype = "01";

                }
                else
                {
                    input.PayCode = Payfrm.QrCode;

                }


            }


            // An empty PayCode keeps the card defaults. A non-empty one must pass the length check
            // and be recognised by Util.confirmPayType, and is then sent as a scan (02).
            if (ls_transType == "C" || ls_transType == "M") //扫码交易的话
            {
                if (string.IsNullOrEmpty(input.PayCode))//==============条码为空
                {
                    ls_cardType =  "银联卡";
                    ls_apptype = "01";

                }

                else
                {

                    #region 扫码验证

                    // Needs a raw length above 12 and a trimmed length below 25, so a plain code
                    // of 13 to 24 characters passes.
                    if (input.PayCode.Length <= 12 || input.PayCode.Trim().Length >= 25)
                    {
                        output.MessageText = "请输入正确条码,只支持微信支付宝银联二维码！";
                        return output;
                    }

                    ls_apptype = "02";

                    // The returned type name replaces the card type and so becomes the first Memo
                    // segment, which a void or refund later reads back to choose scan handling.
                    ls_cardType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(ls_cardType) || ls_cardType == "")
                    {
                        output.MessageText = "只支持微信支付宝银联二维码！";
                        return output;
                    }
                    #endregion
                }
            }

            if (ls_transType == "D" || ls_transType == "R")
            {
                // Memo must be the slash-separated string this method returned for the original
                // transaction, and its first segment is the card type saved then. 银联卡 and 银联卡退货
                // mean card (01); any other value means scan (02).
                string[] str1 = input.Memo.Split('/');
                ls_cardType = str1[0];
                if (str1[0] == "银联卡" || str1[0] == "银联卡退货")
                {
                    ls_apptype = "01";
                }
                else
                {
                    ls_apptype = "02";
                }
            }

            



            ////删除交易上送和返回文件
            string reqFile = @"c:\gmc\request.txt";
            string rspFile = @"c:\gmc\response.txt";
            // Deleting and recreating both files empty keeps keys left by an earlier run, such as
            // an old ret of 00, from being read as this run's request or result.
            if (File.Exists(reqFile))
            {
                File.Delete(reqFile);
                File.WriteAllText(reqFile, "");
            }
            else
            {
                File.WriteAllText(reqFile, "");
            }

            if (File.Exists(rspFile))
            {
                File.Delete(rspFile);
                File.WriteAllText(rspFile, "");
            }
            else
            {
                File.WriteAllText(rspFile, "");
            }



             
            string apptype = string.Empty;
            string memo = string.Empty;
            string posid = input.PosID;
            string operid = input.OperID;
            string transtype = string.Empty;
            string money = string.Empty;
            string tradeDate = string.Empty;
            string refno = string.Empty;
            string traceno = string.Empty;
            string lrc1 = string.Empty;
            int liRo = 0;
            // Random.Next excludes its upper bound, so lrc is a three-digit value from 100 to 998,
            // drawn fresh for each request.
            System.Random newRo = new Random();
            liRo = newRo.Next(100, 999);
            lrc1 = liRo.ToString().Trim();
            //根据交易类型 获得请求参数 交易类型 交易金额 交易参考号 交易条码 交易时间 交易批次
            switch (ls_transType)
            {
                case "C":
                    output.TransType = TransType.Pay;
                    // Amount is in cents, zero-padded to 12 digits: 10.50 becomes 1050 and then
                    // 000000001050. Convert.ToInt32 rounds fractional cents half to even, and it
                    // throws OverflowException above int.MaxValue cents, outside the try block
                    // below.
                    int iAmount = Convert.ToInt32(input.Amount * 100);
                    money = iAmount.ToString().PadLeft(12, '0');//先计算金额 
                    apptype = ls_apptype; //应用类型
                    transtype = "00"; //交易类型 消费交易
                    if (apptype == "02") //交易码
                    {
                        memo = input.PayCode;
                    }

                    break;
                case "D":
                case "R":
                    output.TransType = TransType.Cancel;
                    DateTime nowdate = DateTime.Now.Date;
                    DateTime sysDate = input.OperDate.Date;

                    // Whole days between today and the original operation date: 0 for a same-day
                    // transaction, positive for older ones, negative if OperDate lies in the
                    // future.
                    int result = (nowdate - sysDate).Days;

                    int jine = Convert.ToInt32(input.Amount * 100);
                    money = jine.ToString().PadLeft(12, '0');
                    apptype = ls_apptype;
                    var aryvar = input.Memo.Split('/');
                    // Only a same-day card transaction (result 0) is voided, with tradetype 01.
                    // Older card transactions, future-dated ones and every scan transaction go to
                    // the refund branch as tradetype 02.
                    if (result < 1 && result >= 0 && ls_apptype == "01")//当日银行卡交易 撤销
                    {
                        // Segment 4 is the padded amount stored at payment, compared as a string
                        // with the newly padded amount, so 000000001050 against 000000000500 is
                        // refused as a partial void. Reading up to segment 5 needs a Memo with at
                        // least six segments.
                        var yxjymoney = aryvar[4].ToString();
                        if (money != yxjymoney)//银行卡支付不支持部分撤销
                        {
                            output.Response = 0;
                            output.MessageText = "银行卡支付不支持部分撤销";
                            return output;
                        }

                        transtype = "01";//撤销交易
                        traceno = aryvar[2].ToString();
                        memo = aryvar[5];
                    }
                    else//退款 使用原始交易的交易时间、银行参考号、流水号
                    {
                        output.TransType = TransType.Return;
                        tradeDate = aryvar[1].ToString();
                        // A trade date segment shorter than 8 characters gets the four-digit year
                        // of OperDate prefixed, so a four-character segment becomes eight
                        // characters.
                        if (tradeDate.Length < 8)
                            tradeDate = sysDate.Year.ToString() + aryvar[1].ToString();
                        transtype = "02";//退款交易
                        refno = aryvar[3].ToString();
                        traceno = aryvar[2].ToString();
                        memo = aryvar[5];
                    }
                    break;
                case "I"://交易状态查询接口
                    output.TransType = TransType.Query;
                    // Query sends a zero amount and the current app type, which is 01 here because
                    // only C, M, D and R change it.
                    money = "000000000000";
                    apptype = ls_apptype;
                    transtype = "03";
                    break;

                case "0":
                    // Settlement sets no request fields, so apptype, tradetype, money and the rest
                    // are written as empty strings; only posno, operno and lrc carry values.
                    output.TransType = TransType.Settle;
                    break;
                case "P":
                    output.TransType = TransType.PrintLast;
                    apptype = ls_apptype;
                    money = "000000000000";
                   

                    traceno = input.ReferenceNo; //打印指定单据

                    transtype = "04"; 
                    break;
                case "A":
                    output.TransType = TransType.SignIn;
                    apptype = ls_apptype;
                    money = "000000000000";
                    
                    transtype = "05";
                    break;
                default:
                    output.MessageText = "银联接口没有此交易类型";
                    return output;
            }
            // All ten keys are written on every call, empty where the chosen code does not use
            // them, so the request file always has the same key set.
            BankIniFileHelper.SetLocalSysParam("request", "apptype", apptype, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "posno", posid, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "operno", operid, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "tradetype", transtype, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "money", money, reqFile);//金额 精度是2位的
            BankIniFileHelper.SetLocalSysParam("request", "tradedate", tradeDate, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "refno", refno, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "traceno", traceno, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "lrc", lrc1, reqFile);
            BankIniFileHelper.SetLocalSysParam("request", "memo", memo, reqFile);

            GLog.WriteLog("银联接口399传入参数：");
            GLog.WriteLog("apptype：" + apptype);
            GLog.WriteLog("tradetype：" + transtype);
            GLog.WriteLog("money：" + money);
            GLog.WriteLog("tradedate：" + tradeDate);
            GLog.WriteLog("refno：" + refno);
            GLog.WriteLog("traceno：" + traceno);
            GLog.WriteLog("lrc：" + lrc1);
            GLog.WriteLog("memo：" + memo);

            try
            {
                System.Diagnostics.ProcessStartInfo proc = new System.Diagnostics.ProcessStartInfo();
                proc.FileName = "gmc.exe";
                proc.Arguments = "";
                proc.WorkingDirectory = "C:\\gmc\\"; //必须要设置目录，因为exe依赖相关目录下的dll及配置文件！
                // WaitForExit blocks the calling thread with no timeout until gmc.exe exits, and
                // the response file is read only after that.
                using (var p = System.Diagnostics.Process.Start(proc))
                {
                    p.WaitForExit();
                }
            }
            catch (Exception ex)
            {
                // Only starting and waiting are guarded. A failure here, such as gmc.exe not being
                // found in the working directory, returns a failure without reading the response
                // file.
                GLog.WriteLog("银联接口399异常：" + ex.Message);
                output.MessageText = "银联接口399异常：" + ex.Message;
                return output;

            }



            // A missing ret key reads as 99, so an empty or unwritten response file counts as a
            // failed transaction.
            string ls_Ret = BankIniFileHelper.GetLocalSysParam("response", "ret", "99", rspFile);
            string ls_retText = BankIniFileHelper.GetLocalSysParam("response", "retchin", "", rspFile);
            GLog.WriteLog("银联接口399传出：" + ls_Ret + ":" + ls_retText);
            if (ls_Ret == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string traceno1 = BankIniFileHelper.GetLocalSysParam("response", "traceno", "", rspFile);  //流水号 部分撤销时需使用
                    string refno1 = BankIniFileHelper.GetLocalSysParam("response", "refno", "", rspFile); //参考号
                    string tradedate1 = BankIniFileHelper.GetLocalSysParam("response", "tradedate", "", rspFile);  //交易时间
                    string cardno1 = BankIniFileHelper.GetLocalSysParam("response", "cardno", "", rspFile);  //银行卡
                    string memo1 = BankIniFileHelper.GetLocalSysParam("response", "memo", "", rspFile);
                    // Builds the Memo that a later void or refund parses: card type/trade
                    // date/trace number/reference number/padded amount/returned memo, for example
                    // 银联卡/T/000123/R/000000001050/M. For D and R, money is the amount being
                    // reversed.
                    string venderString = ls_cardType + "/" + tradedate1 + "/" + traceno1 + "/" + refno1 + "/" + money + "/" + memo1;

                    if (cardno1 == "" || string.IsNullOrEmpty(cardno1))
                    {
                        // An empty card number is replaced by twenty nines, so CardNo is never
                        // empty on success.
                        cardno1 = "99999999999999999999";
                    }

                    output.Response = 1;
                    output.CardNo = cardno1;
                    output.Amount = input.Amount;
                    output.ReferenceNo = refno1;
                    output.PrintFile = ls_printFile;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    output.Memo = venderString;
                    output.MessageText = "";
                   
                }
                else
                {
                
                    // Query, print, sign-in and settlement succeed with empty card, reference and
                    // memo fields and a zero amount; only the operator fields are copied from the
                    // input.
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
                output.Response = 0;
                string msg = ls_retText;
                output.MessageText = "银联接口交易失败，返回码:" + ls_Ret + ":" +msg;
            }
            return output;
        }

        /// <summary>
        /// Returns the last num characters of str, or str unchanged when it is not longer:
        /// GetLastStr("123456", 4) gives "3456", and GetLastStr("12", 4) gives "12".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int intStart = 0;
            if (str.Length > num)
            {
                intStart = str.Length - num;
                str = str.Substring(intStart, num);
            }
            return str;
        }

        /// <summary>
        /// 空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces. Count 0 gives an empty string, and a negative count makes
            // PadLeft throw ArgumentOutOfRangeException.
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }
    }
}
