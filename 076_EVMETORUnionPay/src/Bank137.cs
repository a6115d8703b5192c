/*
 * Runs transactions on a MISPOS terminal through the native bankall export. Request maps each
 * transaction kind to a one-letter code, and CallMeth builds a fixed-width request, calls the DLL
 * and parses the reply at fixed offsets into a BankParm. Scan-code payments and their refunds
 * (payType 01) never reach the DLL: a payment form is shown, and the outcome is read from keys in
 * bankinfos.ini under the startup folder, which are cleared before the form opens. A successful
 * sale stores a slash-separated Memo, and a later void or return must be given that Memo to find
 * the original transaction. WritePrintFiles renders the receipt for the scan-code path.
 */
using System.Runtime.InteropServices;
using System;
using System.Text;
using dotNetPOS;
using System.IO;
using System.Windows.Forms;
namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 银联商务MISPOS
    /// </summary>
    public class Bank137 : BankBase
    {
        /// <summary>
        /// Request field layout. The SizeConst widths 8, 8, 3, 12, 8, 15, 6, 18, 50 and 60 total
        /// 188 characters. CallMeth does not marshal this struct: it concatenates fields or blanks
        /// in this order, so the widths here document the offsets it must keep.
        /// </summary>
        public struct MIS_POS_STR
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string pos_client_no;//MISPOS终端号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string oper_no;//操作员号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 3)]
            public string txn_type;//交易类型
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 12)]
            public string tr_amount;//交易金额
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 8)]
            public string txn_date;//交易日期
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string ref_no;//参考号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 6)]
            public string mis_trade_number;//MISPOS交易流水号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 18)]
            public string lrcno;//LRC验证号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
            public string reference;//备注
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 60)]
            public string ylzd;//预留字段
        };
        /// <summary>
        /// Takes the request text and writes the reply into the output buffer. The returned value
        /// is not read; success is judged only by the first two characters of the reply.
        /// </summary>
        [DllImport(@"c:\gmc\posinf.dll", EntryPoint = "bankall")]
        static extern uint bankall(StringBuilder ls_str_in, StringBuilder ls_str_out);

        public Bank137()
        {
            this.BankCode = "137";
            this.BankName = "银联商务MISPOS(ver:20181121)";
            this.NeedRefNo = false;
        }
        /// <summary>
        /// 从ini文件中读取某个键的值
        /// </summary>
        /// <param name="Section">键名</param>
        /// <param name="Key">键值名称</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        static extern int GetPrivateProfileString
        (string strSection, 
        string strKey, 
        string strDef, 
        StringBuilder retVal, 
        int intSize, 
        string strfilePath);
        /// <summary>
        /// Reads through a 255-character buffer, so longer values come back cut short. A missing
        /// key or file yields an empty string because the default passed is "".
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// 将指定的键值写进指定位置的ini文件中
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
        /// <summary>
        /// Writes always go to bankinfos.ini in the startup folder. CallMeth reads the same file
        /// back by explicit path, so section and key names must match on both sides.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

        #region 接入公用接口库
        /// <summary>
        /// 接入公用接口库
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {
            // Both print kinds share code P. Any unmapped kind returns a BankParm that carries
            // only a message, with Response left at its default.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return this.CallMeth(input, "C");
                case TransType.Cancel:
                    return this.CallMeth(input, "D");
                case TransType.Return:
                    return this.CallMeth(input, "R");
                case TransType.Query:
                    return this.CallMeth(input, "I");
                case TransType.SignIn:
                    return this.CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };

            }
        }
        /// <param name="input"></param>
        /// <param name="ls_transType">C:消费 D:取消(最近一次交易) R:退货 I:查询MISPOS余额 A:签到 P：打印 0:结算</param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response starts at 0 and becomes 1 only on a "00" result, so every early return
            // reports failure.
            BankParm bankResult = new BankParm();
            MIS_POS_STR misposstr = new MIS_POS_STR();
            string bankselect = string.Empty;//手机方式：alipay mcpay
            bankResult.Response = 0;
            string strTransAmt = string.Empty;//交易金额
            //必须传
            string strClient = input.PosID.Trim() + this.Space(8 - input.PosID.Trim().Length);
            string strOper = input.OperID.Trim() + this.Space(8 - input.OperID.Trim().Length);
            misposstr.pos_client_no = strClient;
            misposstr.oper_no = strOper;

           

            string transLogName = "receipt.txt";
            string s, ls_str_out;

            System.Text.StringBuilder ls_str_out1;
            // The 1024 spaces give the output StringBuilder enough capacity for the native call to
            // write its reply.
            ls_str_out = Util.Space(1024);
            s = "";
            ls_str_out1 = new StringBuilder();
            ls_str_out1.Append(ls_str_out);

            // 交易流水随机数
            string strLsh = "";
            // The serial is six random digits padded with spaces to 18 characters, the lrcno slot
            // width; for example "305817" followed by 12 spaces.
            Random random = new Random();
            while (strLsh.Length < 6)
            {
                strLsh += random.Next(9);
            }

            strLsh += this.Space(18 - strLsh.Length);

            // payType selects the path. 00 is a card transaction through the DLL, and 01 is
            // scan-code through the payment form and ini file. 11 stays for query, sign-in, print
            // and settle.
            string payType = "11";

            if (ls_transType == "D" || ls_transType == "R")
            {
                // A void or return reuses the payType saved as the last two characters of the
                // original Memo; for example "000045/123456789012345/00" gives 00.
                payType = GetLastStr(input.Memo,2);
            }
            else if (ls_transType == "C")
            {
                // The dialog's choice sets payType. An empty choice returns at once with Response
                // 0, and any other unrecognised choice leaves payType at 11, so the DLL path runs.
                FrmBankSelect060 f = new FrmBankSelect060();
                f.ShowDialog();
                string paytype = f.bankNo;
                if (string.IsNullOrEmpty(paytype))
                {
                    MessageBox.Show("未选择交易方式！");
                    return bankResult;
                }
                if (paytype == "银行卡")
                {
                    payType = "00";
                }
                else if (paytype == "扫码支付")
                {
                    payType = "01";
                }
            }

            string strType = "";
            string orginalRefNum = "";
            switch (ls_transType)
            {
                //交易  成功：00 失败：01
                case "C":
                    bankResult.TransType = TransType.Pay;//消费               
                    // The amount is sent in cents, zero-padded to 12 digits: 12.34 becomes 1234,
                    // then "000000001234".
                    strTransAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额
                    misposstr.txn_type = "000";//消费交易类型
                    misposstr.tr_amount = strTransAmt;
                    misposstr.pos_client_no = strClient;
                    misposstr.oper_no = strOper;
                    // Sale request: the date, reference and trade-number slots are blank (8, 15
                    // and 6 characters), followed by the 18-character serial and 110 blanks for
                    // remark and reserved fields, 188 characters in all.
                    s = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        misposstr.tr_amount +
                        Space(8) +
                        Space(15) +
                        Space(6) +
                        strLsh +
                        Space(50) +
                        Space(60);
                    // The scan-code sale first clears the result keys, so values left by an
                    // earlier transaction cannot be read as this one's outcome. It then blocks on
                    // the modal payment form; the request string built above is not sent on this
                    // path.
                    if (payType == "01")
                    {
                        this.IniWriteValue("info", "jg", "");
                        this.IniWriteValue("info", "orderno", "");
                        this.IniWriteValue("info", "returnmsg", "");
                        // This static switch turns off the WinForms cross-thread check for the
                        // whole process, and it stays off after this call returns.
                        Control.CheckForIllegalCrossThreadCalls = false;
                        strTransAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额
                        FrmPayFlb117 frmpayscan = new FrmPayFlb117(input.Amount);
                        frmpayscan.ShowDialog();
                    }
                    break;
                case "D":
                case "R":
                    bankResult.TransType = TransType.Cancel;
                    DateTime currentDate = DateTime.Now.Date;
                    DateTime transDate = input.OperDate.Date;
                    // Original date as eight characters: the year followed by the zero-padded
                    // month and day.
                    string strOrgDate = transDate.Year + transDate.Month.ToString().PadLeft(2, '0') + transDate.Day.ToString().PadLeft(2, '0');

                    // Whole days since the original transaction. Zero means the same day and
                    // selects a void; any other count, including a negative one from a future
                    // OperDate, selects a return.
                    int days = (currentDate - transDate).Days;

                    strTransAmt = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');//交易金额
                    //原系统的返回码为 “流水号/返回码” 
                    string[] splits = input.Memo.Split('/');
                    if (payType == "01")
                    {
                        IniWriteValue("info", "jg", "");
                        IniWriteValue("info", "orderno", "");
                        IniWriteValue("info", "returnmsg", "");
                        // With fewer than two Memo parts, the scan refund stops here without
                        // opening the form. The later ini read then finds jg empty and reports the
                        // cleared returnmsg as the failure text.
                        if (splits.Length < 2)
                        {
                            break;
                        }
                        this.IniWriteValue("info", "refundno",splits[1]);

                        // refundtype 1 marks a same-day refund and 2 a later one. The form is then
                        // shown with the negated amount.
                        if (days >= 0 && days < 1)
                        {
                            IniWriteValue("info", "refundtype", "1");
                        }
                        else
                        {
                            IniWriteValue("info", "refundtype", "2");

                        }
                        FrmPayFlb117 frmpayscan = new FrmPayFlb117(-input.Amount);
                        frmpayscan.ShowDialog();
                        // The original wallet type and order number are kept, so the result built
                        // below uses them instead of the ini's type and orderno values.
                        IniWriteValue("info", "type", splits[0]);
                        bankselect = splits[0];
                        orginalRefNum = splits[1];
                    }
                    else
                    {
                        if (days >= 0 && days < 1)
                        {//当天撤销
                            bankResult.TransType = TransType.Cancel;
                            // Same-day void (type 001): the original trace number fills the
                            // 6-character trade-number slot, while the date and reference slots
                            // stay blank.
                            misposstr.txn_type = "001";
                            misposstr.mis_trade_number = splits[0].ToString();
                            misposstr.ref_no = splits[1].ToString();
                            misposstr.tr_amount = strTransAmt;
                            s = misposstr.pos_client_no + misposstr.oper_no +
                                misposstr.txn_type +
                                misposstr.tr_amount +
                                Space(8) +
                                Space(15) +
                                misposstr.mis_trade_number +
                                strLsh +
                                Space(110);
                        }
                        else
                        {//退货
                            bankResult.TransType = TransType.Return;
                            // Return (type 002): the original date and the 15-character reference
                            // fill their slots, and the trade-number slot is blank.
                            misposstr.txn_type = "002";
                            misposstr.mis_trade_number = splits[0].ToString();
                            misposstr.ref_no = splits[1].ToString();
                            misposstr.tr_amount = strTransAmt;
                            s = misposstr.pos_client_no + misposstr.oper_no +
                                misposstr.txn_type +
                                misposstr.tr_amount +
                                strOrgDate +
                                misposstr.ref_no +
                                Space(6) +
                                strLsh +
                                Space(110);
                        }
                    }
                    break;
                case "I":
                    bankResult.TransType = TransType.Query;//查询
                    // Query, settle (006), print (004) and sign-in (005) carry no amount, so the
                    // 12-character amount slot is spaces.
                    misposstr.txn_type = "003";
                    s = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(15) +
                        Space(6) +
                        strLsh +
                        Space(110);
                    break;
                
                case "0":
                    bankResult.TransType = TransType.Settle;//结算
                    misposstr.txn_type = "006";
                    s = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(15) +
                        Space(6) +
                        strLsh +
                        Space(110);
                    break;
                case "P":
                    bankResult.TransType = TransType.PrintLast;//打印
                    misposstr.txn_type = "004";

                    // A given reference number is written just before the serial, where other
                    // requests put six spaces. It is not padded, so its length shifts the serial
                    // and the fields after it.
                    if (input.ReferenceNo.Length > 0)
                    {
                        misposstr.ref_no = input.ReferenceNo;
                        s = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(15) +
                        misposstr.ref_no +
                        strLsh +
                        Space(110);
                    }
                    else
                    {
                        s = misposstr.pos_client_no + misposstr.oper_no +
                          misposstr.txn_type +
                          Space(12) +
                          Space(8) +
                          Space(15) +
                          Space(6) +
                          strLsh +
                          Space(110);
                    }
                    break;
                case "A":
                    bankResult.TransType = TransType.SignIn;//签到
                    misposstr.txn_type = "005";
                    s = misposstr.pos_client_no + misposstr.oper_no +
                        misposstr.txn_type +
                        Space(12) +
                        Space(8) +
                        Space(15) +
                        Space(6) +
                        strLsh +
                        Space(110);
                    break;
                default:
                    bankResult.MessageText = "没有此交易类型";
                    return bankResult;
            }

            string sraits = "";
            string strdate = "";
            string stratrand1 = "";
            try
            {
                ls_str_out = "";
                // On the scan-code path, results come only from bankinfos.ini. The old receipt is
                // removed first, and this branch always returns without calling the DLL.
                if (payType == "01")
                {
                    transLogName = "D:\\BankPrint.txt";
                    if (File.Exists(transLogName))
                    {
                        File.Delete(transLogName);
                    }
                   
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        sraits = IniReadValue("info", "jg", Application.StartupPath + "\\bankinfos.ini");
                        strdate = IniReadValue("info", "orderno", Application.StartupPath + "\\bankinfos.ini");
                        strType = IniReadValue("info", "type", Application.StartupPath + "\\bankinfos.ini");
                        stratrand1 = IniReadValue("info", "returnmsg", Application.StartupPath + "\\bankinfos.ini");
                        
                        if(ls_transType == "D" || ls_transType == "R")
                        {
                            // For a void or return, the saved original type and order number
                            // replace the ini values, so the new Memo still points at the original
                            // order.
                            strType = bankselect;
                            strdate = orginalRefNum;
                        }                       
                    }

                    // jg holds the result code. Fewer than two characters, whether it was cleared
                    // and never rewritten or no ini file exists, means failure, with returnmsg as
                    // the message.
                    if (sraits.Length < 2)
                    {
                        bankResult.MessageText = stratrand1;
                        return bankResult;
                    }

                    if (sraits.Substring(0, 2) == "00")
                    {
                        if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                        {
                            bankResult.Response = 1;
                            // Scan results have no card number, so a placeholder of twenty 9s is
                            // reported. The Memo is type/orderno/payType, which a later void or
                            // return splits again and WritePrintFiles uses for the receipt.
                            bankResult.CardNo = "99999999999999999999";
                            bankResult.Amount = input.Amount;
                            bankResult.ReferenceNo = strdate;
                            bankResult.PrintFile = transLogName;
                            bankResult.OperID = input.OperID;
                            bankResult.OperName = input.OperName;
                            bankResult.Memo = strType + "/" + strdate + "/" + payType;
                            bankResult.MessageText = "";

                            if (WritePrintFiles(input, bankResult.Memo))
                            {
                                bankResult.PrintFile = "D:\\BankPrint.txt";
                            }
                        }
                        else
                        {
                            bankResult.Response = 1;
                            bankResult.CardNo = "";
                            bankResult.Amount = 0M;
                            bankResult.ReferenceNo = "";
                            bankResult.PrintFile = transLogName;
                            bankResult.OperID = input.OperID;
                            bankResult.OperName = input.OperName;
                            bankResult.Memo = "";
                            bankResult.MessageText = "";
                        }
                    }
                    else
                    {
                        bankResult.MessageText = "交易失败，响应码：" + stratrand1;
                    }
                   
                    return bankResult;
                }
              
                // On the card path, receipt.txt in the current directory is deleted before the DLL
                // runs.
                if (File.Exists(transLogName))
                {
                    File.Delete(transLogName);
                }

                GLog.WriteLog("请求信息"+s);
                StringBuilder a = new StringBuilder(s);
                // bankall reads the request and writes its reply into ls_str_out1; both the
                // request and the reply are logged.
                bankall(a, ls_str_out1);
                ls_str_out = ls_str_out1.ToString();
                GLog.WriteLog("返回信息" + ls_str_out.ToString());


                //将返回信息转换为字符型数据
                Encoding ascii = Encoding.GetEncoding("GB2312");
                // Fields are sliced by byte offset in GB2312, so a multi-byte character earlier in
                // the reply moves every later field. A reply shorter than an offset makes
                // GetString throw, and the catch below rethrows that exception.
                byte[] posresult = ascii.GetBytes(ls_str_out);
                sraits = ascii.GetString(posresult, 0, 2);
                if (sraits == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Reply layout read here: result code at bytes 0–1, card number at 6–25
                        // (blank becomes twenty 9s), trace number at 26–31 and reference at
                        // 123–137. The Memo is trace/reference/payType, so a later void or return
                        // can split it.
                        string traceCode1 = ascii.GetString(posresult, 6, 20).Trim();
                        if (traceCode1.Length == 0)
                        {
                            traceCode1 = "99999999999999999999";
                        }
                        string traceCode = ascii.GetString(posresult, 26, 6);//商户流水号
                        string refNo = ascii.GetString(posresult, 123, 15);//检索参考号
                        string bankType = traceCode+"/"+refNo+"/"+payType;
                        bankResult.Response = 1;
                        bankResult.CardNo = traceCode1;
                        bankResult.Amount = input.Amount;
                        // ReferenceNo carries the 6-character trace number, not the 15-character
                        // reference.
                        bankResult.ReferenceNo = traceCode;
                        bankResult.PrintFile = transLogName;
                        bankResult.OperID = input.OperID;
                        bankResult.OperName = input.OperName;
                        bankResult.Memo = bankType;
                        bankResult.MessageText = "";
                    }
                    else
                    {
                        bankResult.Response = 1;
                        bankResult.CardNo = "";
                        bankResult.Amount = 0M;
                        bankResult.ReferenceNo = "";
                        bankResult.PrintFile = transLogName;
                        bankResult.OperID = input.OperID;
                        bankResult.OperName = input.OperName;
                        bankResult.Memo = "";
                        bankResult.MessageText = "";
                    }
                   
                }
                else
                {
                    // On failure, the whole raw reply is appended to the message.
                    bankResult.MessageText = "交易失败，响应信息：" + ls_str_out;
                }
                return bankResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns count spaces. A negative count makes PadLeft throw ArgumentOutOfRangeException.
        /// </summary>
        protected string Space(int count)
        {
            string result = string.Empty.PadLeft(count, ' ');
            return result;
        }
        /// <summary>
        /// Returns the last num characters, or the whole string when it is not longer than num; for
        /// example ("abc/01", 2) gives "01".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int start = 0;
            if (str.Length > num)
            {
                start = str.Length - num;
                str = str.Substring(start, num);
            }
            return str;
        }

        /// <summary>
        /// Builds a receipt from the input and a slash-separated Memo (wallet type first, order
        /// number second). It writes the receipt to D:\BankPrint.txt in GB2312 and returns false if
        /// the write throws.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            //预留联
            string content = "\r\n\r\n";
            string payName = "";
            string[] splits = strPrint.Split('/');
            // Known wallet codes map to display names for the remark line; an unknown code leaves
            // that line empty.
            if (splits[0] == "mcpay")
                payName = "微信";
            else if (splits[0] == "alipay")
                payName = "支付宝";
            else if (splits[0] == "qqpay")
                payName = "qq钱包";
            else if (splits[0] == "bestpay")
                payName = "翼支付";
            else if (splits[0] == "ylpay")
                payName = "银联钱包";
            else if (splits[0] == "jdpay")
                payName = "京东钱包";
            content += "          银联签购单           \r\n";
            content += "------------------------------\r\n";
            content += "商户编号(TERMINAL NAME)：\r\n";
            // The merchant code comes from the merchantCode key in bankinfos.ini and is empty if
            // the key is absent.
            content += "　　" + IniReadValue("info", "merchantCode", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            content += "操作员号(OPERATOR NO)：\r\n";
            content += "　　" + input.OperID + "\r\n";
            content += "交易类型(TRANS TYPE)：\r\n";
            // Pay prints as a payment, Cancel and Return share the cancellation label, and any
            // other kind prints a generic label.
            if (input.TransType == TransType.Pay)
                content += "　　消费付款\r\n";
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
                content += "　　取消付款\r\n";
            else
                content += "　　其它交易\r\n";
            content += "交易流水号(VOUCHER NO)：\r\n";
            content += "　　" + splits[1] + "\r\n";
            content += "日期时间(DATE/TIME)：\r\n";
            content = content + "　　" + input.OperDate + "\r\n";
            content += "金额(AMOUNT)：\r\n";
            // The amount prints with two decimals; for example 5 prints as 5.00.
            content = content + "　　" + input.Amount.ToString("0.00") + "\r\n";
            content += "备注(REFERENCE)：\r\n";
            content = content + "　　" + payName + "\r\n";
            content += "------------------------------\r\n";
            content += "\r\n";

            try
            {
                // FileMode.Create replaces any existing file, and the using block disposes the
                // stream even if Write throws.
                using (FileStream fs = File.Open("D:\\BankPrint.txt", System.IO.FileMode.Create))
                {
                byte[] data = Encoding.GetEncoding("GB2312").GetBytes(content);
                fs.Write(data, 0, data.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        #endregion
    }

}
