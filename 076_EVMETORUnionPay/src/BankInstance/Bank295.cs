/*
 * Drives a payment terminal through the native bankall export. Request maps each BankParm
 * transaction type to a one-letter code, and CallMeth turns that code into a fixed-width text
 * request, calls bankall synchronously, and cuts the reply into BankParm fields by GB2312 byte
 * offsets. A QR-code purchase that fails with a timeout or a short reply enters a loop of status
 * queries keyed by the generated reference2, which runs until the terminal confirms or the
 * operator gives up. A successful purchase stores a slash-separated Memo that later cancel and
 * return requests split back into fields, so the two formats must stay in step. Config.IsCancelPay
 * is false from just before the first bankall call until that call returns.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.UnionPay;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Security.Cryptography;
using COM.CCB.EnDecryptAlgorithm;
using System.IO;
using System.Linq;
using System.Threading;
using GalriNex;
using System.Reflection;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// Adapter for bank code 295. CallMeth rewrites the payWay instance field at its start and
    /// reads it when it builds Memo, so two overlapping calls on one instance would mix their
    /// payment labels.
    /// </summary>
    public class Bank295 : BankBase
    {
        /// <summary>
        /// CallMeth uses these fields only to hold values and never passes the struct to native
        /// code. The SizeConst widths therefore do not shape the request; the string concatenation
        /// in CallMeth does.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string cardtype;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string lrcno;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference1;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference2;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string reference3;
        }

        /// <summary>
        /// The ANSI stdcall export loads from a fixed absolute path. It takes the request text and
        /// fills the second StringBuilder with the reply, so that builder's capacity must be large
        /// enough for the reply.
        /// </summary>
        [DllImport("c:\\gmc\\posinf.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall,
            EntryPoint = "bankall")]
        private static extern int bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        private static Action ml;

        //record the payway for printing
        private string payWay = string.Empty;
        public Bank295()
        {
            this.BankCode = "295";
            this.BankName = "银联商务接口V3.5.0";
            this.NeedRefNo = false;

        }

        /// <summary>
        /// Dispatch the requested transaction to the terminal interface.
        /// </summary>    
        public override BankParm Request(BankParm input)
        {
            // Each case maps to the one-letter code that the switch in CallMeth expects. A new
            // TransType needs a matching case in both places.
            switch (input.TransType)
            {
                //消费
                case TransType.Pay:
                    return CallMeth(input, "C");
                //消费撤销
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
                //重新打印
                case TransType.PrintLast:
                // Both reprint types share "P". Whether a given receipt or the last one is
                // reprinted depends only on input.ReferenceNo inside CallMeth.
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                //结算
                case TransType.Settle:
                    return CallMeth(input, "0");
                //异常查询
                case TransType.QueryLast:
                    return CallMeth(input, "Q");
                // An unmapped type never reaches the terminal and returns only a message.
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        //具体方法
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Holds the field values while each branch pads them and concatenates them into the
            // request string aa.
            MIS_POS_STR r;
            r = new MIS_POS_STR();
            BankParm output = new BankParm();
            output.Response = 0;

            // The receipt path is deleted before the terminal call and returned as PrintFile on
            // success.
            string strfile = "c:\\gmc\\receipt.txt";
            r.pos_client_no = input.PosID.Trim() + Util.Space2((8 - input.PosID.Trim().Length));
            r.oper_no = input.OperID.Trim() + Util.Space2((8 - input.OperID.Trim().Length));
            string travelordernumber = string.Empty;
            int receiveint;
            // Builds reference2, the merchant order number: an 18-digit timestamp plus 12 digits
            // from Random.Next(9), each 0 to 8. That gives 30 characters, padded to 50. The same
            // value goes into the QR purchase, the timeout status queries and the error log.
            Random receivemun = new Random();
            while (travelordernumber.Length < 12)
            {
                receiveint = receivemun.Next(9);
                travelordernumber = travelordernumber + receiveint.ToString();
            }
            string preStr = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            r.reference2 = (preStr + travelordernumber).PadRight(50, ' ');

            string aa = "";
            // Reply buffer for the first bankall call; its capacity of 8000 bounds how much text
            // the export can write back.
            StringBuilder buff = new StringBuilder(8000);

            // Default label, later overwritten by the chooser, by the QR type or by the Memo of a
            // cancel or return.
            payWay = "银联卡";
            // With AutoFlag "2", the operator picks the payment method in a dialog before a
            // purchase. An empty choice cancels, a bank card clears PayCode, and any other choice
            // takes the scanned code from the form.
            if (ls_transType == "C" && input.AutoFlag == "2")
            {
                FrmBankchoose146 frm = new FrmBankchoose146(ls_transType == "C");
                frm.ShowDialog();
                payWay = frm.bankNo;
                frm.Dispose();
                if (string.IsNullOrEmpty(payWay))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if (payWay == "银行卡")
                {
                    payWay = "银联卡";
                    input.PayCode = "";
                }
                else
                {
                    input.PayCode = frm.QrCode;
                }
            }
            // PayCode "11" on a purchase means the operator wants to recover an earlier order from
            // today's history log instead of paying.
            if (input.PayCode == "11" && ls_transType == "C")
            {
                // The file name uses UTC plus 8 hours. For example, 17:00 UTC already names the
                // next calendar day's file.
                DateTime Nowdate = System.DateTime.UtcNow;
                DateTime beijingtime = Nowdate.AddHours(8);
                string filename = "UnionPayHistoryOrder_" + beijingtime.ToString("yyyy-MM-dd") + ".txt";
                string exeFolder = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                string fullfilename = exeFolder + "\\log\\UnionPayHistoryOrder\\" + filename;
                // Recovery needs today's history file. Without it the purchase ends with a barcode
                // error and the terminal is never called.
                if (File.Exists(fullfilename))
                {
                    FormVerification formVerification = new FormVerification();
                    formVerification.ShowDialog();
                    string isselect = formVerification.retinfo;
                    GLog.WriteLog("银联接口查询结果,选中:" + isselect);
                    if (string.IsNullOrEmpty(isselect))
                    {
                        output.MessageText = "没有选择订单进行相应查询！";
                        return output;
                    }
                    // The selection is pipe-separated: index 0 is the order number, index 1 the
                    // amount and index 3 the pay code. The amounts are compared as strings, so the
                    // selection must read exactly like Amount.ToString("F2"), e.g. "12.50".
                    string[] str = isselect.Split('|');
                    if (input.Amount.ToString("F2") == str[1])
                    {
                        // Switching to "M" turns this purchase into an order status query for the
                        // selected order number.
                        ls_transType = "M";
                        input.Memo = str[0];
                        input.PayCode = str[3];
                        GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                    }
                    else
                    {
                        output.MessageText = "金额不一样，无需异常订单查询！";
                        return output;
                    }

                }
                else
                {
                    output.MessageText = "输入条码错误！";
                    return output;
                }

            }
            // Any exception from here on, including index or substring errors on short input,
            // becomes a message through the catch below.
            try
            {
                switch (ls_transType)
                {
                    //消费
                    case "C":
                        {
                            // An empty PayCode selects card type "00". Any code selects "02" and
                            // must be classified by Util.confirmPayType.
                            if (string.IsNullOrEmpty(input.PayCode))
                            {
                                payWay = "银联卡";
                                r.cardtype = "00";
                            }
                            else
                            {
                                r.cardtype = "02";
                                r.reference = input.PayCode;
                                // Only the four labels checked below are accepted; an empty or
                                // unknown classification rejects the code before the terminal is
                                // called.
                                string payFlag = Util.confirmPayType(input.PayCode);
                                if (string.IsNullOrEmpty(payFlag) || payFlag == "")
                                {
                                    output.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                                    return output;
                                }
                                if (payFlag == "支付宝")
                                {
                                    payWay = "支付宝";
                                }
                                else if (payFlag == "微信")
                                {
                                    payWay = "微信";
                                }
                                else if (payFlag == "银联码")
                                {
                                    payWay = "银联码";

                                }
                                else if (payFlag == "数字人民币")
                                {
                                    payWay = "数字人民币";

                                }
                                else
                                {
                                    output.MessageText = "只支持微信支付宝银联数字人民币二维码！";
                                    return output;
                                }
                            }
                            output.TransType = TransType.Pay;
                            r.txn_type = "00";
                            int integer = 0;
                            // The amount is sent in cents as 12 zero-padded digits. For example,
                            // 12.34 becomes 1234 and then "000000001234". Convert.ToInt32 rounds
                            // any fraction of a cent to the nearest even value.
                            integer = Convert.ToInt32(input.Amount * 100);
                            r.tr_amount = integer.ToString().PadLeft(12, '0');
                            // In every branch, the field widths plus the counts passed to
                            // Util.Space2 add up to 543 characters. For a card purchase that is
                            // 2+16+2+12+511.
                            if (r.cardtype == "00")
                            {
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + r.tr_amount
                                    + Util.Space2(511);
                            }
                            else
                            {
                                // The QR code starts at character 61 and reference2 at character
                                // 161 (2+16+2+12+29+50+50). The status queries below put order
                                // numbers at that same offset 161.
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + r.tr_amount
                                    + Util.Space2(29) + r.reference.PadRight(50, ' ')
                                    + Util.Space2(50) + r.reference2 + Util.Space2(332);
                            }
                        }
                        break;
                    //消费撤销、退货
                    case "D":
                    // Cancel and return share one branch and both send txn_type "02";
                    // output.TransType always ends as Return.
                    case "R":
                        {
                            output.TransType = TransType.Cancel;
                            DateTime oldDate = input.OperDate.Date;
                            string olddate = oldDate.ToString("yyyyMMdd");
                            int integer = 0;
                            integer = Convert.ToInt32(input.Amount * 100);
                            string tramount = integer.ToString().PadLeft(12, '0');
                            // Memo must be the six-part string built on success: label, voucher
                            // number, the field read at offset 123, order reference, rounded
                            // amount and card type. Fewer parts throw an index error, which the
                            // catch reports.
                            string[] res = input.Memo.Split('/');
                            string amt = string.Empty;
                            payWay= res[0].ToString();
                            amt = res[4].ToString();
                            r.mis_trade_number = res[1].ToString();
                            r.ref_no = res[2].ToString();
                            // The order reference is padded to 50 characters for the QR layout.
                            r.reference1 = res[3].ToString().Trim() + Util.Space2((50 - res[3].ToString().Trim().Length));
                            r.cardtype = res[5].ToString();
                            LogWriter.WriteLog("凭证号：" + r.mis_trade_number + " |参考号：" + r.ref_no + " |银商订单号：" + r.reference1+ " |应用类型：" + r.cardtype, false);
                            // For a card, a refund amount that differs from the stored amount also
                            // changes the caller's input.TransType to Return.
                            if (r.cardtype == "00")
                            {
                                if (input.Amount != Convert.ToDecimal(amt))
                                {
                                    input.TransType = TransType.Return;
                                }
                                output.TransType = TransType.Return;
                                r.txn_type = "02";
                                r.tr_amount = tramount;
                                // After the amount come the 8-digit original date and ref_no. The
                                // request stays 543 characters only when res[2] has exactly 12
                                // characters.
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + r.tr_amount + olddate + r.ref_no
                                    + Util.Space2(491);
                            }
                            else
                            {
                                output.TransType = TransType.Return;
                                r.txn_type = "02";
                                r.tr_amount = tramount;
                                // A QR refund places the order reference at character 111
                                // (2+16+2+12+20+59) instead of using date and ref_no.
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + r.tr_amount + Util.Space2(20)
                                    + Util.Space2(59) + r.reference1 + Util.Space2(382);
                            }
                        }
                        break;
                    //余额查询
                    case "I":
                        {
                            // Balance query, sign-in and settlement send the same 22-character
                            // header plus 523 spaces and differ only in txn_type.
                            output.TransType = TransType.Query;
                            r.cardtype = "00";
                            r.txn_type = "03";
                            aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                        }
                        break;
                    //签到
                    case "A":
                        {
                            output.TransType = TransType.SignIn;
                            r.cardtype = "00";
                            r.txn_type = "05";
                            aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                        }
                        break;
                    //结算
                    case "0":
                        {
                            output.TransType = TransType.Settle;
                            r.cardtype = "00";
                            r.txn_type = "06";
                            aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                        }
                        break;
                    //重新打印
                    case "P":
                        {
                            output.TransType = TransType.PrintLast;
                            r.cardtype = "00";
                            r.txn_type = "04";
                            // A non-empty ReferenceNo reprints one voucher, using its first 6
                            // characters at offset 52. A ReferenceNo of 1 to 5 characters makes
                            // Substring throw, and the catch returns that error.
                            if (input.ReferenceNo.Length > 0)
                            {
                                r.mis_trade_number = input.ReferenceNo.Substring(0, 6);
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(32)
                                 + r.mis_trade_number + Util.Space2(485);
                            }
                            else
                            {
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                            }
                        }
                        break;
                    //异常查询
                    case "Q":
                        //刚需开代码<><><><>指定为银联码查询！！
                        {
                            output.TransType = TransType.QueryLast;
                            r.cardtype = "02";
                            r.txn_type = "04";
                            // The order reference goes to character 111 (52+59), the same position
                            // a QR refund uses.
                            if (input.ReferenceNo.Length >= 0)
                            {
                                r.reference1 = input.ReferenceNo.ToString().Trim() + Util.Space2((50 - input.ReferenceNo.ToString().Trim().Length));
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(32)
                                + Util.Space2(59) + r.reference1 + Util.Space2(382);
                            }
                            else
                            {
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                            }
                        }
                        break;
                    //异常查询
                    case "M":
                        //刚需开代码<><><><>指定为银联码查询！！
                        {
                            output.TransType = TransType.QueryLast;
                            r.cardtype = "02";
                            r.txn_type = "04";
                            // The order number from the history selection goes to character 161
                            // (52+109), the same place reference2 had in the QR purchase.
                            if (input.Memo.Length >= 0)
                            {
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(32)
                                + Util.Space2(109) + input.Memo.PadRight(50, ' ') + Util.Space2(332);
                            }
                            else
                            {
                                aa = r.cardtype + Util.Space2(16) + r.txn_type + Util.Space2(523);
                            }
                        }
                        break;
                    // Unknown codes return before the receipt file or Config.IsCancelPay are
                    // touched.
                    default:
                        {
                            output.MessageText = "没有此交易类型";
                            return output;
                        }
                }
                // Removes the previous receipt before the terminal runs, since the same path is
                // handed back as PrintFile.
                if (File.Exists(strfile))
                {
                    File.Delete(strfile);
                }
                // Stays false only while the first bankall call is blocked; the lines after the
                // call, the catch and the finally all restore it to true.
                Config.IsCancelPay = false;
                //语音文字部分=================开启一个线程用于语音播放
                if (ls_transType == "C" && !string.IsNullOrEmpty(input.PayCode) )
                {
                    // For a QR purchase, BeginInvoke shows FrmManager on a thread-pool thread so
                    // the dialog does not hold up the blocking bankall call on this thread.
                    Action ac = new Action(() =>
                    {  
                        FrmManager frm= new FrmManager();
                        frm.ShowDialog();
                    });
                    ac.BeginInvoke(null, null);
                }
                GLog.WriteLog("银联接口请求参数:" + aa);
                StringBuilder buf = new StringBuilder(aa);
                // The call blocks until the terminal answers. Its int return value is ignored, and
                // the outcome is read only from the reply text.
                bankall(buf, buff);
                Config.IsCancelPay = true;
                string strresult = buff.ToString();
                GLog.WriteLog("银联接口返回参数:" + strresult);
                bool flagcom = false;//是否超时
                string czflag = "";//操作标志
                // flagcom marks a failed first reply: empty or whitespace text, or a status in the
                // first two characters other than "00".
                if (strresult.Trim().Length < 1)
                {
                    flagcom = true;
                }
                else
                {
                    czflag = strresult.Substring(0, 2);
                    if (czflag != "00")
                    {
                        flagcom = true;
                    }
                }
                string selectflag = "是";
                // Only a QR purchase is recovered by querying. Card and other failures go straight
                // to the result handling below.
                if (ls_transType == "C" && r.cardtype == "02")
                {
                    if (flagcom && payWay != "银联卡")
                    {
                        // The flow number, pay code, reference2 and amount are logged first, so
                        // the order can still be traced if recovery is abandoned.
                        GLog.WriteLog_error_new(input.FlowNo, input.PayCode, r.reference2.Trim(), input.Amount.ToString("F2"));
                        // A reply longer than 200 characters enters the query loop only when its
                        // message text at bytes 44 to 84 contains the timeout wording. Any other
                        // failure clears flagcom and is reported normally. Empty or shorter
                        // replies go straight into the loop.
                        if (strresult.Length > 200)
                        {
                            Encoding gb = Encoding.GetEncoding("GB2312");
                            byte[] bs = gb.GetBytes(strresult);
                            string strinfo = gb.GetString(bs, 44, 40).Trim();
                            if (strinfo.Contains("超时"))
                            {
                                MessageBox.Show("银联返回结果" + czflag + "|" + strinfo + ",需进行相应查询！");
                            }
                            else
                            {
                                flagcom = false;
                            }
                        }
                        // The loop ends only by break on a confirmed success or by return. The
                        // other outcomes repeat it after the operator agrees and a one-second
                        // pause.
                        while (flagcom)
                        {
                            // A dialog answer other than "是" or "否" skips the query and shows the
                            // dialog again.
                            if (selectflag == "是")
                            {
                                r.cardtype = "02";
                                r.txn_type = "04";
                                // Queries by reference2 at offset 161, the same 543-character
                                // layout the "M" code uses.
                                aa = r.cardtype + Util.Space2(16) + r.txn_type +
                                    Util.Space2(32) + Util.Space2(109) + r.reference2 +
                                    Util.Space2(332);
                                // Filling the builder with 1024 spaces gives it the capacity the
                                // export writes the reply into.
                                string strvoid2 = Util.Space(1024);
                                StringBuilder sv2 = new StringBuilder();
                                sv2.Append(strvoid2);
                                StringBuilder buf2 = new StringBuilder(aa);
                                GLog.WriteLog("请求查询：" + aa.ToString());
                                bankall(buf2, sv2);
                                strresult = sv2.ToString();
                                GLog.WriteLog("查询结果：" + strresult.ToString());
                                if (strresult.Length < 1)
                                {
                                    flagcom = true;
                                }
                                else
                                {
                                    Encoding gb = Encoding.GetEncoding("GB2312");
                                    byte[] bs = gb.GetBytes(strresult);
                                    czflag = gb.GetString(bs, 0, 2).Trim();
                                    // The status byte at offset 513 decides the result. "0" breaks
                                    // out with strresult holding this query reply, which is parsed
                                    // below as the purchase result. "1" keeps the loop going. Any
                                    // other value returns with Response 0.
                                    string backcode = gb.GetString(bs, 513, 1).Trim();
                                    // A query that the terminal itself rejects counts as
                                    // unresolved, and the operator is asked again.
                                    if (czflag != "00")
                                    {
                                        flagcom = true;
                                    }
                                    else
                                    {
                                        if (backcode == "0")
                                        {
                                            flagcom = false;
                                            break;
                                        }
                                        else if (backcode == "1")
                                        {
                                            czflag = "ER";
                                        }
                                        else
                                        {
                                            MessageBox.Show("查询失败,查询返回码：" + backcode);
                                            return output;
                                        }
                                    }
                                }
                            }
                            // The operator is asked after every unresolved pass, including passes
                            // that skipped the query.
                            var frm = new dotNetPOS.FrmBankSelectquery0981();
                            frm.ShowDialog();
                            selectflag = frm.bankNo;
                            // "否" gives up on recovery. Response stays 0, and the message says the
                            // terminal's own record decides the real outcome.
                            if (selectflag == "否")
                            {
                                output.MessageText = "操作员人工取消交易查询结果,实际交易结果以机器为准！";
                                GLog.WriteLog(output.MessageText);
                                MessageBox.Show("银行卡类取消交易,实际交易结果以机器为准！");
                                return output;
                            }
                            // Waits one second between status queries.
                            Thread.Sleep(1000);
                        }

                    }
                }
                // Unlike the first check, this one does not trim, so a reply of only spaces gets
                // past it and is parsed.
                if (strresult.Length < 1)
                {
                    output.MessageText = "银联接口返回信息为空！";
                    return output;
                }
                // Re-reads the status from whichever reply is current: the first one or the last
                // successful status query.
                czflag = strresult.Substring(0, 2);
                string cardno = string.Empty;
                string getrefno = string.Empty;
                string amount = string.Empty;
                string out_reference = string.Empty;
                Encoding gb2 = Encoding.GetEncoding("GB2312");
                byte[] bs2 = gb2.GetBytes(strresult);
                // The message text sits at bytes 44 to 84. A reply shorter than 84 bytes makes
                // GetString throw, and the catch reports that error.
                string msg = gb2.GetString(bs2, 44, 40).Trim();
                if (czflag == "00")
                {
                    // Only purchase, cancel, return and order query carry card and amount data
                    // worth parsing.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R" || ls_transType == "M")
                    {
                        if (ls_transType == "M")
                        {
                            // An order query counts as paid only when the status byte at offset
                            // 513 is "0". Any other value returns with Response 0.
                            string backcode = gb2.GetString(bs2, 513, 1).Trim();
                            if (backcode != "0")
                            {
                                MessageBox.Show("查询失败,查询返回码：" + backcode);
                                return output;
                            }
                        }
                        //卡号
                        cardno = gb2.GetString(bs2, 6, 20).Trim();
                        // A blank card number, as a QR payment may give, becomes twenty 9s so
                        // CardNo is never empty on success.
                        if (cardno.Length == 0)
                        {
                            cardno = "99999999999999999999";
                        }
                        getrefno = gb2.GetString(bs2, 26, 6).Trim();
                        //参考号
                        amount = gb2.GetString(bs2, 123, 12).Trim();
                        //请求流水号
                        out_reference = gb2.GetString(bs2, 412, 50).Trim();
                        // The amount rounded to two places becomes the fifth Memo part, which a
                        // later refund compares with its own amount.
                        string amtfrround = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        output.Response = 1;
                        output.CardNo = cardno;
                        output.Amount = input.Amount;
                        output.ReferenceNo = getrefno;
                        output.PrintFile = strfile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        // This is the six-part string the cancel and return branch splits, e.g.
                        // label/000123/000000000456/order-ref/12.34/02. Adding, removing or
                        // reordering parts shifts the res indexes used there.
                        output.Memo = payWay + "/" + getrefno + "/" + amount + "/" + out_reference + "/" + amtfrround + "/" + r.cardtype;
                        output.MessageText = "";
                    }
                    else
                    {
                        // Query, sign-in, settlement and reprint succeed with blank card fields
                        // and a zero amount.
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0.0M;
                        output.ReferenceNo = "";
                        output.PrintFile = strfile;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";
                    }
                }
                else
                {
                    // On failure, the message joins the two-character status with the terminal's
                    // message text.
                    output.MessageText = "交易失败，响应信息：" + czflag + msg;
                }
            }
            catch (Exception e)
            {
                // Any exception ends the transaction with Response 0 and its message.
                output.MessageText = "银联接口异常:" + e.Message;
                Config.IsCancelPay = true;
                return output;
            }
            finally
            {
                // Restores the flag on every path, including the early returns inside the try.
                Config.IsCancelPay = true;
            }

            // Reached after success or a reported failure; Response is 1 only when the final
            // status was "00".
            return output;
        }

    }
}
