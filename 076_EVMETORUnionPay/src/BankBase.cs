/*
 * Three payment-terminal adapters derive from BankBase, and each turns a BankParm request into a
 * call to an external payment component, then turns that component's reply back into a BankParm.
 * Request maps the transaction kind to a one-character code and hands it to CallMeth. CallMeth
 * builds the outgoing request, makes a blocking call, and fills the result fields from what comes
 * back. Bank108 and Bank111 send fixed-width, space-padded text to a native DLL and slice the
 * reply at fixed offsets; both save the raw reply to returnbank.txt. Bank109 instead runs a helper
 * executable, waits for it to exit, reads the outcome from bankinfos.ini and writes its own
 * receipt file. In every adapter Response stays 0 unless the result code begins with "00", and
 * Bank108's cancel path reads back the slash-separated Memo its sale path produces.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联刷卡交易-108 拉卡拉
    /// </summary>
    public class Bank108 : BankBase
    {
        /// <summary>
        /// Native entry point: the first buffer carries the request text, and the second is a
        /// preallocated buffer that the library writes its reply into; CallMeth ignores the uint
        /// result.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("LakalaCashierPos.dll")]
        private static extern uint LKLBankCashier(System.Text.StringBuilder MIS_POS_STR, System.Text.StringBuilder ls_str_out);
        
        public Bank108()
        {
            this.BankCode = "108";
            this.BankName = "拉卡拉MISPOS(20161017)";
        }

        /// <summary>
        /// Maps each TransType to the code CallMeth switches on. PrintLast and PrintTheTrans both
        /// send "P", so both become a reprint by reference number when ReferenceNo is set. Any
        /// other kind returns a BankParm with only the no-such-interface message set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                           //消费
                    {
                        return this.CallMeth(input, "C");
                    }
                case TransType.Cancel:                        //取消
                    {
                        return this.CallMeth(input, "D");
                    }
                case TransType.Return:                            //退货
                    {
                        return this.CallMeth(input, "R");
                    }
                case TransType.Query:                             //查询
                    {
                        return this.CallMeth(input, "I");
                    }
                case TransType.SignIn:                            //签到
                    {
                        return this.CallMeth(input, "A");
                    }
                case TransType.PrintLast:                            //打印上笔
                    {
                        return this.CallMeth(input, "P");
                    }
                case TransType.PrintTheTrans:
                    {
                        return this.CallMeth(input, "P");
                    }
                case TransType.Settle:
                    {
                        return this.CallMeth(input, "0");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            }
        }

        /// <summary>
        /// Field widths of the fixed-width request. CallMeth uses this struct only to hold field
        /// values and concatenates the text itself, so the native call never receives the struct.
        /// Date, reference and serial take 8+12+12 = 32 characters; sale, settle, sign-in and query
        /// requests fill that slot with 32 spaces. The last field is the 44-character remark slot.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Ansi)]
        public struct MIS_POS_STR
        {
            //pos编号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;
            //操作员编号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;
            //交易类型
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 2)]
            public string txn_type;
            //金额
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
            //交易日期
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;
            //参考号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string ref_no;
            //交易流水
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string mis_trade_number;
            //备注
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 44)]
            public string reference;
        }

        /// <summary>
        /// Builds one request string, calls the native library, logs and saves the reply, then
        /// parses it. Response starts at 0 and becomes 1 only when the reply begins with "00".
        /// Every early return therefore reports failure: no payment method chosen, a short Memo, or
        /// an unknown code.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnParm = new BankParm();
            MIS_POS_STR MIS_POS_STRStr = new MIS_POS_STR();
            string ls_return = string.Empty;
            returnParm.Response = 0;
            string ls_tr_amount = string.Empty;
            // Left-justifies the trimmed id in an 8-character field, e.g. "P01" becomes "P01" plus
            // five spaces. For an id longer than 8 characters, Space gets a negative count and
            // PadLeft throws ArgumentOutOfRangeException.
            string ls_pos_client_no = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
            string ls_oper_no = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
            string flowNo = input.FlowNo.Trim() + Space(44 - input.FlowNo.Trim().Length);
            MIS_POS_STRStr.pos_client_no = ls_pos_client_no;
            MIS_POS_STRStr.oper_no = ls_oper_no;
            string fileName = "toprint.txt";
            string ls_datetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_datetime = ls_datetime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string sendString = "".PadRight(12, '0');
            string ls_transStr = "";

            // Preloading the reply buffer with 1024 spaces gives the StringBuilder room for the
            // native library to write into. Every reply offset read later lies below 189, well
            // inside that length.
            string ResponseData = Util.Space(1024);
            System.Text.StringBuilder ls_return2 = new System.Text.StringBuilder();
            ls_return2.Append(ResponseData);
            string ynPayType = "00";

            switch (ls_transType)
            {
                case "C":                           //消费
                    returnParm.TransType = TransType.Pay;
                    // The amount is sent in cents as 12 zero-padded digits, e.g. 12.34 becomes
                    // 1234 and then "000000001234".
                    int iAmmount = Convert.ToInt32(input.Amount * 100);
                    ls_tr_amount = iAmmount.ToString().PadLeft(12, '0');

                    MIS_POS_STRStr.tr_amount = ls_tr_amount;

                    // The operator picks the payment method in a modal dialog. The chosen label
                    // sets both the terminal transaction type and the pay-type code later stored
                    // in Memo.
                    dotNetPOS.FrmBankSelect060 frmBank = new dotNetPOS.FrmBankSelect060();
                    frmBank.ShowDialog();
                    // Closing the dialog without a choice aborts before any terminal call, and
                    // Response is still 0.
                    if (string.IsNullOrEmpty(frmBank.bankNo))
                    {
                        MessageBox.Show("未选择交易方式！");
                        frmBank.Dispose();
                        return returnParm;
                    }

                    if (frmBank.bankNo == "银行卡")
                    {
                        ynPayType = "01";
                        MIS_POS_STRStr.txn_type = "00";

                        // Card sale layout: 8 POS + 8 operator + 2 type + 12 amount + 32 blanks +
                        // 44 blank remark = 106 characters. The scan branch below differs only in
                        // type "40" and pay type "02".
                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + Space(32) + Space(44);
                    }
                    else if (frmBank.bankNo == "扫码支付")
                    {
                        ynPayType = "02";
                        MIS_POS_STRStr.txn_type = "40";

                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + Space(32) + Space(44);
                    }


                    MIS_POS_STRStr.pos_client_no = ls_pos_client_no;
                    MIS_POS_STRStr.oper_no = ls_oper_no;
                    MIS_POS_STRStr.mis_trade_number = "000000";
                    frmBank.Dispose();

                    break;
                case "D":                           //取消 D2消费情况
                case "R":                           //退货 D2退款情况
                    // Cancel and return codes share this path. The kind actually sent depends on
                    // how many calendar days separate OperDate from today.
                    returnParm.TransType = TransType.Cancel;

                    DateTime dtNow = DateTime.Now.Date;
                    DateTime opdt = input.OperDate.Date;
                    string ls_operDateStr = opdt.ToString("yyyyMMdd");
                    string opDateStr = opdt.Year.ToString() + opdt.Month.ToString().PadLeft(2, '0') + opdt.Day.ToString().PadLeft(2, '0');
                    opDateStr = opDateStr + opdt.Hour.ToString().PadLeft(2, '0') + opdt.Minute.ToString().PadLeft(2, '0') + opdt.Second.ToString().PadLeft(2, '0');
                    // Both values are midnight dates, so Days counts whole calendar days. It is 0
                    // for a same-day original, 1 or more for an earlier day, and negative if
                    // OperDate lies in the future.
                    int days = (dtNow - opdt).Days;

                    ls_tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // Memo must hold at least five slash-separated fields. The sale path below
                    // writes six, with the pay type in the fifth, and index 4 is compared with
                    // that pay type here.
                    string[] strMt = input.Memo.Split('/');
                    if (strMt.Length < 5)
                    {
                        MessageBox.Show("退货失败,请确认单号!");
                        return returnParm;
                    }

                    // These pieces go into the request unpadded. The layout stays fixed-width only
                    // if the stored values already have the lengths the terminal expects.
                    string pay_flowno = strMt[0].ToString();
                    string ref_no = strMt[1].ToString();
                    string op_date = strMt[2].ToString();

                    string card_amount = strMt[3].ToString();
                    string ptype = strMt[4].ToString();

                    // A same-day original (days == 0) is sent as TransType.Cancel. Any other
                    // difference, including a negative one, goes to the else branch as
                    // TransType.Return.
                    if (days >= 0 && days < 1)  //同一天执行 退货
                    {
                        returnParm.TransType = TransType.Cancel;

                        // Pay type "01" marks a card sale: it sends type "01" with a blank remark.
                        // Every other pay type sends "41" and puts card_amount, padded to 44, in
                        // the remark slot.
                        if (ptype == "01")  //银行卡
                        {
                            MIS_POS_STRStr.txn_type = "01";
                            ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + Space(20) + ref_no + pay_flowno + Space(44); ;
                        } 
                        else
                        {
                            MIS_POS_STRStr.txn_type = "41";
                            ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + Space(20) + ref_no + pay_flowno + card_amount.PadRight(44, ' ');
                        }
                    }
                    else//隔天执行 撤销
                    {
                        returnParm.TransType = TransType.Return;

                        if (ptype == "01")  //银行卡
                        {
                            MIS_POS_STRStr.txn_type = "02";
                            // The earlier-day request carries OperDate as yyyyMMdd, then the
                            // stored op_date, then 12 blanks and the remark. Card sales use type
                            // "02" and other pay types "41".
                            ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + ls_operDateStr + op_date + Space(12) + Space(44);
                        }
                        else
                        {
                            MIS_POS_STRStr.txn_type = "41";
                            ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + ls_operDateStr + op_date + Space(12) + card_amount.PadRight(44, ' ');
                        }

                    }

                    break;
                // Settle, sign-in and query all send a zero amount and blank date, reference,
                // serial and remark slots. They differ only in the two-character type: "44", "05"
                // or "03".
                case "0":                           //结算
                    returnParm.TransType = TransType.Settle;
                    MIS_POS_STRStr.txn_type = "44";
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                case "P":                            //打印上笔
                    returnParm.TransType = TransType.PrintLast;

                    // A reprint with a reference number sends type "04" and a zero amount. It then
                    // sends 20 blanks, ReferenceNo exactly as given, and a blank remark.
                    if (input.ReferenceNo.Length > 0)
                    {
                        MIS_POS_STRStr.ref_no = input.ReferenceNo;
                        MIS_POS_STRStr.txn_type = "04";
                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + "000000000000" + Space(20) + MIS_POS_STRStr.ref_no + Space(44); 
                    }
                    else//目前不提供打印最后一笔交易
                    {
                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount + Space(20) + "000000000000" + Space(44); 
                    }

                    break;
                case "A":                            //签到
                    returnParm.TransType = TransType.SignIn;

                    MIS_POS_STRStr.txn_type = "05";
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                case "I":                              //查询
                    returnParm.TransType = TransType.Query;

                    MIS_POS_STRStr.txn_type = "03";
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + "000000000000" + Space(32) + Space(44);
                    break;
                default:
                    returnParm.MessageText = "没有此交易类型";
                    return returnParm;
            }

            try
            {
                ResponseData = "";

                // Removes any toprint.txt left in the current working directory before the call,
                // so a file from an earlier transaction is not left in place.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                System.Text.StringBuilder ls_mis_pos = new System.Text.StringBuilder(ls_transStr);

                // Blocks until the native library returns. Exceptions from the call, such as
                // DllNotFoundException when the library cannot be loaded, are rethrown to the
                // caller.
                LKLBankCashier(ls_mis_pos, ls_return2);
            }
            catch (Exception e)
            {
                throw e;
            }
            ResponseData = ls_return2.ToString();
            GLog.WriteLog(ResponseData.ToString());

            // The first two characters of whatever the library left in the buffer are the response
            // code.
            string ls_respCode = ResponseData.Substring(0, 2);

            // Each call leaves returnbank.txt in the startup folder holding only this reply
            // followed by a fixed suffix. Both branches end with the same write.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ResponseData + "MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ResponseData + "MISPOS测试日志");
            }

            if (ls_respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // Reply offsets, all trimmed: card number at 6–25, reference at 26–31, serial
                    // at 107–112, batch at 123–134 and remark text at 145–188. An empty card
                    // number is replaced by twenty 9s.
                    string str_card_no = ResponseData.Substring(6, 20).Trim();
                    if (str_card_no.Length <= 0)
                    {
                        str_card_no = "99999999999999999999";
                    }

                    //交易参考号
                    string str_ref_no = ResponseData.Substring(26, 6).Trim();
                    //交易流水号
                    string str_Flowno = ResponseData.Substring(107, 6).Trim();
                    //交易批次号
                    string str_opno = ResponseData.Substring(123, 12).Trim();

                    string str_cardorg = ResponseData.Substring(145, 44).Trim();

                    // The returned amount comes from the amount string that was sent, not from the
                    // reply, e.g. "000000001234" gives 12.34.
                    Decimal payAmount = Math.Round(Convert.ToDecimal(ls_tr_amount) / 100, 2);

                    string refNo = "";

                    // Memo becomes reference/serial/batch/remark/paytype/suffix, with suffix "A"
                    // for a card sale and "B" otherwise. For cancel and return replies ynPayType
                    // is still "00", so they also get "B".
                    if (ynPayType == "01")
                    {
                        refNo = str_ref_no + "/" + str_Flowno + "/" + str_opno + "/" + str_cardorg + "/" + ynPayType + "/" + "A";
                    }
                    else
                    {
                        refNo = str_ref_no + "/" + str_Flowno + "/" + str_opno + "/" + str_cardorg + "/" + ynPayType + "/" + "B";
                    }

                    returnParm.Response = 1;
                    returnParm.CardNo = str_card_no;
                    returnParm.Amount = payAmount;
                    returnParm.ReferenceNo = str_ref_no;
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    returnParm.Memo = refNo;
                    returnParm.MessageText = "";
                }
                else
                {
                    // Settle, sign-in, query and reprint replies report success with a zero amount
                    // and empty card, reference and memo fields.
                    returnParm.Response = 1;
                    returnParm.CardNo = "";
                    returnParm.Amount = 0;
                    returnParm.ReferenceNo = "";
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    returnParm.Memo = "";
                    returnParm.MessageText = "";
                }

            }
            else
            {
                // Any code other than "00" fails with Response 0 and puts the code in MessageText.
                returnParm.MessageText = "交易失败，响应码：" + ls_respCode;
            }


            return returnParm;
        }

        /// <summary>
        /// 返回指定的空格长度
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // PadLeft on an empty string yields count spaces. A count of 0 gives an empty string,
            // and a negative count throws ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');

            return str;
        }
    }

    /// <summary>
    /// 扫码交易-109
    /// </summary>
    public class Bank109 : BankBase
    {

        /// <summary>
        /// Windows INI-file APIs from kernel32, used to exchange results with the external payment
        /// helper through bankinfos.ini.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey,
           string strDef, System.Text.StringBuilder retVal, int intSize, string strfilePath);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, 
            string val, string filePath);

        private byte[] binary_data_1 = new byte[4096]; 

        public Bank109()
        {
            this.BankCode = "109";
            this.BankName = "建行扫码接口";
            this.NeedRefNo = false;
        }

        /// <summary> 
        ///  <example>使用方式如下代码： <code> 
        ///      string test = IniReadValue("Section","key","Strkey.ini");  //注意！Strkey.ini这个文件要放在Debug目录下，否则请指定路径 
        ///   </code></example> 
        ///</summary> 
        public static string IniReadValue(string Section,string Key,string filepath) 
        {  
            // Reads at most 254 characters plus a terminator into a 255-capacity buffer. A missing
            // key or file yields the empty default, so callers get "" rather than an error.
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255); 
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath); 
            return temp.ToString(); 
         } 

        /// <summary> 
        ///  <example>使用方式如下代码： 
        ///     <code> 
        ///       IniWriteValue("Section","key","key"+"="+"TEST");  //如果溢写入错误，就要指定路径 FileName。 
        ///     </code> 
        /// </example></summary> 
        public void IniWriteValue(string Section, string Key, string Value) 
        {  
            // Always writes to bankinfos.ini in the startup folder, whatever path callers pass to
            // IniReadValue. WritePrivateProfileString creates the file or section when it is
            // absent.
            WritePrivateProfileString(Section, Key, Value, System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
        }

        /// <summary>
        /// Only Pay is handled here; every other transaction kind returns a BankParm with just the
        /// no-such-interface message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                           //消费
                    {
                        return this.CallMeth(input, "C");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnParm = new BankParm();
            string ls_return = string.Empty;
            returnParm.Response = 0;
            string ls_tr_amount = string.Empty;
            string ls_pos_client_no = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
            string ls_oper_no = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);
            string flowNo = "";

            string fileName = "BankPrint.txt";

            string ls_retCode = "";
            string refNo = "";
            string retMsg = "";
            string payChannel = "";

            // Blanks the four result keys before launching the helper. If the helper writes
            // nothing, values left from a previous payment then cannot be read back as this one's
            // outcome.
            IniWriteValue("info", "jg", "");
            IniWriteValue("info", "orderno", "");
            IniWriteValue("info", "type", "");
            IniWriteValue("info", "returnmsg", "");

            switch (ls_transType)
            {
                case "C":
                    {
                        returnParm.TransType = TransType.Pay;

                        // This sets the process-wide Windows Forms flag that turns off
                        // cross-thread access checks for every control, not only for this call.
                        System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

                        // The amount is computed in cents, but the helper is given it as a
                        // two-decimal string, e.g. 12.34 is passed as "12.34".
                        int iAmmount = Convert.ToInt32(input.Amount * 100);
                        ls_tr_amount = iAmmount.ToString().PadLeft(12, '0');

                        string applyPath = System.Windows.Forms.Application.StartupPath + "\\sissylpay.exe";
                        if (!File.Exists(applyPath))
                        {
                            returnParm.MessageText = "缺少sissylpay.exe文件";
                            return returnParm;
                        }

                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = applyPath;
                        psi.Arguments = input.Amount.ToString("0.00");
                        Process p = new Process();
                        p.StartInfo = psi;
                        // Start and WaitForExit block this thread until the helper closes. Its
                        // exit code is not read, so the INI file is the only result channel.
                        p.Start();
                        p.WaitForExit();
                        p.Dispose();

                        break;
                    }
                default:
                    returnParm.MessageText = "没有此交易类型";
                    return returnParm;
            }
            try
            {
                // Deletes the previous receipt from the current working directory; WritePrintFiles
                // recreates it below on success.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            // If bankinfos.ini does not exist, all four values stay empty, so the code check below
            // fails with an empty message.
            if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
            {
                ls_retCode = IniReadValue("info", "jg", Application.StartupPath + "\\bankinfos.ini");
                refNo = IniReadValue("info", "orderno", Application.StartupPath + "\\bankinfos.ini");
                payChannel = IniReadValue("info", "type", Application.StartupPath + "\\bankinfos.ini");
                retMsg = IniReadValue("info", "returnmsg", Application.StartupPath + "\\bankinfos.ini");
            }

            // Success requires the jg value to start with "00"; a value shorter than two
            // characters also fails. The helper's returnmsg text becomes MessageText.
            if (ls_retCode.Length < 2 || ls_retCode.Substring(0, 2) != "00")
            {
                returnParm.MessageText = retMsg;
                return returnParm;
            }

            if (ls_retCode.Substring(0, 2) == "00") //交易成功且返回参考号不为空
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    returnParm.Response = 1;
                    // A scan payment returns no card number, so a fixed placeholder fills CardNo
                    // and the requested amount is echoed as the paid amount.
                    returnParm.CardNo = "8888888888888888888";
                    returnParm.Amount = input.Amount;
                    returnParm.ReferenceNo = refNo;
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    // Memo keeps the "999" suffix; the receipt names the channel from the
                    // helper's type key.
                    returnParm.Memo = refNo + "/" + "999";
                    returnParm.MessageText = "";

                    // The receipt gets the order number and the helper's channel code joined by
                    // '/'. If writing fails, PrintFile still names BankPrint.txt from the
                    // assignment above.
                    bool ls_flag = WritePrintFiles(input, refNo + "/" + payChannel);
                    if (ls_flag)
                    {
                        returnParm.PrintFile = "BankPrint.txt";
                    }
                }
                else
                {
                    returnParm.Response = 1;
                    returnParm.CardNo = "";
                    returnParm.Amount = 0;
                    returnParm.ReferenceNo = "";
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    returnParm.Memo = "";
                    returnParm.MessageText = "";
                }
            }
            else
            {
                returnParm.MessageText = "交易失败，响应码：" + retMsg;
            }
            return returnParm;
        }

        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert,
            System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 返回指定的空格长度
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// 根据长度取字符串
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string GetLastStr(string str, int num)
        {
            // Keeps the last num characters when str is longer, e.g. ("ABCDEFG", 3) gives "EFG".
            // Strings of num characters or fewer come back unchanged.
            int int_num = 0;
            if (str.Length > num)
            {
                int_num = str.Length - num;
                str = str.Substring(int_num, num);
            }

            return str;
        }

        /// <summary>
        /// 写打印文件
        /// </summary>
        /// <param name="str_content"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input,string strPrint)
        {
            // Builds a plain-text receipt of label lines, each followed by a value indented with
            // full-width spaces.
            string strTmp = "\r\n\r\n";

            strTmp += "          银联签购单           \r\n";
            strTmp += "------------------------------\r\n";

            string strPrintInfo = "";
            // ss[1] always exists because the caller joins the order number and channel with '/'.
            // An order number that itself contains '/' would move the channel code to a later
            // index.
            string[] ss = strPrint.Split('/');

                // Channel codes 2, 3, 1 and 4 map to remark labels; any other code leaves the
                // remark empty.
                if (ss[1] == "2")       //微信
                {
                    strPrintInfo = "微信";
                }
                else if (ss[1] == "3")  //支付宝
                {
                    strPrintInfo = "支付宝";
                }
                else if (ss[1] == "1")  //银联已二维码
                {
                    strPrintInfo = "龙支付";
                }
                else if (ss[1] == "4")  //银联钱包
                {
                    strPrintInfo = "银联钱包";
                }

            // The merchant value comes from the sysid key of bankinfos.ini. CallMeth never clears
            // that key, so it keeps whatever value the file already holds.
            strTmp += "商户编号(TERMINAL NAME)：\r\n"
                + "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            strTmp += "操作员号(OPERATOR NO)：\r\n"
                + "　　" + input.OperID + "\r\n";
            strTmp += "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                strTmp += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strTmp += "　　取消付款\r\n";
            }
            else
            {
                strTmp += "　　其它交易\r\n";
            }
            strTmp += "交易流水号(VOUCHER NO)：\r\n"
                + "　　" + ss[0] + "\r\n";
            // OperDate is printed with DateTime's default ToString, so its format follows the
            // current culture.
            strTmp += "日期时间(DATE/TIME)：\r\n"
                + "　　" + input.OperDate + "\r\n";
            strTmp += "金额(AMOUNT)：\r\n"
                + "　　" + input.Amount.ToString("0.00") + "\r\n";
            strTmp += "备注(REFERENCE)：\r\n"
                + "　　" + strPrintInfo + "\r\n";
            strTmp += "\r\n";
            strTmp += "------------------------------\r\n";


            System.IO.FileStream fs;
            byte[] b;

            try
            {
                // FileMode.Create truncates any existing BankPrint.txt in the current working
                // directory. The text is encoded as GB2312, so each Chinese label character takes
                // two bytes.
                fs = File.Open("BankPrint.txt", FileMode.Create);
                b = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strTmp);
                fs.Write(b, 0, b.Length);

                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception e)
            {
                // Any failure to open, encode or write returns false, and the caller keeps the
                // PrintFile it had already set.
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// 银联刷卡交易-111 SOFTPOS 银石
    /// </summary>
    public class Bank111 : BankBase
    {
        /// <summary>
        /// Native entry point loaded from an absolute path. The request goes in as a plain string,
        /// and the reply is written into the caller's preallocated StringBuilder.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("c:\\gmc\\softpos.dll")]
        private static extern uint CreditTransABC(string ls_str_in, System.Text.StringBuilder ls_str_out);
        
        public Bank111()
        {
            this.BankCode = "111";
            this.BankName = "SOFTPOS银石(001.02)";
            this.NeedRefNo = false;
        }

        /// <summary>
        /// Query, sign-in, both print kinds and settle all map to "0", so they all send the settle
        /// request. The "L" branch in CallMeth is reached only by calling CallMeth directly.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:                           //消费
                    {
                        return this.CallMeth(input, "C");
                    }
                case TransType.Cancel:                        //取消
                    {
                        return this.CallMeth(input, "D");
                    }
                case TransType.Return:                            //退货
                    {
                        return this.CallMeth(input, "R");
                    }
                case TransType.Query:                             //查询
                    {
                        return this.CallMeth(input, "0");
                    }
                case TransType.SignIn:                            //签到
                    {
                        return this.CallMeth(input, "0");
                    }
                case TransType.PrintLast:                            //打印上笔
                    {
                        return this.CallMeth(input, "0");
                    }
                case TransType.PrintTheTrans:
                    {
                        return this.CallMeth(input, "0");
                    }
                case TransType.Settle:
                    {
                        return this.CallMeth(input, "0");
                    }
                default:
                    {
                        return new BankParm { MessageText = "没有此接口" };
                    }
            }
        }

        /// <summary>
        /// Field widths 10+10+1+12 = 33 characters, the full length of every request CallMeth
        /// builds.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential,
           CharSet = System.Runtime.InteropServices.CharSet.Ansi)]  //注意，这里必须使用CharSet.Ansi，这样编译器才会识别系统的Default编码为GBK
        public struct MIS_POS_STR
        {
            //pos编号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 10)]
            public string pos_client_no;
            //操作员编号
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 10)]
            public string oper_no;
            //交易类型
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 1)]
            public string txn_type;
            //金额
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;
        }

        /// <summary>
        /// Follows the same flow as the 108 adapter, with a 33-character request and different
        /// reply offsets. A failing native call becomes a failure message instead of being
        /// rethrown.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm returnParm = new BankParm();
            MIS_POS_STR MIS_POS_STRStr = new MIS_POS_STR();
            string ls_return = string.Empty;
            returnParm.Response = 0;
            string ls_tr_amount = string.Empty;
            // Pads ids to 10-character fields, e.g. "P01" plus seven spaces. A longer id makes
            // Space throw ArgumentOutOfRangeException.
            string ls_pos_client_no = input.PosID.Trim() + Space(10 - input.PosID.Trim().Length);
            string ls_oper_no = input.OperID.Trim() + Space(10 - input.OperID.Trim().Length);
            MIS_POS_STRStr.pos_client_no = ls_pos_client_no;
            MIS_POS_STRStr.oper_no = ls_oper_no;
            string fileName = "c:\\gmc\\toprint.txt";
            string ls_datetime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            ls_datetime = ls_datetime + DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            string sendString = "".PadRight(12, '0');
            string ls_transStr = "";
            string ResponseData = Util.Space(1024);
            System.Text.StringBuilder ls_return2 = new System.Text.StringBuilder();
            ls_return2.Append(ResponseData);

            switch (ls_transType)
            {
                case "C":           //消费
                    returnParm.TransType = TransType.Pay;
                    int iAmmount = Convert.ToInt32(input.Amount * 100);
                    ls_tr_amount = iAmmount.ToString().PadLeft(12, '0');

                    MIS_POS_STRStr.txn_type = "C";
                    MIS_POS_STRStr.tr_amount = ls_tr_amount;

                    // Sale request: 10 POS + 10 operator + "C" + 12-digit cent amount, e.g. 12.34
                    // ends the string with "C000000001234".
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount;
                    break;
                case "D":       //取消 D2消费情况
                case "R":       //退货 D2退款情况
                    returnParm.TransType = TransType.Cancel;
                    DateTime dtNow = DateTime.Now.Date;
                    DateTime opdt = input.OperDate.Date;
                    string ls_operDateStr = opdt.Year.ToString() + opdt.Month.ToString().PadLeft(2, '0') + opdt.Day.ToString().PadLeft(2, '0');
                    ls_operDateStr = ls_operDateStr + opdt.Hour.ToString().PadLeft(2, '0') + opdt.Minute.ToString().PadLeft(2, '0') + opdt.Second.ToString().PadLeft(2, '0');

                    int days = (dtNow - opdt).Days;
                    ls_tr_amount = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    // days == 0 (same calendar day) sends type "D" as Cancel; any other value,
                    // including a future OperDate, sends "R" as Return. Only the amount is sent,
                    // with no reference to the original transaction.
                    if (days >= 0 && days < 1)  //同一天执行 退货
                    {
                        returnParm.TransType = TransType.Cancel;
                        MIS_POS_STRStr.txn_type = "D";
                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount;
                    }
                    else//隔天执行 撤销
                    {
                        returnParm.TransType = TransType.Return;
                        MIS_POS_STRStr.txn_type = "R";
                        ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + ls_tr_amount;
                    }

                    break;
                case "0":                           //结算
                    returnParm.TransType = TransType.Settle;
                    MIS_POS_STRStr.txn_type = "0";
                    // Settle and sign-in both send type "0" with the same fixed amount field, so
                    // the terminal receives identical requests for either.
                    MIS_POS_STRStr.tr_amount = "000000001234";
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + MIS_POS_STRStr.tr_amount;

                    break;
                case "L":                            //签到
                    returnParm.TransType = TransType.SignIn;
                    MIS_POS_STRStr.txn_type = "0";
                    MIS_POS_STRStr.tr_amount = "000000001234";
                    ls_transStr = ls_pos_client_no + ls_oper_no + MIS_POS_STRStr.txn_type + MIS_POS_STRStr.tr_amount;
                    break;
                default:
                    returnParm.MessageText = "没有此交易类型";
                    return returnParm;
            }

            try
            {
                ResponseData = "";

                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                GLog.WriteLog(ls_transStr.ToString());
                // The request is logged before the call, and the call blocks until the library
                // returns.
                CreditTransABC(ls_transStr, ls_return2);
            }
            catch (Exception e)
            {
                // Any exception from the call, such as the DLL being absent at its path, becomes a
                // failure message with Response 0.
                string strerr = "连接银联pos失败:" + e.Message;
                returnParm.MessageText = strerr;
                return returnParm;
            }


            ResponseData = ls_return2.ToString();
            // The log file gets the reply followed by the suffix text.
            if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt",ResponseData + "SOFTPOS测试日志");
            }
            else
            {
                File.WriteAllText(Application.StartupPath + "\\returnbank.txt", ResponseData + "SOFTPOS测试日志");
            }


            GLog.WriteLog(ResponseData.ToString());

            // An empty reply fails with Response 0 before any parsing.
            if (ResponseData.Length < 1)
            {
                returnParm.MessageText = "返回的长度为0";
                return returnParm;
            }
         
            string ls_respCode = ResponseData.Substring(0, 2);

            if (ls_respCode == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    // The card number is taken from characters 2–20 with all spaces removed; an
                    // empty result becomes twenty 9s.
                    string str_card_no = ResponseData.Substring(2, 19).Trim().Replace(" ", "");
                    if (str_card_no.Length == 0)
                    {
                        str_card_no = "99999999999999999999";
                    }

                    // The voucher at 34–39 and the serial at 46–57 are taken untrimmed, so any
                    // padding spaces stay in ReferenceNo and Memo.
                    string str_ref_no = ResponseData.Substring(34, 6);      //交易凭证号
                    string str_Flowno = ResponseData.Substring(46, 12);     //交易流水号

                    // Memo holds only voucher/serial, and Amount is the requested amount rather
                    // than a value from the reply.
                    string refNo = str_ref_no + "/" + str_Flowno;

                    returnParm.Response = 1;
                    returnParm.CardNo = str_card_no;
                    returnParm.Amount = input.Amount;
                    returnParm.ReferenceNo = str_ref_no;
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    returnParm.Memo = refNo;
                    returnParm.MessageText = "";
                }
                else
                {
                    // Settle and sign-in replies succeed with a zero amount and empty card,
                    // reference and memo fields.
                    returnParm.Response = 1;
                    returnParm.CardNo = "";
                    returnParm.Amount = 0;
                    returnParm.ReferenceNo = "";
                    returnParm.PrintFile = fileName;
                    returnParm.OperID = input.OperID;
                    returnParm.OperName = input.OperName;
                    returnParm.Memo = "";
                    returnParm.MessageText = "";
                }

            }
            else
            {
                // Codes other than "00" fail with Response 0 and put the code in MessageText.
                returnParm.MessageText = "交易失败，响应码：" + ls_respCode;
            }

            return returnParm;
        }

        /// <summary>
        /// 返回指定的空格长度
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        protected string Space(int count)
        {
            // Returns count spaces, an empty string for 0, and throws ArgumentOutOfRangeException
            // for a negative count.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
    }
}
