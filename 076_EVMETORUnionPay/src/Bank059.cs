/*
 * Drives a bank card terminal through one of two native routines, picked by payment method, and
 * returns the outcome as a BankParm. Request turns the caller's transaction type into a one-letter
 * code and hands it to CallMeth. For void or return, CallMeth reads the payment method back from
 * the memo that an earlier sale stored. For any other type it asks the cashier to pick one in a
 * dialog. Methods 01 and 02 build a fixed-width request from MIS_POS_STR fields and call
 * BankTrans, while methods 03 to 06 build one from MIS_POS_STR1 fields and call bankall. Each path
 * reads the reply at fixed offsets, and on a successful sale, void or return it writes into
 * Output.Memo the reference and method that a later void or return splits apart again.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 桂林银行  银联  POS
    /// 客户端应用编程接口（API）
    /// </summary>
    public class Bank059 : BankBase
    {
        /// <summary>
        /// Native routine for payment methods 01 and 02: it takes the whole request as one string
        /// and writes its reply into the supplied builder.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll")]

        private static extern uint BankTrans(string ls_str_in, StringBuilder ls_str_out);



        /// <summary>
        /// Native routine for payment methods 03 to 06: unlike BankTrans, it takes the request in a
        /// StringBuilder and writes the reply into the second builder.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll")]


        private static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);


        /// <summary>
        /// Fills the code and display name that identify this terminal type.
        /// </summary>
        public Bank059()
        {
            this.BankCode = "059";
            this.BankName = "桂林银行&TComPos-ERP";
        }


        /// <summary>
        /// 和银联POS连接和交易请求
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Both reprint types map to "P". CallMeth tells them apart only by whether
            // input.ReferenceNo is non-empty: with a reference it reprints that slip, without one
            // it reprints the last. Types not listed return a message and leave Response unset.
            switch (input.TransType)
            {
                //消费或预授权
                case TransType.Pay:
                    return CallMeth(input, "C");
                //撤销
                case TransType.Cancel:
                    return CallMeth(input, "D");
                //退货
                case TransType.Return:
                    return CallMeth(input, "R");
                //余额查询
                case TransType.Query:
                    return CallMeth(input, "I");
                //签到
                case TransType.SignIn:
                    return CallMeth(input, "A");
                //上一笔小票重印
                case TransType.PrintLast:
                    return CallMeth(input, "P");
                //任一笔小票重印
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                //结算
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }

        }


        /// <summary>
        /// Builds one request, calls the native routine and decodes its reply. Output.Response
        /// stays 0 on every early return and failure and becomes 1 only after a "00" reply code.
        /// The string ls_transType must be one of the codes that Request passes.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm Output=default(BankParm);
            MIS_POS_STR mis = new MIS_POS_STR();
            MIS_POS_STR1 mis1 = new MIS_POS_STR1();
            string ls_out = string.Empty;
            Output.Response = 0;
            string amountOut = string.Empty;
            // The first protocol wants fixed 20-character terminal and operator fields, so the
            // trimmed value is right-padded with spaces; for example "12" becomes "12" followed by
            // 18 spaces.
            string pos_clientNo = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string oper_No = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string batch_No = "";
          
            // Three random digits serve as the request serial; both protocols send them in their
            // last three-character slot before the trailing field.
            Random r = new Random();
            while (batch_No.Length < 3) batch_No += r.Next(9);
            mis.lrc = batch_No.ToString();//流水号（三位）
            mis.posid = pos_clientNo;
            mis.operid = oper_No;
            // The second protocol uses 8-character terminal and operator fields instead of 20.
            string pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            mis1.pos_client_no = pos_client_no;
            mis1.oper_no = oper_no;
            string txn_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            txn_date += DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');

            string sendd = "";
            char[] f = new char[1024];
            f.Initialize();
            for (int i = 0; i < 1024; i++)
            {
                f[i] = ' ';
            }
            ls_out = new string(f);
            // The builder holds 1024 spaces and then has another 1024 appended, so the native
            // routines get a 2048-character buffer to write into; both branches reuse it for the
            // reply.
            StringBuilder stbu = new StringBuilder(Space(1024));
            stbu.Append(ls_out);

            // Unused fields start as blanks of their exact width, so the concatenated request
            // keeps every later field at its fixed offset.
            mis.amount = Space(12).ToString();
            mis.old_date = Space(8).ToString();
            mis.old_reference = Space(12).ToString();
            mis.old_trace = Space(6).ToString();
            mis.bussinessno = Space(30).ToString();
            mis.payno = Space(2).ToString();

            string ls_paymethod = "00";
            string ls_bankNo = "";
            // A void or return reuses the payment method of the original sale, taken from the last
            // two characters of the stored memo.
            if (ls_transType == "D" || ls_transType == "R")
            {
                ls_paymethod = GetLastStr(input.Memo, 2);
            }
            else
            {
                // The dialog is modal, so execution waits here until the cashier picks a method or
                // closes the form.
                dotNetPOS.FrmBankchoose059 frm = new dotNetPOS.FrmBankchoose059();
                frm.ShowDialog();
                string ls_Bank = frm.bankNo;
                frm.Dispose();
                // Closing the dialog without a choice ends the call with Response 0.
                if (string.IsNullOrEmpty(ls_Bank))
                {
                    System.Windows.Forms.MessageBox.Show("未选择交易方式！");
                    return Output;
                }
                if (ls_Bank == "普通消费01")
                {
                    ls_paymethod = "01";
                }
                else if (ls_Bank == "积分消费02")
                {
                    ls_paymethod = "02";
                }
                else if (ls_Bank == "银联消费03")
                {
                    ls_paymethod = "03";
                }
                else if (ls_Bank == "营销联盟04")
                {
                    ls_paymethod = "04";
                }
                else if (ls_Bank == "银联钱包05")
                {
                    ls_paymethod = "05";
                }
                else if (ls_Bank.Substring(0, 3) == "POS")
                {
                    ls_paymethod = "06";
                    string[] poscompid = ls_Bank.Split('/');
                    ls_bankNo = poscompid[1];
                }
                else
                {
                    // Method 00 matches neither branch below, so the call falls through to the
                    // final else and returns with Response 0 and no message.
                    ls_paymethod = "00";
                }

            }
            // Branch for methods 01 and 02: the request is the MIS_POS_STR fields joined in
            // declaration order, 115 characters in all.
            if (ls_paymethod == "01" || ls_paymethod == "02")
            {
                string File1 = "c:\\gmc\\P_TackSingle.txt";//返回小票路径
                // The receipt file is deleted before the native call, so any file found there
                // afterwards was produced by this transaction.
                switch (ls_transType)
                {
                    case "C"://消费
                        Output.TransType = TransType.Pay;
                        // The amount is sent as whole cents, left-padded with zeros to 12 digits;
                        // for example 12.34 becomes "000000001234".
                        int amount = Convert.ToInt32(input.Amount * 100);
                        amountOut = amount.ToString().PadLeft(12, '0');
                        mis.amount = amountOut;
                        if (ls_paymethod == "01")
                            mis.trans = "00";         //消费交易类型
                        else if (ls_paymethod == "02")
                            mis.trans = "07";        //消费交易类型
                        break;
                    case "D": //撤销
                    case "R":    //退货
                        // Set to Cancel first and then overwritten below with Cancel or Return,
                        // depending on the age of the original transaction.
                        Output.TransType = TransType.Cancel;
                        DateTime aday = DateTime.Now.Date;
                        DateTime tDay = input.OperDate.Date;
                        string txn_date1 = tDay.Year.ToString() + tDay.Month.ToString().PadLeft(2, '0') + tDay.Day.ToString().PadLeft(2, '0');
                        TimeSpan ss = aday - tDay;
                        int days = ss.Days;
                        amount = Convert.ToInt32(input.Amount * 100);
                        amountOut = amount.ToString().PadLeft(12, '0');
                      // A memo written by this branch has the form "@/reference/method". Split on
                      // '/', s[1] is the original reference and s[2] is the payment method.
                      string[] s=  input.Memo.Split('/');//交易参考号
                      string hd = s[2].ToString();
                      // The method from the memo replaces the one taken earlier, so the trans code
                      // and the memo returned after success follow the original sale.
                      ls_paymethod = hd;
                        // A transaction from today (days is 0) goes out as a same-day void that
                        // needs only the original reference. Anything older goes out as a refund,
                        // which also carries the original date.
                        if (days >= 0 && days < 1)
                        {
                            Output.TransType = TransType.Cancel;
                             amount = Convert.ToInt32(input.Amount * 100);
                             amountOut = amount.ToString().PadLeft(12, '0');
                             mis.amount = amountOut;    //交易金额
                        if (hd == "01")
                        {
                            mis.trans = "01";//撤销
                        }
                        else if (hd == "02")
                        {
                            mis.trans = "09";//撤销
                        }
                            // A same-day void takes the original reference from input.ReferenceNo.
                            // The refund below takes it from the memo instead.
                            mis.old_reference = input.ReferenceNo;
                        break;
                    }
                    else
                    {
                        Output.TransType = TransType.Return;
                         amount = Convert.ToInt32(input.Amount * 100);
                         amountOut = amount.ToString().PadLeft(12, '0');
                         mis.amount = amountOut;    //交易金额
                         if (hd == "01")
                         {
                             mis.trans = "02";//退货类型
                         }
                         else if (hd == "02")
                         {
                             mis.trans = "10";//退货类型
                         }
                         mis.old_reference = s[1].ToString();//交易参考号
                         mis.old_date = txn_date1;//原交易日期
                        
                        break;
                    }
                    //查询余额
                    case "I":
                        Output.TransType = TransType.Query;
                        if (ls_paymethod == "01")
                            mis.trans = "03";         //消费交易类型
                        else if (ls_paymethod == "02")
                            mis.trans = "08";        //消费交易类型
                        break;
                    case "0"://结算
                        Output.TransType = TransType.Settle;
                        mis.trans = "06"; //日结类型
                        break;
                    case "P"://重印
                        Output.TransType = TransType.PrintLast;
                        mis.trans = "04";
                        // With a reference, the reprint targets that trace; with blanks left in
                        // old_trace, the last slip is reprinted.
                        if (input.ReferenceNo.Length > 0)
                        {
                            mis.old_trace = input.ReferenceNo;
                        }
                        break;
                    case "A"://签到
                        Output.TransType = TransType.SignIn;
                        mis.trans = "05";  //签到类型

                        break;

                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;

                }
                // Field order here fixes the wire layout: terminal 20, operator 20, trans 2,
                // amount 12, original date 8, original reference 12, original trace 6, business
                // number 30, pay number 2, serial 3.
                sendd = mis.posid + mis.operid + mis.trans + mis.amount + mis.old_date + mis.old_reference + mis.old_trace + mis.bussinessno + mis.payno + mis.lrc;

                try
                {
                    amountOut = "";
                    if (File.Exists(File1))        //如果存在则删除
                        File.Delete(File1);

                    // Success is judged from the first two characters the routine writes into the
                    // buffer.
                    BankTrans(sendd, stbu);
                }
                catch (Exception ex)
                {
                    string abc = "连接银联pos失败:" + ex.Message;
                    Output.MessageText = abc;
                    return Output;
                }

                amountOut = stbu.ToString();//返回报文吗
                string re_Num = amountOut.Substring(0, 2);

                // The failure reply is appended to a log only if that log file already exists, so
                // logging is turned on by creating the file. The raw two-character code becomes
                // the message.
                if (re_Num != "00")//如果交易失败
                {
                   if(File.Exists(Application.StartupPath+"\\returnbank.txt"))
                   {
                       File.AppendAllText(Application.StartupPath + "\\returnbank.txt", DateTime.Now.ToString() + amountOut + "桂林银行MISPOS测试日志//");
                   }
                    Output.MessageText = re_Num;
                    return Output;
                }
                else
                {
                    if (re_Num == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            // Fixed reply offsets: card number at 2 for 20 characters, amount at
                            // 56 for 12, new reference at 68 for 12.
                            string cardNo = amountOut.Substring(2, 20).Trim();
                            string bs_amount = amountOut.Substring(56, 12);
                            string new_refno = amountOut.Substring(68, 12);
                            // The reply amount is in cents; "000000001234" gives 12.34.
                            decimal bs_amount_ok = Math.Round(Convert.ToDecimal(bs_amount) / 100, 2);

                            // This memo feeds a later void or return. For example, reference
                            // "123456789012" and method "01" give "@/123456789012/01", from which
                            // the last two characters and s[2] both yield "01".
                            string new_Per = @"@/" + new_refno + "/" + ls_paymethod;
                            Output.Response = 1;
                            Output.CardNo = cardNo;
                            Output.Amount = bs_amount_ok;
                            Output.ReferenceNo = new_refno;
                            Output.PrintFile = File1;
                            Output.OperID = input.OperID;
                            Output.OperName = input.OperName;
                            Output.Memo = new_Per;
                            Output.MessageText = "";
                            return Output;
                        }
                        else
                        {
                            // Query, reprint, settle and sign-in carry no card data, so only the
                            // receipt file and operator are returned.
                            Output.Response = 1;
                            Output.CardNo = "";
                            Output.Amount = 0;
                            Output.ReferenceNo = "";
                            Output.PrintFile = File1;
                            Output.OperID = input.OperID;
                            Output.OperName = input.OperName;
                            Output.Memo = "";
                            Output.MessageText ="";
                            return Output;
                        
                        }
                    }
                    else
                    {
                        return Output;
                    }
                }
            }
            else if (ls_paymethod == "03" || ls_paymethod == "04" || ls_paymethod == "05" || ls_paymethod == "06")//"银联支付"
            {
                string File2 = "c:\\gmc\\toprint.txt";//返回小票路径
                switch (ls_transType)
                {
                    case "C"://消费
                        Output.TransType = TransType.Pay;
                        int amount = Convert.ToInt32(input.Amount * 100);
                        amountOut = amount.ToString().PadLeft(12, '0');
                        mis1.tr_amount = amountOut;
                        // A sale sends zeros for the trade number and blanks for date, reference
                        // and trade number in the request itself.
                        mis1.mis_trade_number = "000000";
                        mis1.txn_type = "000";
                        if (ls_paymethod == "04")
                        {
                            mis1.txn_type = "009";
                        }
                        else if (ls_paymethod == "05")
                        {
                            mis1.txn_type = "015";
                        }
                        else if (ls_paymethod == "06" && ls_bankNo != "")
                        {
                            mis1.txn_type = "012";
                            sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + mis1.tr_amount + Space(8) + Space(12) + Space(6) + batch_No + ls_bankNo;
                            break;
                        }


                        sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + mis1.tr_amount + Space(8) + Space(12) + Space(6) + batch_No + Space(50);
                             
                        break;
                 //撤销和退货
                    case "D": //撤销

                    case "R":   //退货
                        Output.TransType = TransType.Cancel;
                        DateTime aday2 = DateTime.Now.Date;
                        DateTime tDay2 = input.OperDate.Date;
                        string txn_date2 = tDay2.Year.ToString() + tDay2.Month.ToString().PadLeft(2, '0') + tDay2.Day.ToString().PadLeft(2, '0');
                        string head_pos2 = txn_date2;
                        txn_date2 += tDay2.Hour.ToString().PadLeft(2, '0') + tDay2.Minute.ToString().PadLeft(2, '0') + tDay2.Second.ToString().PadLeft(2, '0');
                        TimeSpan ss = aday2 - tDay2;
                        int days = ss.Days;
                        amount = Convert.ToInt32(input.Amount * 100);
                        amountOut = amount.ToString().PadLeft(12, '0');
                        // As in the first branch, days is 0 only when the stored OperDate falls on
                        // today's date. Here the void sends the original trade number, while the
                        // refund sends the original date and reference.
                        if (days >= 0 && days < 1)
                        {
                            // "03" is tested in a separate if, so it sets its code and then
                            // matches none of the chain below, keeping that code.
                            if (ls_paymethod == "03")
                            {
                                mis1.txn_type = "001";
                            }
                            if (ls_paymethod == "04")
                            {
                                mis1.txn_type = "010";
                            }
                            else if (ls_paymethod == "05")
                            {
                                mis1.txn_type = "016";
                            }
                            else if (ls_paymethod == "06")
                            {
                                mis1.txn_type = "013";
                            }


                            Output.TransType = TransType.Cancel;
                            // A memo written by this branch has the form
                            // "@/ticket/printNo/method". s[1] is the six-character ticket number
                            // and s[2] the twelve-character number read from reply offset 123.
                            string[] s = input.Memo.Split('/');
                            mis1.mis_trade_number = s[1].ToString();
                            mis1.ref_no = s[2].ToString();
                            mis1.tr_amount = amountOut;
                            // The trade number goes in the six-character slot after the blank date
                            // and reference slots.
                            sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + mis1.tr_amount + Space(8) + Space(12) + mis1.mis_trade_number + batch_No + Space(50);
                            break;
                        }
                        else
                        {
                            if (ls_paymethod == "03")
                            {
                                mis1.txn_type = "002";
                            }
                            if (ls_paymethod == "04")
                            {
                                mis1.txn_type = "011";
                            }
                            else if (ls_paymethod == "05")
                            {
                                mis1.txn_type = "017";
                            }
                            else if (ls_paymethod == "06")
                            {
                                mis1.txn_type = "014";
                            }
                            Output.TransType = TransType.Return;
                            string[] s = input.Memo.Split('/');
                            string batchNo = s[1].ToString();
                            string transno = s[2].ToString();
                            mis1.mis_trade_number =batchNo;//交易批次号
                            mis1.ref_no = transno;//参考号

                            mis1.tr_amount = amountOut;
                            // The refund puts the original date as yyyyMMdd (from head_pos2,
                            // without the time) and the reference into their slots, with the
                            // trade-number slot blank.
                            sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + mis1.tr_amount + head_pos2 + mis1.ref_no + Space(6) + batch_No + Space(50);
                            break;
                            
                        }
                      

                    case "I":
                        Output.TransType = TransType.Query;
                        mis1.txn_type = "003";
                        // Query, settle and sign-in send blanks for amount, date, reference and
                        // trade number.
                        sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + batch_No + Space(50);
                        break;
                    case "0":
                        Output.TransType = TransType.Settle;
                        mis1.txn_type = "006"; //日结
                        sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + batch_No + Space(50);
                        break;
                    case "P":
                        Output.TransType = TransType.PrintLast;
                        mis1.txn_type = "004";
                        // A non-empty ReferenceNo is sent as the trade number so that slip is
                        // reprinted; otherwise the terminal gets blanks and reprints the last one.
                        if (input.ReferenceNo.Length > 0)
                        {
                            mis1.mis_trade_number = input.ReferenceNo;
                            sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + Space(12) + Space(8) + Space(12) + mis1.mis_trade_number + batch_No + Space(50);
                        }
                        else
                        {
                            sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + batch_No + Space(50);
                        }
                        break;
                    case "A":
                        Output.TransType = TransType.SignIn;
                        mis1.txn_type = "005";  //签到类型
                        sendd = mis1.pos_client_no + mis1.oper_no + mis1.txn_type + Space(12) + Space(8) + Space(12) + Space(6) + batch_No + Space(50);
                        break;
                    default:
                        Output.MessageText = "没有此交易类型";
                        return Output;

                }

                try
                {
                    amountOut = "";
                    if (File.Exists(File2))        //如果存在则删除
                        File.Delete(File2);
                    StringBuilder outresult = new StringBuilder(sendd);
                    bankall(outresult, stbu);
                    amountOut = stbu.ToString();//返回报文吗

                    // The reply log is replaced on every call, so it holds only the most recent
                    // reply.
                    if (File.Exists(Application.StartupPath + "\\returnbank1.txt"))
                    {
                        File.Delete(Application.StartupPath  + "\\returnbank1.txt");
                        File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", amountOut + "TComPos-ERP测试日志");
                    }
                    else
                    {
                        File.WriteAllText(Application.StartupPath + "\\returnbank1.txt", amountOut + "TComPos-ERP测试日志");
                    
                    }
                }
                catch (Exception ex)
                {
                    string abc = "连接银联pos失败:" + ex.Message;
                    Output.MessageText = abc;
                    return Output;
                }
                // An empty reply ends the call with a message and Response 0.
                if (amountOut.Length < 1) { Output.MessageText = "返回的长度为0"; return Output; }

                // The reply is converted to GB2312 bytes so the fixed offsets below count bytes,
                // in which each Chinese character takes two positions.
                Encoding w = Encoding.GetEncoding("GB2312");
                byte[] x = w.GetBytes(amountOut);
                string rc = w.GetString(x, 0, 2);
             
                if (rc == "00") 
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string bs_ticketNo = "";
                        string bs_ticketNo1 = "";
                        string lastPrintNo = "";

                        try
                        {

                            // Fixed reply offsets in bytes: card number at 6 for 20, ticket number
                            // at 26 for 6, print number at 123 for 12.
                            bs_ticketNo = w.GetString(x, 6, 20).Trim();
                            if (bs_ticketNo.Length == 0)
                            {
                                // A blank card number is replaced by twenty 9s so CardNo is never
                                // empty on success.
                                bs_ticketNo = "99999999999999999999";//银联接口未返回卡号时的处理
                            }
                            bs_ticketNo1 = w.GetString(x, 26, 6);
                            lastPrintNo = w.GetString(x, 123, 12);
                        }
                        catch (Exception ex)
                        {
                            Output.MessageText = "转换截取失败：" + ex.Message;
                            return Output;
                        }

                        // For example, ticket "000123", print number "456789012345" and method
                        // "03" give "@/000123/456789012345/03", which the void and refund code
                        // above splits back apart.
                        string newcopy = "@/" + bs_ticketNo1 + "/" + lastPrintNo + "/" +  ls_paymethod;
                       
                        Output.Response = 1;
                        Output.CardNo = bs_ticketNo;
                        // Unlike the first branch, the amount comes from the request, not from the
                        // reply.
                        Output.Amount = input.Amount;//金额
                        Output.ReferenceNo = bs_ticketNo1;
                        Output.PrintFile = File2;
                        Output.OperID = input.OperID;
                        Output.OperName = input.OperName;
                        Output.Memo = newcopy;
                        Output.MessageText = "";
                        // A later void or return compares this date with today to choose between a
                        // same-day void and a refund.
                        Output.OperDate = System.DateTime.Now; 
                        return Output;
                    }
                    else
                    {
                        Output.Response = 1;
                        Output.CardNo = "";
                        Output.Amount = 0;
                        Output.ReferenceNo = "";
                        Output.PrintFile = File2;
                        Output.OperID = input.OperID;
                        Output.OperName = input.OperName;
                        Output.Memo = "";
                        Output.MessageText = "";
                        return Output;
                    }
                }
                else
                {
                   
                    // Any code other than "00" is reported with the code appended, and Response
                    // stays 0.
                    Output.MessageText = "交易失败，响应码：" + rc;
                }
                return Output;

            }
            else { return Output; }
        }



        /// <summary>
        /// 填充空格
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces; zero gives an empty string.
            string rtn = string.Empty.PadLeft(count, ' ');
            return rtn;
        }

        /// <summary>
        /// 截取字符串最后一二位
        /// </summary>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, or the whole string when it is not longer than num;
            // for example "@/000123/456789012345/03" with num 2 gives "03".
            int index = 0;
            if (str.Length > num)
            {
                index = str.Length - num;
                str = str.Substring(index, num);
            }
            return str;
        }


        /// <summary>
        /// Holder for the fixed-width text pieces of the first protocol; CallMeth joins its fields
        /// in declaration order into the request string.
        /// </summary>
        public struct MIS_POS_STR
        {

            public String posid;

            public String operid;

            public String trans;

            public String amount;

            public String old_date;

            public String old_reference;

            public String old_trace;

            public String bussinessno;

            public String payno;

            public String lrc;
        }


        /// <summary>
        /// Field holder for the second protocol. CallMeth only joins its fields into a string, so
        /// the SizeConst values record the widths of each slot (8, 8, 3, 12, 8, 12, 6, 3, 50) but
        /// do not pad or cut anything.
        /// </summary>
        public struct MIS_POS_STR1
        {

            //用于Unicode字符的字符串
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public String txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public String ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public String mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public String lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public String reference;
            
        }

    }

}
