/*
 * Drives a bank-card and QR-code payment terminal through a native library. Request maps each
 * TransType to a one-letter code, and CallMeth turns that code into one native call that fills a
 * shared reply buffer. For payments a dialog chooses bank card or QR scan. For cancels and
 * returns, the method and original numbers are read back from the slash-separated Memo that a
 * successful payment stored. The reply's two characters at index 4 are the result code and the
 * rest is a tagged list read by GetValueByTag; successful payments, cancels and returns are then
 * written to BankPrint.txt by WritePrintFiles.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace EVMETOR.UnionPay
{
    public class Bank174 : BankBase
    {
        public Bank174()
        {
            BankCode = "174";
            BankName = "华势科技MisPos";
            NeedRefNo = false;
        }

        /// <summary>
        /// 通讯设备类型      1:com1  2：com2  3：com3  4：com 4
        /// </summary>
        /// <param name="comtype"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "com_typeset")]
        private static extern uint com_typeset(Int32 comtype);

        /// <summary>
        /// 通讯设备类型     1~255
        /// </summary>
        /// <param name="iCom"></param>
        /// <param name="iBaud"></param>
        /// <returns></returns>        
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "com_setup")]
        private static extern uint com_setup(Int32 iCom, Int32 iBaud);

        /// <summary>
        /// 串口 网口设置
        /// </summary>
        /// <param name="iPort">3-- 串口；其他-- 网口</param>
        /// <param name="iIpaddr"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "com_IPset")]
        private static extern uint com_typeset(Int32 iPort, string iIpaddr);

        /// <summary>
        /// 消费交易
        /// </summary>
        /// <param name="app_name">刷卡程序名</param>
        /// <param name="amount">交易金额</param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>   
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "sale_trans")]
        private static extern uint sale_trans(string app_name, string amount, StringBuilder rsp_data);

        /// <summary>
        /// 撤消交易
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="org_traceno"></param>
        /// <param name="amount"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "void_trans")]
        private static extern uint void_trans(string app_name, string org_traceno, string amount, StringBuilder rsp_data);

        /// <summary>
        /// 退货交易
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="amount"></param>
        /// <param name="sys_eqno"></param>
        /// <param name="sdate"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "refund_trans")]
        private static extern uint refund_trans(string app_name, string amount, string sys_eqno, string sdate, StringBuilder rsp_data);

        /// <summary>
        /// 结算交易
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="settle_flag"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "settle_trans")]
        private static extern uint settle_trans(string app_name, string settle_flag, StringBuilder rsp_data);

        /// <summary>
        /// 重打印交易信息
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="org_traceno"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "print_reply_trans")]
        private static extern uint print_reply_trans(string app_name, string org_traceno, StringBuilder rsp_data);

        /// <summary>
        /// 重打印结算信息
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>  
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "print_reply_settle")]
        private static extern uint print_reply_settle(string app_name, StringBuilder rsp_data);

        /// <summary>
        /// 签到交易
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "checkin_trans")]
        private static extern uint checkin_trans(string app_name, StringBuilder rsp_data);

        /// <summary>
        /// 获取终端操作员余额信息 (信用卡积分交易)
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "balance_trans")]
        private static extern uint balance_trans(string app_name, StringBuilder rsp_data);

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="org_traceno"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "qry_trans")]
        private static extern uint qry_trans(string app_name, string org_traceno, StringBuilder rsp_data);

        /// <summary>
        /// 扫码消费
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="amount"></param>
        /// <param name="zwno"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "zw_trans")]
        private static extern uint zw_trans(string app_name, string amount, string zwno, StringBuilder rsp_data);

        /// <summary>
        /// 扫码查询
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="zwno"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "zw_balance_trans")]
        private static extern uint zw_balance_trans(string app_name, string zwno, StringBuilder rsp_data);

        /// <summary>
        /// 青海扫码退货
        /// </summary>
        /// <param name="app_name"></param>
        /// <param name="amount"></param>
        /// <param name="zwno"></param>
        /// <param name="rsp_data"></param>
        /// <returns></returns>
        [DllImport("C:\\WorthTech\\mispos_hs.dll", EntryPoint = "zw_refund_trans")]
        private static extern uint zw_refund_trans(string app_name, string amount, string zwno, StringBuilder rsp_data);

        /// <summary>
        /// Maps the caller's TransType to the single-letter code CallMeth switches on. PrintLast
        /// and PrintTheTrans share "P", and CallMeth tells them apart by ReferenceNo. Query goes to
        /// the balance call ("I") and lookup to the result query ("L"). Any other type gets a new
        /// BankParm carrying only the "没有此接口" message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://消费
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印上笔
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                case TransType.SettlePrint://结算打印
                    return CallMeth(input, "S");
                case TransType.PrintTheTrans://打印指定交易
                    return CallMeth(input, "P");
                case TransType.QueryLast://扫码交易查询
                    return CallMeth(input, "Q");
                case TransType.lookup://交易结果查询
                    return CallMeth(input, "L");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Runs one terminal operation and converts its reply into a BankParm. Response starts at 0
        /// and becomes 1 only when the reply code is "00". Every early return, empty reply,
        /// non-"00" code or caught exception leaves it at 0, with MessageText saying why.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm result = new BankParm();
            result.Response = 0;
            // Only the non-payment success branch uses this name. Payments, cancels and returns
            // get BankPrint.txt only if WritePrintFiles succeeds.
            string tmpFileName = "BankPrint.txt";//打印文件名
            try
            {
                // Output buffer that every native call below writes its reply into; its capacity
                // comes from the string Util.Space(512) returns.
                StringBuilder rsp_data = new StringBuilder(Util.Space(512));//输出体
                string appkey = "MISAPP1";            //app_key，由厂家提供
                // Amount is turned into whole cents before Util.fun is applied with width 12 and
                // fill '0': 12.34 becomes "1234" first. Convert.ToInt32 on a decimal rounds any
                // fraction of a cent to the nearest integer, with ties going to the even value.
                string amount = Util.fun((Convert.ToInt32(input.Amount * 100)).ToString(), 12, '0', true);//传入金额
                // Payment method name. For payments it comes from the dialog, for cancels and
                // returns from the first Memo field, and on success it is stored again as the
                // first Memo field.
                string ce_transType = string.Empty;
                #region 交易
                switch (ls_transType)
                {
                    case "C"://消费做扫码
                        result.TransType = TransType.Pay;
                        // The dialog returns the chosen method in bankNo and any scanned code in
                        // QrCode; both are read before Dispose. An empty bankNo is taken as the
                        // cashier cancelling.
                        FrmBankchoose146 frmBank = new FrmBankchoose146(true);
                        frmBank.ShowDialog();
                        ce_transType = frmBank.bankNo;
                        string qrCode = frmBank.QrCode;
                        frmBank.Dispose();
                        if (string.IsNullOrEmpty(ce_transType))
                        {
                            result.MessageText = "收银员取消交易!";
                            return result;
                        }

                        // Only these two exact method strings reach the terminal; any other text
                        // ends the call without a native call.
                        if (ce_transType == "扫码支付")
                        {
                            GLog.WriteLog("扫码支付：" + amount + "，二维码：" + qrCode.Trim());
                            zw_trans(appkey, amount, qrCode.Trim(), rsp_data);
                        }
                        else if (ce_transType == "银行卡")
                        {
                            GLog.WriteLog("银行卡：" + amount);
                            sale_trans(appkey, amount, rsp_data);
                        }
                        else
                        {
                            result.MessageText = "未知支付方式";
                            return result;
                        }
                        break;
                    case "D"://撤销
                    case "R"://退单
                        // Memo must be the string a successful payment stored at the end of this
                        // method: method/#3 value/#5 value. Four characters or fewer is rejected
                        // before splitting.
                        if (input.Memo.Length > 4)
                        {
                            GLog.WriteLog("退货：" + input.Memo.Trim());
                            string[] tt = input.Memo.Split('/');
                            ce_transType = tt[0];
                            if (ce_transType == "银行卡")
                            {
                                DateTime now = DateTime.Now.Date;//当前时间
                                DateTime xshdate = input.OperDate.Date;//小票上的时间
                                // Whole days from the receipt date to today, both truncated to
                                // midnight. 0 means the sale was made today, so it is voided by
                                // its trace number. 1 or more, or a negative value from a future
                                // OperDate, sends it to refund_trans instead.
                                int sub = (now - xshdate).Days;
                                if (sub >= 0 && sub < 1)  //同一天的为撤销
                                {
                                    result.TransType = TransType.Cancel;
                                    // The second Memo field, the #3 value saved at payment time,
                                    // is passed as the original trace number with width 6,
                                    // together with the amount.
                                    void_trans(appkey, Util.fun(tt[1].Trim(), 6, '0', true), amount, rsp_data);//原流水号，交易金额
                                }
                                else//时间不一致为退货
                                {
                                    result.TransType = TransType.Return;
                                    // The third Memo field, the #5 value saved at payment time,
                                    // goes in as the original reference with width 12. The
                                    // receipt's month and day go in as four digits in MMdd form.
                                    refund_trans(appkey, amount, Util.fun(tt[2].Trim(), 12, '0', true), input.OperDate.ToString("MMdd"), rsp_data);//金额,原参考照，交易日期
                                }
                            }
                            else if (ce_transType == "扫码支付")
                            {
                                result.TransType = TransType.Return;
                                // QR-code returns send only the amount and the fixed "00" as zwno;
                                // the saved Memo numbers are not passed.
                                zw_refund_trans(appkey, amount, "00", rsp_data);
                            }
                            else
                            {
                                result.MessageText = String.Format("[{0}]不支持退货！", ce_transType);
                                return result;
                            }
                        }
                        else
                        {
                            result.MessageText = "退货信息异常";
                            return result;
                        }
                        break;
                    case "I"://查询
                        result.TransType = TransType.Query;
                        balance_trans(appkey, rsp_data);
                        break;
                    case "0"://结算
                        result.TransType = TransType.Settle;
                        settle_trans(appkey, "1", rsp_data);
                        break;
                    case "S"://结算打印
                        result.TransType = TransType.SettlePrint;
                        print_reply_settle(appkey, rsp_data);
                        break;
                    case "P"://打印指定交易
                        // A non-empty ReferenceNo reprints that transaction and reports
                        // PrintTheTrans. An empty one sends "000000" and reports PrintLast, so the
                        // result's TransType can differ from the one requested.
                        string ls_TheNo = "000000";
                        if (input.ReferenceNo.Trim().Length > 0)//有消费笔，打印消费笔
                        {
                            result.TransType = TransType.PrintTheTrans;
                            ls_TheNo = Util.fun(input.ReferenceNo.Trim(), 6, '0', true);
                        }
                        else
                        {
                            result.TransType = TransType.PrintLast;
                            ls_TheNo = "000000";
                        }
                        GLog.WriteLog("重打票据：" + ls_TheNo);
                        print_reply_trans(appkey, ls_TheNo, rsp_data);
                        break;
                    case "A"://签到
                        result.TransType = TransType.SignIn;
                        checkin_trans(appkey, rsp_data);
                        break;
                    case "Q"://扫码支付交易结果查询
                        result.TransType = TransType.QueryLast;
                        GLog.WriteLog("微信支付宝交易查询：" + input.ReferenceNo.Trim());
                        zw_balance_trans(appkey, input.ReferenceNo.Trim(), rsp_data);
                        break;
                    case "L"://交易结果查询
                        result.TransType = TransType.lookup;
                        GLog.WriteLog("交易结果查询：" + input.ReferenceNo.Trim());
                        string a1 = appkey;
                        // Same rule as reprint: a given ReferenceNo is sent with width 6,
                        // otherwise "000000".
                        string a2 = input.ReferenceNo.Trim().Length > 0 ? Util.fun(input.ReferenceNo.Trim(), 6, '0', true) : "000000";
                        qry_trans(a1, a2, rsp_data);
                        break;
                    default:
                        result.MessageText = "没有此交易类型";
                        return result;
                }
                #endregion

                #region 解析返回数据
                GLog.WriteLog("返回数据：" + rsp_data.ToString().Trim());
                string responseParm = rsp_data.ToString();//返回结果字符

                // Checked on the trimmed text, so a reply made only of whitespace counts as no
                // reply.
                if (responseParm.Trim().Length < 1)
                {
                    result.MessageText = "银行返回的长度为0";
                    return result;
                }

                // Fixed layout: characters at index 4 and 5 hold the result code, and everything
                // from index 6 is the tagged data. A non-empty reply shorter than 6 characters
                // makes Substring throw, which the outer catch reports as an interface exception.
                string responseCode = responseParm.Substring(4, 2);//应答码
                string returnData = responseParm.Substring(6, responseParm.Length - 6);//返回参数

                if (responseCode == "00")
                {
                    // Only payment, cancel and return replies carry card details and produce a
                    // receipt. Other operations get fixed placeholder values in the else branch.
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        string cardNo = GetValueByTag(returnData, "#1");
                        if (cardNo.Length <= 0)
                        {
                            // Nineteen nines stand in for the card number when the #1 tag is
                            // missing or empty.
                            cardNo = "9999999999999999999";
                        }
                        string amountReceived = GetValueByTag(returnData, "#2");
                        string approvalNo = GetValueByTag(returnData, "#3");
                        string voucherNo = GetValueByTag(returnData, "#5");
                        string date = GetValueByTag(returnData, "#D");
                        string bankName = GetValueByTag(returnData, "#N");

                        result.Response = 1;//成功返回1
                        result.OperDate = input.OperDate;
                        result.CardNo = cardNo;
                        // The #2 tag holds the amount in cents, so "1234" gives 12.34. An empty or
                        // non-numeric value makes Convert.ToDecimal throw, and the catch then
                        // resets Response to 0 even though it was already set to 1.
                        result.Amount = Math.Round(Convert.ToDecimal(amountReceived) / 100, 2, MidpointRounding.AwayFromZero);
                        result.ReferenceNo = voucherNo;
                        result.TerminalNo = GetValueByTag(returnData, "#8");//十个字节的pos机号
                        result.MerchantNo = GetValueByTag(returnData, "#M");//商户编码(预留)
                        result.PrintFile = "";//打印文件名
                        result.OperID = input.OperID;//操作员（收银员）工号                 
                        result.OperName = input.OperName;//操作员姓名
                        // This slash-joined Memo is what the cancel/return branch splits on a
                        // later call: [0] method, [1] the #3 value, [2] the #5 value.
                        // WritePrintFiles also reads it by these positions.
                        result.Memo = ce_transType + "/" + approvalNo + "/" + voucherNo;//支付方式/交易参考号
                        result.MessageText = "";
                        // The receipt is built from result, so all fields it prints must be set
                        // before this call. The #N value fills the merchant name and the #D value
                        // the order-number line. PrintFile stays empty if writing fails.
                        if (WritePrintFiles(result, bankName, date))//打印小票
                        {
                            result.PrintFile = "BankPrint.txt";
                        }
                    }

                    else
                    {
                        // Sign-in, settlement, reprint and query successes carry no transaction
                        // data: placeholder card number, zero amount and empty Memo.
                        result.Response = 1;
                        result.CardNo = "9999999999999999999";
                        result.Amount = 0;
                        result.ReferenceNo = "";
                        result.PrintFile = tmpFileName;
                        result.OperID = input.OperID;
                        result.OperName = input.OperName;
                        result.Memo = "";
                        result.MessageText = "";
                    }
                }
                else
                {
                    // Any code other than "00" is reported with the code itself; the tagged data
                    // is not read.
                    result.Response = 0;
                    result.MessageText = "交易失败，返回码:" + responseCode;
                }

                #endregion
            }

            catch (Exception excp)
            {
                // Any exception thrown above ends here with Response 0. This covers the dialog,
                // string slicing, number conversion, the receipt file, or failure to load the
                // native library.
                result.Response = 0;
                result.MessageText = "银联接口异常" + excp.Message;
                GLog.WriteLog("银联接口异常:" + excp.Message);
            }

            return result;
        }

        /// <summary>
        /// Reads one value from the tagged reply. Each entry is a two-character tag, a two-digit
        /// decimal length, then that many characters. For "#105ABCDE" and tag "#1" it finds n = 0,
        /// reads length 5 and returns "ABCDE". Only the first match counts. A bad length or
        /// too-short data throws inside the try and also yields "", because ret is assigned only
        /// after Substring succeeds.
        /// </summary>
        private string GetValueByTag(string data, string tag)
        {
            string ret = "";
            try
            {
                // When the tag is absent, n is -1 and an empty string is returned.
                int n = data.IndexOf(tag, 0);
                if (n < 0) return ret;
                int m = Convert.ToInt32(data.Substring(n + 2, 2));
                ret = data.Substring(n + 4, m).Trim();
            }
            catch (Exception)
            { }

            return ret;
        }

        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="input"></param>
        /// <param name="MerchantName">商户名称</param>
        /// <param name="orderid">交易单号</param>
        /// <returns></returns>

        private bool WritePrintFiles(BankParm input, string MerchantName, string orderid)
        {
            // Deletes any earlier receipt, builds the whole text in memory, then writes it as
            // GB2312 bytes. The delete runs outside the try, so a failure there goes to CallMeth's
            // catch instead of returning false.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            string ls_str = "\r\n\r\n";
            // Relies on the method/#3/#5 Memo layout set in CallMeth. Index 0 picks the card or
            // order line, and indexes 1 and 2 are printed as voucher and reference numbers.
            string[] memoStrs = input.Memo.Split('/');
            ls_str = ls_str + "          示例银联签购单           \r\n";
            ls_str = ls_str + "------------------------------\r\n";
            ls_str = ls_str + "商户编号(MERCHANT NO)：\r\n";
            ls_str = ls_str + "　　" + input.MerchantNo + "\r\n";
            ls_str = ls_str + "商户名称(MERCHANT NAME)：\r\n";
            ls_str = ls_str + "　　" + MerchantName + "\r\n";
            ls_str = ls_str + "终端编号(TERMINAL NO)：\r\n";
            ls_str = ls_str + "　　" + input.TerminalNo + "\r\n";
            ls_str = ls_str + "操作员号(OPERATOR NO)：\r\n";
            ls_str = ls_str + "　　" + input.OperID + "\r\n";
            string s_ce_transType = memoStrs[0];
            // Bank-card receipts show the card number; every other method shows the orderid
            // argument instead.
            if (s_ce_transType == "银行卡")
            {
                ls_str = ls_str + "银行卡号(CARD NO)：\r\n";
                ls_str = ls_str + "　　" + input.CardNo + "\r\n";
            }
            else
            {
                ls_str = ls_str + "交易单号(ORDER NO)：\r\n";
                ls_str = ls_str + "　　" + orderid + "\r\n";
            }
            ls_str = ls_str + "交易类型(TRANS TYPE)：\r\n";
            // Cancel and Return print the same label, and any other TransType prints "其它交易".
            if (input.TransType == TransType.Pay)
            {
                ls_str = ls_str + "　　" + "消费付款" + "\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                ls_str = ls_str + "　　" + "取消付款" + "\r\n";
            }
            else
            {
                ls_str = ls_str + "　　" + "其它交易" + "\r\n";
            }
            ls_str = ls_str + "交易流水号(VOUCHER NO)：\r\n";
            ls_str = ls_str + "　　" + memoStrs[1] + "\r\n";
            ls_str = ls_str + "交易参考号(REF NO)：\r\n";
            ls_str = ls_str + "　　" + memoStrs[2] + "\r\n";
            ls_str = ls_str + "日期时间(DATE/TIME)：\r\n";
            // OperDate is printed with the current culture's default DateTime format, so its
            // layout depends on the machine's settings.
            ls_str = ls_str + "　　" + input.OperDate + "\r\n";
            ls_str = ls_str + "金额(AMOUNT)：\r\n";

            ls_str = ls_str + "　　" + input.Amount.ToString("0.00") + "\r\n";
            ls_str = ls_str + "备注(REFERENCE)：\r\n";
            ls_str = ls_str + "　　" + s_ce_transType + "\r\n";
            ls_str = ls_str + "------------------------------\r\n";
            ls_str = ls_str + "\r\n";
            try
            {
                FileStream objFileStream;
                // FileMode.Create truncates any existing file. The stream is closed before
                // returning true, so the file is complete when CallMeth sets PrintFile.
                objFileStream = File.Open("BankPrint.txt", FileMode.Create);
                Byte[] Bts = Encoding.GetEncoding("GB2312").GetBytes(ls_str);
                objFileStream.Write(Bts, 0, Bts.Length);
                objFileStream.Flush();
                objFileStream.Close();
                objFileStream.Dispose();
            }
            catch (Exception ex)
            {
                GLog.WriteLog("生成打印文件失败：" + ex.Message);
                // Only a failure while opening or writing the file returns false. CallMeth then
                // leaves PrintFile empty but still reports the transaction as successful.
                return false;
            }

            return true;
        }
    }
}
