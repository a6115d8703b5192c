/*
 * Drives a bank-card and aggregated-payment terminal through the native BankTrans function.
 * Request maps the caller's TransType to a one-letter code and passes it to CallMeth. CallMeth
 * fills the fixed-width MIS_POS_STR fields and joins them into one request string. It then calls
 * BankTrans with a 1024-character buffer and parses the reply at fixed offsets into a new
 * BankParm. Config.IsCancelPay is false only while the native call runs. A successful payment
 * stores its Memo as payType/reference/card reference, and a later cancel or return splits that
 * same Memo to find the original transaction.
 */
using System;
using System.Text;
namespace EVMETOR.UnionPay
{
    public class Bank285 : BankBase
    {
        /// <summary>
        /// Request fields in the order they are joined; their nominal widths are 8, 8, 2, 12, 8,
        /// 12, 6, 37, 104 and 3 characters, so the request is 200 characters when every field fits
        /// its width.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;	// 机具号
            public string operid;	// 操作员号
            public string trans;	// 交易类型
            public string amount;		// 交易金额
            public string old_date;	// 原交易日期
            public string old_reference;	// 原交易参考号
            public string old_trace;	// 原交易凭证号
            public string trk2;	//磁道2
            public string trk3;	//磁道3
            public string lrc;		// LRC
        }
        public Bank285()
        {
            BankCode = "285";
            BankName = "江西农商行MIS-Ver1.0.2";
            NeedRefNo = false;
        }
        /// <summary>
        /// The native function receives the request string and writes its reply into the
        /// StringBuilder passed in; CallMeth never reads the uint it returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(@"c:\gmc\MisPos.dll", EntryPoint = "BankTrans")]
        static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);
        
        private static System.Action mb;

        /// <summary>
        /// Each supported TransType becomes a one-letter code for CallMeth; PrintLast and
        /// PrintTheTrans share "P", so CallMeth reports both as PrintLast, and an unsupported type
        /// gets back a BankParm that carries only a message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            string ls_transType;
            switch (input.TransType)
            {
                case TransType.Pay:
                    ls_transType = "C";
                    return CallMeth(input, ls_transType);
                case TransType.Cancel:
                    ls_transType = "D";
                    return CallMeth(input, ls_transType);
                case TransType.Return:
                    ls_transType = "R";
                    return CallMeth(input, ls_transType);
                case TransType.Query:
                    ls_transType = "I";
                    return CallMeth(input, ls_transType);
                case TransType.SignIn:
                    ls_transType = "A";
                    return CallMeth(input, ls_transType);
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    ls_transType = "P";
                    return CallMeth(input, ls_transType);
                case TransType.Settle:
                    ls_transType = "0";
                    return CallMeth(input, ls_transType);
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response stays 0 unless the reply code is "00", so every early return and every
            // caught exception reaches the caller as a failure.
            BankParm bankParm = new BankParm();
            MIS_POS_STR mis_pos_str = new MIS_POS_STR();
            string formattedAmount = string.Empty;
            bankParm.Response = 0;
            // Trimmed IDs are padded with spaces to 8 characters, e.g. PosID " 12 " becomes "12"
            // plus six spaces; an ID longer than 8 gives Space a negative count, which throws
            // here, outside the try block.
            string PosID8 = ((input.PosID.Trim() + Space(8 - input.PosID.Trim().Length)));
            string OperID8 = ((input.OperID.Trim() + Space(8 - input.OperID.Trim().Length)));
            string validationCode = "";
            // Each ro.Next(9) adds one digit from 0 to 8, and the loop stops at three digits,
            // which fill the 3-character lrc field.
            Random ro = new Random();
            while (validationCode.Length < 3)
                validationCode += ro.Next(9);

            mis_pos_str.lrc = validationCode.ToString();//校验码
            mis_pos_str.posid = PosID8.PadRight(8, ' ');
            mis_pos_str.operid = OperID8.PadRight(8, ' ');
            string PrintFILE = @"c:\gmc\P_TackSingle.txt";
            // Current time as yyyyMMddHHmmss; it is read only on the dated-return branch, and only
            // after the cancel/return case has replaced it with the original date.
            string transDate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            transDate += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string strOut = Space(1024);
            StringBuilder ret = new StringBuilder(Space(1024));

            // Unused fields default to spaces so that each keeps its width in the joined request.
            mis_pos_str.amount = Space(12).ToString(); ;		// 交易金额
            mis_pos_str.old_date = Space(8).ToString(); ;	// 原交易日期
            mis_pos_str.old_reference = Space(12).ToString(); ;	// 原交易参考号
            mis_pos_str.old_trace = Space(6).ToString(); ;	// 原交易凭证号
            mis_pos_str.trk2 = Space(37).ToString(); ;	//磁道2
            mis_pos_str.trk3 = Space(104).ToString(); ;	//磁道3
            string payType = "";
            switch (ls_transType)
            {
                case "C"://支付
                    bankParm.TransType = TransType.Pay;
                    // Amount in yuan becomes a 12-digit count of fen, e.g. 12.34 gives 1234 and
                    // then "000000001234".
                    int amt1 = Convert.ToInt32((input.Amount) * 100);
                    formattedAmount = amt1.ToString().PadLeft(12, '0');
                    // "000000000100" 1元
                    mis_pos_str.amount = formattedAmount;
                    mis_pos_str.trans = "00";//交易类型 就是消费
                    // An empty PayCode means a card payment; otherwise the pay code goes into
                    // trk2, padded to 37 characters, and payType records an aggregated payment.
                    if (string.IsNullOrEmpty(input.PayCode))
                    {
                        payType = "银行卡";
                        break;
                    }
                    payType = "聚合支付";
                    mis_pos_str.trk2 = input.PayCode.PadRight(37, ' ');
                    break;
                case "D"://撤销
                case "R"://退货

                    bankParm.TransType = bankParm.TransType = TransType.Cancel;
                    DateTime dateTime = DateTime.Now;
                    DateTime dateTime2 = dateTime.Date;
                    DateTime date = input.OperDate.Date;
                    transDate = date.Year.ToString() + date.Month.ToString().PadLeft(2, '0') + date.Day.ToString().PadLeft(2, '0');
                    TimeSpan timeSpan = dateTime2 - date;
                    int days = timeSpan.Days;
                    int amt2 = Convert.ToInt32(input.Amount * 100); 	// 银联POS需要
                    formattedAmount = amt2.ToString().PadLeft(12, '0');
                    // Memo is expected in the form written after an earlier success,
                    // "payType/referenceNo/cardrefno": part 0 chooses the branch, part 1 feeds a
                    // same-day cancel and part 2 feeds a dated return.
                    string[] strData = input.Memo.Split('/');
                    payType = strData[0];
                    // Aggregated payments are always sent as return "02", whatever the date, using
                    // the code typed into the dialog; empty dialog input ends the call without
                    // reaching the terminal.
                    if (payType == "聚合支付")
                    {
                        dotNetPOS.FrmBankchooseretinput057 fb = new dotNetPOS.FrmBankchooseretinput057();
                        fb.ShowDialog();
                        string strTheTrans = fb.retinfo;
                        if (string.IsNullOrEmpty(strTheTrans))
                        {
                            System.Windows.Forms.MessageBox.Show("二维码信息为空,不能退货！");
                            return bankParm;
                        }
                        mis_pos_str.trk2 = strTheTrans.PadRight(37, ' ');

                        bankParm.TransType = TransType.Return;
                        int amt = Convert.ToInt32(input.Amount * 100); // 银联POS需要
                        formattedAmount = amt.ToString().PadLeft(12, '0');
                        // "000000000100" 1元
                        mis_pos_str.amount = formattedAmount;
                        mis_pos_str.trans = "02";//交易类型 就是退货
                        break;
                    }
  
                    // days compares calendar dates only: a sale from today gives 0 and is
                    // cancelled ("01") by its trace number, while one from yesterday or earlier
                    // gives 1 or more and is returned ("02") by reference and original date; a
                    // negative value also takes the return branch.
                    if (days >= 0 && days < 1)
                    {
                        bankParm.TransType = bankParm.TransType = TransType.Cancel;
                        int amt = Convert.ToInt32(input.Amount * 100); // 银联POS需要
                        formattedAmount = amt.ToString().PadLeft(12, '0');
                        // "000000000100" 1元
                        mis_pos_str.amount = formattedAmount;
                        mis_pos_str.trans = "01";//交易类型 就是撤销

                        mis_pos_str.old_trace = strData[1].ToString();
                    }
                    else
                    {
                        bankParm.TransType = TransType.Return;
                        int amt = Convert.ToInt32(input.Amount * 100); // 银联POS需要
                        formattedAmount = amt.ToString().PadLeft(12, '0');
                        // "000000000100" 1元
                        mis_pos_str.amount = formattedAmount;
                        mis_pos_str.trans = "02";//交易类型 就是退货
                        mis_pos_str.old_reference = strData[2].ToString();
                        // At this point transDate holds the original date as yyyyMMdd, which is 8
                        // characters and matches the width of old_date.
                        mis_pos_str.old_date = transDate;
                    }

                    break;
                case "I":
                    bankParm.TransType = TransType.Query;
                    mis_pos_str.trans = "03";//查询交易
                    break;
                case "0":
                    bankParm.TransType = TransType.Settle;
                    mis_pos_str.trans = "06";//跳转至结帐菜单
                    break;
                case "P"://交易凭证:打印最后一笔交易
                    bankParm.TransType = TransType.PrintLast;
                    mis_pos_str.trans = "04";//打印交易小票
                    // The reference number is left-padded with zeros to 6 characters, e.g. "123"
                    // becomes "000123".
                    mis_pos_str.old_trace = input.ReferenceNo.ToString().PadLeft(6, '0');
                    break;
                case "A":
                    bankParm.TransType = TransType.SignIn;
                    mis_pos_str.trans = "05";//签到交易
                    break;
                default:
                    bankParm.MessageText = "没有此交易类型";
                    return bankParm;
            }



            String REQ_DATA = mis_pos_str.posid + mis_pos_str.operid + mis_pos_str.trans + mis_pos_str.amount + mis_pos_str.old_date + mis_pos_str.old_reference + mis_pos_str.old_trace + mis_pos_str.trk2 + mis_pos_str.trk3 + mis_pos_str.lrc;
            // Same as REQ_DATA except that trk2 is replaced by asterisks of the same length, so
            // the track or pay code never reaches the log.
            String LOG_DATA = mis_pos_str.posid + mis_pos_str.operid + mis_pos_str.trans + mis_pos_str.amount + mis_pos_str.old_date + mis_pos_str.old_reference + mis_pos_str.old_trace + "".PadRight(mis_pos_str.trk2.Length, '*') + mis_pos_str.trk3 + mis_pos_str.lrc;
            try
            {
                strOut = "";
                // The old print file is deleted first, so any file present afterwards comes from
                // this call; its path is returned to the caller on success.
                if (System.IO.File.Exists(PrintFILE))
                {
                    System.IO.File.Delete(PrintFILE);
                }

                // IsCancelPay is false only while the native call runs; it is set back to true
                // after the call, in the catch block and again in finally.
                Config.IsCancelPay = false;

                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode))
                {
                    // For aggregated payments, BeginInvoke runs the FrmManager dialog on a
                    // thread-pool thread, so it can show while this thread waits in BankTrans.
                    System.Action showManager = () =>
                    {
                        var f = new FrmManager();
                        f.ShowDialog();
                    };
                    showManager.BeginInvoke(null, null);
                }

                GLog.WriteLog("传入参数：" + LOG_DATA);

                BankTrans(REQ_DATA, ret);

                Config.IsCancelPay = true;

                GLog.WriteLog("传出参数：" + ret.ToString());
            }
            catch (Exception exp)
            {
                Config.IsCancelPay = true;
                GLog.WriteLog("银联接口异常：" + exp.Message);
                bankParm.MessageText = "银联接口异常：" + exp.Message;
                return bankParm;
            }
            finally
            {
                Config.IsCancelPay = true;
            }
            strOut = ret.ToString();

            // The first two reply characters are the response code; the status text comes from
            // bytes 48 to 87 of the GB2312-encoded reply.
            string rspCode = strOut.Substring(0, 2);
            Encoding en = Encoding.GetEncoding("GB2312");
            byte[] buffer = en.GetBytes(strOut);
            string Msg = en.GetString(buffer, 48, 40).Trim();//业务执行状态
            if (rspCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is taken by character positions 6 to 25, while the
                    // references come from GB2312 byte offsets 30 to 35 and 91 to 102; these
                    // positions match only while the text before them is single-byte.
                    string CardNo = strOut.Substring(6, 20).Trim();
                    if (CardNo.Trim().Length <= 0)
                    {
                        // A blank card number is replaced by twenty nines, so CardNo is never
                        // empty after a successful sale, cancel or return.
                        CardNo = "99999999999999999999";
                    }
                    string referenceNo = en.GetString(buffer, 30, 6).Trim();
                    string cardrefno = en.GetString(buffer, 91, 12).Trim();
                    // This Memo is the string that the cancel/return case later splits on '/' to
                    // find the original transaction.
                    string Memo = payType + "/" + referenceNo + "/" + cardrefno;
                    bankParm.Response = 1;
                    bankParm.CardNo = CardNo;
                    bankParm.Amount = input.Amount;
                    bankParm.ReferenceNo = referenceNo;
                    bankParm.PrintFile = PrintFILE;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = Memo;
                    bankParm.MessageText = "";
                }
                else
                {
                    // Non-payment operations report success with cleared card, amount, reference
                    // and memo fields.
                    bankParm.Response = 1;
                    bankParm.CardNo = "";
                    bankParm.Amount = 0;
                    bankParm.ReferenceNo = "";
                    bankParm.PrintFile = PrintFILE;
                    bankParm.OperID = input.OperID;
                    bankParm.OperName = input.OperName;
                    bankParm.Memo = "";
                    bankParm.MessageText = "";
                }
            }
            else
            {
                // The failure message joins the response code and the trimmed status text.
                bankParm.MessageText = "交易失败，响应码：" + rspCode + Msg;
            }
            return bankParm;

        }
        /// <summary>
        /// Returns count spaces; a count of 0 gives an empty string, and a negative count makes
        /// PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string strSpace = string.Empty.PadLeft(count, ' ');
            return strSpace;
        }
    }
}
