/*
 * Bank304 turns a point-of-sale request into either a card-terminal call or a wallet scan-payment
 * flow, and returns a filled BankParm. Request maps each TransType to a one-letter code. CallMeth
 * then either builds a fixed-layout request in a 2048-byte buffer, with byte 28 (the ASCII file
 * separator) between fields, and passes it to ccbDoTradeSingle, or handles wallet payments through
 * the sissylpay.exe helper and wallet refunds through an XML exchange over TCP. The Memo a payment
 * returns must be passed back on a later refund, because CallMeth splits it on '/' to pick the
 * channel and to rebuild the reference fields. The INI wrappers exchange results with the helper
 * through bankinfos.ini, and WritePrintFiles writes a receipt for wallet trades.
 */
using System;
using System.Data;
using System.Web;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Xml;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;


namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Card trades go through one native call with a request buffer and a reply buffer of the same
    /// size. Wallet trades bypass that call and return early from inside CallMeth.
    /// </summary>
    public class Bank304 : BankBase
    {
        /// <summary>
        /// Native entry point loaded from a fixed path. It receives a zero-terminated config file
        /// path, the request buffer and a reply buffer that it fills; CallMeth treats a return of 0
        /// as success and maps other values to messages. If the DLL or entry point cannot be
        /// loaded, the call throws, and CallMeth's try block catches that.
        /// </summary>
        [DllImport(@"c:\gmc\Proxydll.DLL", CharSet = CharSet.Ansi, ExactSpelling = false, CallingConvention = CallingConvention.StdCall)]
        public static extern int ccbDoTradeSingle(byte[] configfile, byte[] str_input, byte[] str_output);
        /// <summary>
        /// 写入INI文件的方法
        /// </summary>
        /// <param name="strSection">INI文件节名</param>
        /// <param name="strKey">INI文件节下面的关键字</param>
        /// <param name="strVal">INI文件节下面的关键字对应的值</param>
        /// <param name="strFilePath">INI文件完整路径</param>
        /// <returns>如果修改成功则返回大于1的长整形数</returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        /// <summary>
        /// 获取INI文件中指定内容的方法
        /// </summary>
        /// <param name="strSection">INI文件节名</param>
        /// <param name="strKey">INI文件节下面的关键字</param>
        /// <param name="strDef">如果没有找到相应的值则返回的值</param>
        /// <param name="strRetVal">获取到的值内容</param>
        /// <param name="iSize">获取到的值内容的最大长度</param>
        /// <param name="strfilePath">INI文件完整路径</param>
        /// <returns>获取到的值的长度</returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int iSize, string strfilePath);


        /// <summary>
        /// Sets the bank identity through the base class. NeedRefNo is false, so callers are not
        /// asked for a reference number up front; refunds rely on the Memo instead.
        /// </summary>
        public Bank304()
        {
            base.BankCode = "304";
            base.BankName = "互联网被扫支付(V1.8)+外联平台(V5.6)";
            base.NeedRefNo = false;
        }
        /// <summary>
        /// Both print kinds share the code "P", so CallMeth always reports them as PrintLast. A
        /// TransType without a case gets a BankParm whose only set field is MessageText. Response
        /// is then whatever BankParm defaults to, not the explicit 0 that CallMeth sets.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: return this.CallMeth(input,"C");
                case TransType.Cancel: return this.CallMeth(input,"D");
                case TransType.Return: return this.CallMeth(input,"R");
                case TransType.Query: return this.CallMeth(input,"I");
                case TransType.SignIn: return this.CallMeth(input,"A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans: return this.CallMeth(input,"P");
                case TransType.Settle: return this.CallMeth(input,"0");
                default: return new BankParm { MessageText = "没有此接口" };

            }           
        }

        /// <summary>
        /// Runs one trade for the given one-letter code. Each case either returns its own result
        /// directly (wallet paths, user cancel, parse errors) or only fills buffer and breaks.
        /// Breaking falls through to the shared native call and reply parsing at the end. Response
        /// stays 0 unless a success path sets it to 1, so callers must check Response rather than
        /// MessageText; a few failure exits leave MessageText empty.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            GLog.WriteLog("USE DLL");

            // Response starts at 0 so every early return that does not set it reports failure.
            BankParm result = new BankParm();
            result.Response = 0;

            // Worth knowing before reusing this variable: each assignment replaces the previous
            // value, so it ends up holding the padded OperID until a money case overwrites it with
            // the 12-digit amount. Space throws ArgumentOutOfRangeException when the trimmed PosID
            // is longer than 4 or the OperID longer than 20 characters, because PadLeft rejects a
            // negative count.
            string ls_Amount = string.Empty;

            //商户号4
            ls_Amount = input.PosID.Trim() + Space(4 - input.PosID.Trim().Length);
            //操作员号20
            ls_Amount = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);


            // Fixed paths: the config file whose path is handed to the native call, and the print
            // file whose path is returned as PrintFile after a successful card trade.
            string configletpath = "c:\\gmc\\config.ini";//主目录

            string brushpath = "c:\\gmc\\toprint.txt";

            //流水号20
            string ls_FlowNo = input.FlowNo.Trim().PadLeft(20, '0');

            // Builds yyyyMMdd from the current clock, for example 2024, 3 and 7 become "20240307".
            // Each DateTime.Now read is separate, so a call made exactly at midnight could mix two
            // days.
            string ls_date = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
            // Builds HHmmss the same way, for example 9:05:03 becomes "090503".
            string ls_time = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');


            // Twelve '0' characters.
            string ls_vounumpos = "".PadRight(12, '0');//传票号
            string ls_security = string.Empty;//安全码
            // Both buffers start zero-filled. The request therefore ends at the first unwritten
            // byte after the last field, and unused reply bytes stay 0.
            byte[] buffer = new byte[2048];//请求报文
            byte[] bufferreturn = new byte[2048];//返回报文
            // The single separator byte copied between request fields. In the reply the same value
            // marks the field boundaries.
            byte[] buffss = new byte[] { 28 };


            // These three fill the first three request fields. Every case writes a 2-character
            // bus_type at offsets 0-1 and single characters at offsets 3 and 5, with separators at
            // 2, 4 and 6.
            string bus_type = string.Empty;
            string trans_func = string.Empty;
            string pay_type = string.Empty;


            string ecr_dealno = string.Empty;
            string ecr_refno = string.Empty;
            string expdate = string.Empty;



            // Blank defaults whose widths (6, 12 and 8) match the slots they are copied into. The
            // refund and print paths replace them before copying.
            string trans_id = Space(6);
            string order_at = Space(12);
            string terminalno = Space(8);
            // Starts as the card label but is replaced by the dialog choice on payment, or by the
            // Memo's first part on refund.
            string payType = "银联卡";

            switch (ls_transType)
            {
                #region 付款
                // Payment. The cashier's choice in the dialog decides between the native card call
                // and the external helper.
                case "C":
                    #region 付款
                    // Amount in cents as 12 zero-padded digits. For example 12.34 becomes 1234,
                    // then "000000001234". Convert.ToInt32 rounds fractional cents, and an amount
                    // above about 21.47 million overflows and throws. That exception is not caught
                    // here, because the try block only starts at the native call.
                    string ls_Amountnewpos1 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                    ls_Amount = ls_Amountnewpos1;

                    result.TransType = TransType.Pay;

                    // Modal dialog that blocks until the cashier picks a payment kind, exposed
                    // afterwards through bankNo.
                    FrmBankchoose224 fok = new FrmBankchoose224();

                    fok.ShowDialog();

                    payType = fok.bankNo;

                    // An empty choice means the dialog was closed without picking. The method
                    // returns a failed result without touching the terminal.
                    if (string.IsNullOrEmpty(payType))
                    {

                        result.MessageText = "收银员取消交易";
                        return result;
                    }


                    // The four card-type labels share one request layout. Any label not listed
                    // here or in the wallet branch ends in the "unknown method" return below.
                    if (payType == "银联卡" || payType == "银联" || payType == "立减银行卡" || payType == "立减二维码")
                    {
                        // Request fields for a card payment: business code "01" with function and
                        // pay type "1".
                        bus_type = "01";
                        trans_func = "1";
                        pay_type = "1";
                        byte[] businessdbbuf = Encoding.ASCII.GetBytes(bus_type);
                        byte[] transfuncbuf = Encoding.ASCII.GetBytes(trans_func);
                        byte[] paytypebuf = Encoding.ASCII.GetBytes(pay_type);


                        // Several of the byte arrays built here are not copied into the request.
                        // Only the header fields and the amount reach the buffer.
                        byte[] ecrbuf = Encoding.ASCII.GetBytes(ecr_dealno);
                        byte[] ecrrefbuf = Encoding.ASCII.GetBytes(ecr_refno);
                        byte[] expbuf = Encoding.ASCII.GetBytes(expdate);


                        byte[] ls_Amountbuf = Encoding.ASCII.GetBytes(ls_Amount);
                        byte[] trans_idbuf = Encoding.ASCII.GetBytes(trans_id);
                        byte[] order_atbuf = Encoding.ASCII.GetBytes(order_at);
                        byte[] terbuf = Encoding.ASCII.GetBytes(terminalno);
                        byte[] vounumposbuf = Encoding.ASCII.GetBytes(ls_vounumpos);
                        byte[] tradedatebuf = Encoding.ASCII.GetBytes("");
                        byte[] tradetimebuf = Encoding.ASCII.GetBytes("");
                        byte[] authcodebuf = Encoding.ASCII.GetBytes("");
                        byte[] reftracenumbuf = Encoding.ASCII.GetBytes("");
                        byte[] localsndtbuf = Encoding.ASCII.GetBytes("");
                        byte[] tradeflagbuf = Encoding.ASCII.GetBytes("");
                        byte[] cardnosbuf = Encoding.ASCII.GetBytes("");
                        byte[] fromaccountbuf = Encoding.ASCII.GetBytes("");
                        byte[] cardvaliditybuf = Encoding.ASCII.GetBytes("");
                        byte[] cardtypenamebuf = Encoding.ASCII.GetBytes("");


                        // Payment layout, traced: offsets 0-1 "01", 2 separator, 3 "1", 4
                        // separator, 5 "1", 6-8 three separators, 9-20 the 12-digit amount, 21-29
                        // nine separators. Offset 30 onward stays zero. Moving any field means
                        // shifting every offset after it.
                        Array.Copy(businessdbbuf, 0, buffer, 0, 2);
                        Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                        Array.Copy(transfuncbuf, 0, buffer, 3, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                        Array.Copy(paytypebuf, 0, buffer, 5, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 6, 1);

                        Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 8, 1);

                        // Needs ls_Amount to be at least 12 ASCII characters. The PadLeft(12)
                        // above guarantees that, because an Int32 has at most 10 digits.
                        Array.Copy(ls_Amountbuf, 0, buffer, 0 + 9, 12);

                        Array.Copy(buffss, 0, buffer, 0 + 21, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 22, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 23, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 24, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 25, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 26, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 27, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 28, 1);
                        Array.Copy(buffss, 0, buffer, 0 + 29, 1);
                    }
                    else if (payType == "微信" || payType == "支付宝" || payType == "聚合支付")
                    {
                        //调用外联平台微信，支付宝扫码支付

                        if (!File.Exists(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"))
                        {
                            // Makes sure the INI file exists so the four keys below can be written
                            // and later read back. GetLocalSysParam returns the default when the
                            // file is missing.
                            File.Create(System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini").Close();
                        }
                        // Clears the four result keys before starting the helper. Values left from
                        // an earlier run therefore cannot be read back as this trade's result if
                        // the helper exits without writing them.
                        Bank304.SetLocalSysParam("info", "jg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini"); 
                        Bank304.SetLocalSysParam("info", "orderno", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        Bank304.SetLocalSysParam("info", "type", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        Bank304.SetLocalSysParam("info", "returnmsg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        // Turns off cross-thread control access checks for the whole process, not
                        // only this call, and the setting stays off afterwards.
                        Control.CheckForIllegalCrossThreadCalls = false;

                        // The helper must sit next to the application executable. Without it the
                        // method fails before anything is charged.
                        string pathloc = System.Windows.Forms.Application.StartupPath + "\\sissylpay.exe";

                        if (!File.Exists(pathloc))
                        {
                            result.MessageText = "缺少sissylpay.exe文件";
                            return result;
                        }

                        ProcessStartInfo pinfo = new ProcessStartInfo();
                        pinfo.FileName = pathloc;
                        // The helper's only input is the amount with two decimals, for example
                        // 12.5 becomes "12.50". Its results come back only through bankinfos.ini.
                        pinfo.Arguments = input.Amount.ToString("0.00");
                        Process p1 = new Process();
                        p1.StartInfo = pinfo;
                        p1.Start();
                        // Blocks the calling thread, usually the UI thread, until the helper
                        // exits, with no timeout.
                        p1.WaitForExit();



                        // Reads back the values the helper is expected to write. Each read returns
                        // "" when the key is absent, because that is the default passed in.
                        string jg = Bank304.GetLocalSysParam("info", "jg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        string orderno = Bank304.GetLocalSysParam("info", "orderno", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        string type = Bank304.GetLocalSysParam("info", "type", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");
                        string returnmsg = Bank304.GetLocalSysParam("info", "returnmsg", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini");

                        // Success requires jg to start with "00". A shorter or absent value counts
                        // as failure, and the helper's returnmsg becomes the message shown.
                        if (jg.Length <2 || jg.Substring(0,2)!="00")
                        {
                            result.MessageText = returnmsg;
                            return result;
                        }

                        // ls_transType is always "C" inside this case.
                        if (ls_transType == "C")
                        {
                            result.Response = 1;
                            // Wallet trades have no card, so a fixed placeholder card number is
                            // returned.
                            result.CardNo = "8888888888888888888";
                            result.Amount = input.Amount;
                            result.ReferenceNo = orderno;
                            result.PrintFile = "";
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;

                            // Two-part memo "label/orderno". A later refund splits it on '/',
                            // takes the label to choose the wallet refund path and the second part
                            // as the order number to refund.
                            result.Memo = payType + "/" + orderno;

                            result.MessageText = "";


                            GLog.WriteLog("记录付款方式:" + type);

                            // Maps the helper's type value to a payway: "1" to YL4, "2" to YL3,
                            // "3" to YL2, and anything else, including empty, to YL1.
                            if (type == "1")
                            {
                                result.payway = UnionPayType.YL4;
                            }
                            else if (type == "2")
                            {
                                result.payway = UnionPayType.YL3;
                            }
                            else if (type == "3")
                            {
                                result.payway = UnionPayType.YL2;
                            }
                            else
                            {
                                result.payway = UnionPayType.YL1;
                            }


                            // The receipt is only attached when writing it succeeded. Otherwise
                            // PrintFile stays empty and the trade still reports success.
                            if (WritePrintFiles(input, result.Memo))
                            {
                                result.PrintFile = "BankPrint.txt";
                            }
                        }
                        else
                        {
                            result.Response = 1;
                            result.CardNo = "8888888888888888888";
                            result.Amount = input.Amount;
                            result.ReferenceNo = "";
                            result.PrintFile = "";
                            result.OperID = input.OperID;
                            result.OperName = input.OperName;
                            result.Memo = "";
                            result.MessageText = "";
                        }

                        return result;
                    }
                    else
                    {
                        GLog.WriteLog("未知交易方式:" + payType);
                        result.MessageText = "交易方式解析有误";
                        return result;                       
                    }

                  

                    #endregion
                    break;
                #endregion
                #region 退货
                // Cancel and refund share this path. Which request is sent depends on the Memo and
                // on how many days have passed since the original trade.
                case "D":
                case "R"://撤销退货
                    #region 退货
                    // The memo written at payment time decides which channel handles the reversal.
                    // Its first '/' part is a wallet name for wallet trades, while card trades store
                    // three '/' parts (trace/order/terminal), and this picks the path below.
                    if (input.Memo.Length > 0)
                    {                        
                        // For a card memo "trans/order/terminal", cc has three parts and cc[0] is
                        // the trace value, not a label. The cc.Length > 2 test is what sends card
                        // memos into the card branch.
                        string[] cc = input.Memo.Split('/');
                        payType = cc[0].Trim();
                        if (payType == "银联卡" || payType == "银联" || payType == "立减银行卡" || payType == "立减二维码" || cc.Length > 2)
                        {

                            // Provisional value; the day check below sets the final TransType.
                            result.TransType = TransType.Cancel;

                            // Only ls_ts is used from these values. The two formatted strings come
                            // from Date, so the time string is always "000000".
                            DateTime ls_writdate = DateTime.Now.Date;
                            string ls_oldwritedate = input.OperDate.Date.Year.ToString() + input.OperDate.Date.Month.ToString().PadLeft(2, '0') + input.OperDate.Date.Day.ToString().PadLeft(2, '0');
                            string ls_oldwritetime = input.OperDate.Date.Hour.ToString().PadLeft(2, '0') + input.OperDate.Date.Minute.ToString().PadLeft(2, '0') + input.OperDate.Date.Second.ToString().PadLeft(2, '0');


                            // Whole days between today and the original trade's date. Example: a
                            // trade made yesterday gives 1 and takes the refund layout; a same-day
                            // trade gives 0 and takes the void layout; a future OperDate gives a
                            // negative number and also takes the refund layout.
                            int ls_ts = (ls_writdate - input.OperDate.Date).Days;

                            // Same cents conversion and overflow limit as in payment.
                            string ls_Amountnewpos2 = Convert.ToInt32(input.Amount * 100).ToString().PadLeft(12, '0');
                            ls_Amount = ls_Amountnewpos2;

                            // Rebuilds the three reference fields from the memo written after a
                            // successful card payment. Their lengths must be at least 6, 12 and 8
                            // ASCII characters, or the later Array.Copy calls throw outside any
                            // try block.
                            string[] vounumposs = input.Memo.Split('/');
                            if (vounumposs.Length > 2)
                            {
                                trans_id = vounumposs[0].ToString();
                                order_at = vounumposs[1].ToString();
                                terminalno = vounumposs[2].ToString();
                            }
                            else
                            {
                                // Reached when the memo's first part is a card label but it has
                                // fewer than three parts. A message box is shown and a failed
                                // result with an empty MessageText is returned.
                                MessageBox.Show("退货失败,请确认单号!");
                                return result;
                            }

                            // Same calendar day: business code "02", with the original trans_id as
                            // the reference.
                            if ((ls_ts >= 0) && (ls_ts < 1))
                            {
                                result.TransType = TransType.Cancel;
                                bus_type = "02";
                                trans_func = "1";
                                pay_type = "1";
                                byte[] bus_typebuf = Encoding.ASCII.GetBytes(bus_type);
                                byte[] trans_funcbuf = Encoding.ASCII.GetBytes(trans_func);
                                byte[] pay_typebuf = Encoding.ASCII.GetBytes(pay_type);

                                byte[] ecr_dealnobuf = Encoding.ASCII.GetBytes(ecr_dealno);
                                byte[] ecr_refnobuf = Encoding.ASCII.GetBytes(ecr_refno);
                                byte[] expbuf = Encoding.ASCII.GetBytes(expdate);

                                byte[] ls_Amountbuf = Encoding.ASCII.GetBytes(ls_Amount);
                                byte[] trans_idbuf = Encoding.ASCII.GetBytes(trans_id);
                                byte[] order_atbuf = Encoding.ASCII.GetBytes(order_at);
                                byte[] terbuf = Encoding.ASCII.GetBytes(terminalno);
                                byte[] cardnosbuf = Encoding.ASCII.GetBytes("");
                                byte[] fromaccountbuf = Encoding.ASCII.GetBytes("");
                                byte[] cardvaliditybuf = Encoding.ASCII.GetBytes("");
                                byte[] cardtypenamebuf = Encoding.ASCII.GetBytes("");

                                // Same-day void layout: header at 0-6, separators at 7-8, amount
                                // at 9-20, separator at 21, 6-character trans_id at 22-27,
                                // separators at 28-35.
                                Array.Copy(bus_typebuf, 0, buffer, 0, 2);
                                Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                                Array.Copy(trans_funcbuf, 0, buffer, 3, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                                Array.Copy(pay_typebuf, 0, buffer, 5, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 6, 1);


                                Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 8, 1);

                                Array.Copy(ls_Amountbuf, 0, buffer, 0 + 9, 12);

                                Array.Copy(buffss, 0, buffer, 0 + 21, 1);
                                Array.Copy(trans_idbuf, 0, buffer, 0 + 22, 6);
                                Array.Copy(buffss, 0, buffer, 0 + 28, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 29, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 30, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 31, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 32, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 33, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 34, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 35, 1);
                            }
                            else
                            {
                                // Earlier day: business code "03". Here the order and terminal
                                // values from the memo identify the original trade instead of
                                // trans_id.
                                result.TransType = TransType.Return;
                                bus_type = "03";
                                trans_func = "1";
                                pay_type = "1";
                                byte[] bus_typebuf = Encoding.ASCII.GetBytes(bus_type);
                                byte[] trans_funcbuf = Encoding.ASCII.GetBytes(trans_func);
                                byte[] pay_typebuf = Encoding.ASCII.GetBytes(pay_type);

                                byte[] ecr_dealnobuf = Encoding.ASCII.GetBytes(ecr_dealno);
                                byte[] ecr_refnobuf = Encoding.ASCII.GetBytes(ecr_refno);
                                byte[] expbuf = Encoding.ASCII.GetBytes(expdate);


                                byte[] ls_Amountbuf = Encoding.ASCII.GetBytes(ls_Amount);
                                byte[] trans_idbuf = Encoding.ASCII.GetBytes(trans_id);
                                byte[] order_atbuf = Encoding.ASCII.GetBytes(order_at);
                                byte[] terbuf = Encoding.ASCII.GetBytes(terminalno);

                                byte[] cardnosbuf = Encoding.ASCII.GetBytes("");
                                byte[] fromaccountbuf = Encoding.ASCII.GetBytes("");
                                byte[] cardvaliditybuf = Encoding.ASCII.GetBytes("");
                                byte[] cardtypenamebuf = Encoding.ASCII.GetBytes("");
                                // Refund layout: header at 0-6, separators at 7-8, amount at 9-20,
                                // separators at 21-23, 12-character order_at at 24-35, separators
                                // at 36-37, 8-character terminalno at 38-45, separators at 46-49.
                                Array.Copy(bus_typebuf, 0, buffer, 0, 2);
                                Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                                Array.Copy(trans_funcbuf, 0, buffer, 3, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                                Array.Copy(pay_typebuf, 0, buffer, 5, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 6, 1);

                                Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 8, 1);

                                Array.Copy(ls_Amountbuf, 0, buffer, 0 + 9, 12);

                                Array.Copy(buffss, 0, buffer, 0 + 21, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 22, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 23, 1);
                                Array.Copy(order_atbuf, 0, buffer, 0 + 24, 12);
                                Array.Copy(buffss, 0, buffer, 0 + 36, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 37, 1);
                                Array.Copy(terbuf, 0, buffer, 0 + 38, 8);
                                Array.Copy(buffss, 0, buffer, 0 + 46, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 47, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 48, 1);
                                Array.Copy(buffss, 0, buffer, 0 + 49, 1);
                            }
                            #endregion
                        }
                        else if (payType == "微信" || payType == "支付宝" || payType == "聚合支付")
                        {
                            // Wallet refund: it talks to the gateway directly over TCP and returns
                            // without reaching the native call.
                            result.TransType = TransType.Return;
                            // Created outside the try so the catch block can close it on any
                            // failure.
                            TcpClient client = new TcpClient();
                            try
                            {
                                GLog.WriteLog("----------外联平台扫码退款开始----------------");

                                Dictionary<string, string> maps = new Dictionary<string, string>();

                                // The order number is the second part of the two-part wallet memo.
                                // A memo with only a label makes this index throw, and the catch
                                // below turns that into a failure message.
                                string orderno = cc[1].ToString().Trim();

                                // Host, port and the credential values used below come from this
                                // properties file. A missing key throws KeyNotFoundException, and
                                // the catch handles it like any other failure.
                                maps = Util.loadCfg("Settings.properties");

                                // Connect throws when the connection cannot be made, so in
                                // practice failures reach the catch block rather than the
                                // Connected check.
                                client.Connect(maps["ip"].ToString().Trim(), Convert.ToInt32(maps["port"].ToString().Trim()));

                                if (!client.Connected)
                                {
                                    GLog.WriteLog("建立Socket通信失败！");

                                    result.MessageText = "建立Socket通信失败！";
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return result;
                                }

                                // Both streams come from the same connection: one is used for the
                                // request and the other for reading the reply.
                                NetworkStream ss = client.GetStream();
                                NetworkStream ss1 = client.GetStream();
                                StringBuilder xmldoc = new StringBuilder();
                                xmldoc.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                xmldoc.Append("<TX>");
                                // The request serial is the current time to the second, so two
                                // refunds started in the same second share it.
                                xmldoc.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                                xmldoc.Append("<CUST_ID>" + maps["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                xmldoc.Append("<USER_ID>" + maps["USER_ID"].ToString().Trim() + "</USER_ID>");
                                xmldoc.Append("<PASSWORD>" + maps["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                // Fixed transaction code for this refund request, sent as given.
                                xmldoc.Append("<TX_CODE>5W1004</TX_CODE>");
                                xmldoc.Append("<LANGUAGE>CN</LANGUAGE>");

                                xmldoc.Append("<TX_INFO>");
                                // Amount with two decimals, for example 12.5 becomes "12.50". It
                                // is refunded against the order number from the memo.
                                xmldoc.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                xmldoc.Append("<ORDER>" + orderno + "</ORDER>");
                                xmldoc.Append("</TX_INFO>");

                                xmldoc.Append("</TX>");


                                GLog.WriteLog("向服务发送消息：" + xmldoc.ToString());

                                // Encoded as GB2312 to match the encoding declared in the XML
                                // header.
                                byte[] tr = Encoding.GetEncoding("GB2312").GetBytes(xmldoc.ToString());//发送消息

                                // The send timeout in milliseconds, set just before the write.
                                client.SendTimeout = 1000;

                                ss.Write(tr, 0, tr.Length);
                                byte[] readBuffer = new byte[1024]; //返回响应数据

                                // Up to 1024 bytes are read per call, each waiting up to 10
                                // seconds, until the closing </TX> tag arrives or the gateway closes.
                                ss1.ReadTimeout = 10000;
                                // Bytes are collected in a MemoryStream and the whole buffer is
                                // decoded again after each read. A GB2312 character split across
                                // two reads is therefore decoded correctly once its second byte
                                // arrives.
                                MemoryStream responseBytes = new MemoryStream();
                                String responseText = String.Empty;
                                int bytesRead;
                                // The loop ends when the reply contains the closing </TX>, when
                                // the gateway closes the stream (Read returns 0), or with an
                                // IOException when a read exceeds the 10-second timeout, which the
                                // catch handles.
                                while ((bytesRead = ss1.Read(readBuffer, 0, 1024)) > 0)
                                {
                                    responseBytes.Write(readBuffer, 0, bytesRead);
                                    responseText = Encoding.GetEncoding("GB2312").GetString(responseBytes.ToArray());
                                    if (responseText.Contains("</TX>"))
                                    {
                                        break;
                                    }
                                }

                                client.Close();

                                GLog.WriteLog("服务响应数据：" + responseText);

                                XmlDocument responseXml = new XmlDocument();

                                // Throws on a partial or non-XML reply, for example when the
                                // stream closed before </TX>; the catch reports it.
                                responseXml.LoadXml(responseText);

                                XmlNode tx_code;


                                // SelectSingleNode returns null for a missing node. The InnerText
                                // access then throws NullReferenceException, which ends up in the
                                // catch as a refund exception.
                                tx_code = responseXml.SelectSingleNode("TX/RETURN_CODE");

                                // Only "000000" counts as success. Any other code returns failure
                                // with RETURN_MSG as the reason.
                                if (!tx_code.InnerText.Equals("000000"))
                                {
                                    tx_code = responseXml.SelectSingleNode("TX/RETURN_MSG");
                                    GLog.WriteLog("单笔退款失败，原因：" + tx_code.InnerText);

                                    result.MessageText = "单笔退款失败，原因：" + tx_code.InnerText;
                                    GLog.WriteLog("----------外联平台扫码退款结束----------------");
                                    return result;
                                }
                                // The gateway's own order number replaces the memo's one and
                                // becomes the new ReferenceNo and memo.
                                tx_code = responseXml.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                orderno = tx_code.InnerText;


                                result.Response = 1;
                                result.CardNo = "8888888888888888888";
                                result.Amount = input.Amount;
                                result.ReferenceNo = orderno;
                                result.PrintFile = "";
                                result.OperID = input.OperID;
                                result.OperName = input.OperName;

                                // Keeps the same two-part "label/orderno" shape as a wallet
                                // payment's memo.
                                result.Memo = payType + "/" + orderno;

                                result.MessageText = "";


                                // Writes a refund receipt. WritePrintFiles labels it as a refund
                                // when input.TransType is Cancel or Return.
                                if (WritePrintFiles(input, result.Memo))
                                {
                                    result.PrintFile = "BankPrint.txt";
                                }

                                return result;

                            }
                            catch (Exception e)
                            {
                                // client is never null here. Close is called so the connection
                                // does not stay open after an exception.
                                if (client != null)
                                {
                                    client.Close();
                                }
                                GLog.WriteLog("退款异常！" + e.Message);

                                result.MessageText = "退款异常！" + e.Message;

                                GLog.WriteLog("----------外联平台扫码退款结束----------------");

                                return result;


                            }
                        }
                        else
                        {
                            // The first memo part is neither a known label nor followed by at
                            // least two more '/' parts, so no channel can be chosen.
                            GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                            result.MessageText = "Memo信息解析有误";
                            return result;
                        }
                        
                    }
                    else
                    {
                        // An empty memo carries nothing to identify the original trade, so nothing
                        // is sent.
                        GLog.WriteLog("Memo信息解析有误:" + input.Memo);
                        result.MessageText = "Memo信息解析有误";
                        return result;
                    }
                    break;
                #endregion
                #region 余额查询
                // Inquiry request: business code "04", three header fields, then separators at
                // 6-17 and no data fields.
                case "I"://余额查询
                    #region 余额查询
                    result.TransType = TransType.Query;
                    bus_type = "04";
                    trans_func = "1";
                    pay_type = "1";
                    byte[] businessdbbufs = Encoding.ASCII.GetBytes(bus_type);
                    byte[] transfuncbufs = Encoding.ASCII.GetBytes(trans_func);
                    byte[] paytypebufs = Encoding.ASCII.GetBytes(pay_type);

                    // Layout: "04" at 0-1, separator at 2, "1" at 3, separator at 4, "1" at 5,
                    // separators at 6-17.
                    Array.Copy(businessdbbufs, 0, buffer, 0, 2);
                    Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                    Array.Copy(transfuncbufs, 0, buffer, 3, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                    Array.Copy(paytypebufs, 0, buffer, 5, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 6, 1);


                    Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 8, 1);

                    Array.Copy(buffss, 0, buffer, 0 + 9, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 10, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 11, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 12, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 13, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 14, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 15, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 16, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 17, 1);
                    #endregion
                    break;
                #endregion
                #region 结算
                // Settlement request with business code "52".
                case "0":
                    #region 结算
                    result.TransType = TransType.Settle;
                    bus_type = "52";
                    trans_func = "1";
                    pay_type = "1";
                    // Reassigns the same single-byte separator value it already had.
                    buffss = new byte[] { 28 };
                    // The variable names do not match the values they hold: trans_funcbuf0 holds
                    // "52", and the other two both hold "1". The bytes written are "52", "1", "1",
                    // the same header shape as the other cases.
                    byte[] trans_funcbuf0 = Encoding.ASCII.GetBytes(bus_type);
                    byte[] pay_typebuf0 = Encoding.ASCII.GetBytes(pay_type);
                    byte[] businessdbbuf0 = Encoding.ASCII.GetBytes(trans_func);

                    // Layout: "52" at 0-1, separators at 2 and 4, "1" at 3 and 5, separators at
                    // 6-17.
                    Array.Copy(trans_funcbuf0, 0, buffer, 0, 2);
                    Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                    Array.Copy(pay_typebuf0, 0, buffer, 3, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                    Array.Copy(businessdbbuf0, 0, buffer, 5, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 6, 1);


                    Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 8, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 9, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 10, 1);

                    Array.Copy(buffss, 0, buffer, 0 + 11, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 12, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 13, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 14, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 15, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 16, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 17, 1);
                    #endregion
                    break;
                #endregion
                #region 打印
                case "P":
                    #region 打印
                    // Both print TransTypes arrive here, and the result always reports PrintLast.
                    result.TransType = TransType.PrintLast;

                    // The first six characters of the caller's ReferenceNo select the trade to
                    // reprint, and "000000" is used when none is given. A non-empty ReferenceNo
                    // shorter than six characters makes Substring throw, and the exception leaves
                    // this method uncaught.
                    if (input.ReferenceNo.Length > 0)
                    {
                        trans_id = input.ReferenceNo.Substring(0, 6);
                    }
                    else
                    {
                        trans_id = "000000";
                    }
                    // Reprint request with business code "61", placing the 6-character trans_id
                    // after the header.
                    bus_type = "61";
                    trans_func = "1";
                    pay_type = "1";


                    byte[] busstypebuf2 = Encoding.ASCII.GetBytes(bus_type);
                    byte[] transfuncbuf2 = Encoding.ASCII.GetBytes(trans_func);
                    byte[] paytypebuf2 = Encoding.ASCII.GetBytes(pay_type);

                    byte[] ecr2 = Encoding.ASCII.GetBytes(ecr_refno);
                    byte[] expbuf2 = Encoding.ASCII.GetBytes(expdate);

                    byte[] auth2 = Encoding.ASCII.GetBytes("");
                    byte[] transidbuf2 = Encoding.ASCII.GetBytes(trans_id);
                    byte[] cardnosbuf2 = Encoding.ASCII.GetBytes("");

                    // Layout: header at 0-6, separators at 7-9, trans_id at 10-15, separators at
                    // 16-23.
                    Array.Copy(busstypebuf2, 0, buffer, 0, 2);
                    Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                    Array.Copy(transfuncbuf2, 0, buffer, 3, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                    Array.Copy(paytypebuf2, 0, buffer, 5, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 6, 1);


                    Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 8, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 9, 1);
                    Array.Copy(transidbuf2, 0, buffer, 0 + 10, 6);

                    Array.Copy(buffss, 0, buffer, 0 + 16, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 17, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 18, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 19, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 20, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 21, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 22, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 23, 1);
                    #endregion
                    break;
                #endregion
                #region 签到、签退
                // Sign-in request with business code "51" and the same empty-field shape as the
                // inquiry and settlement requests.
                case "A":
                    #region 签到签退
                    result.TransType = TransType.SignIn;

                    bus_type = "51";
                    trans_func = "1";
                    pay_type = "1";
                    byte[] bustypebuf1 = Encoding.ASCII.GetBytes(bus_type);
                    byte[] transfuncbuf1 = Encoding.ASCII.GetBytes(trans_func);
                    byte[] paytypebuf1 = Encoding.ASCII.GetBytes(pay_type);
                    // Layout: "51" at 0-1, separators at 2 and 4, "1" at 3 and 5, separators at
                    // 6-17.
                    Array.Copy(bustypebuf1, 0, buffer, 0, 2);
                    Array.Copy(buffss, 0, buffer, 0 + 2, 1);
                    Array.Copy(transfuncbuf1, 0, buffer, 3, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 4, 1);
                    Array.Copy(paytypebuf1, 0, buffer, 5, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 6, 1);


                    Array.Copy(buffss, 0, buffer, 0 + 7, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 8, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 9, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 10, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 11, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 12, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 13, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 14, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 15, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 16, 1);
                    Array.Copy(buffss, 0, buffer, 0 + 17, 1);
                    #endregion
                    break;
                #endregion
                // Request never passes any other code, but a direct call to this public method
                // with an unknown code ends here without touching the terminal.
                default:
                    result.MessageText = "没有此交易类型";
                    return result;



            }





            // Only the print-file delete, the logging and the native call are inside this try.
            // Exceptions from building the request above or parsing the reply below are not caught
            // here.
            try
            {




                // Removes the previous print file before the call. The success paths below return
                // this same path as PrintFile.
                if (File.Exists(brushpath)) { File.Delete(brushpath); }//先删掉打印文件

                // Logs the request as ASCII with the zero fill trimmed, so the separator bytes
                // appear as raw control characters in the log.
                GLog.WriteLog("请求" + Encoding.ASCII.GetString(buffer).TrimEnd('\0'));

                // The native side receives the config path as a zero-terminated ASCII byte string.
                byte[] buff = Encoding.ASCII.GetBytes(configletpath + "\0");//配置文件的路径

                int retcoade = ccbDoTradeSingle(buff, buffer, bufferreturn);

                // Any non-zero return ends the trade here. Known codes get a specific message and
                // every other value gets the generic system error text, always prefixed with the
                // numeric code.
                if (retcoade != 0)
                {
                    string message;
                    if (1 == retcoade)
                        message = "入参问题，参数解析失败，检查参数格式";

                    else if (3 == retcoade)
                        message = "入参问题，参数为NULL";

                    else if (5 == retcoade)
                        message = "初始化失败，检查文件路径或串口配置";
                    else if (-5 == retcoade)
                        message = "当笔交易未完成，不能进行下一笔交易";
                    else if (-201 == retcoade)
                        message = "串口初始化失败，检查串口配置";
                    else if (-901 == retcoade)
                        message = "握手失败";
                    else if (-999 == retcoade)
                        message = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                    else
                        message = "系统错误，保存comf.log日志文件，联系相关人员";

                    result.MessageText = "交易失败，响应码：" + retcoade + ": " + message;
                    return result;
                }

            }
            catch (Exception ex)
            {
                GLog.WriteLog("交易异常，信息:" + ex.Message);
                result.MessageText = "交易异常，信息:" + ex.Message;
                return result;
            }












            // Rebuilds the reply as text, one byte at a time: byte 28 becomes '|' and every other
            // byte goes through fun_tran. The whole 2048-byte buffer is walked, so the trailing
            // zero fill ends up in the last field as '\0' characters.
            StringBuilder splitReply = new StringBuilder();
            byte[] bytesreturn = bufferreturn;
            Encoding encod = Encoding.GetEncoding("GB2312");

            foreach (byte varaa in bytesreturn)
            {
                if (varaa == 28)
                {
                    splitReply.Append('|');
                }
                else
                {
                    splitReply.Append(this.fun_tran(varaa));
                }
            }

            // Decodes the full reply buffer, zero fill included, as GB2312. It is only used for
            // the debug file written below.
            String d = encod.GetString(bufferreturn, 0, bufferreturn.Length);

            // Field i of the reply is str[i]. For example, a reply "00", separator, "X" gives
            // str[0] = "00" and str[1] = "X...".
            String[] str = splitReply.ToString().Split('|');

            // String.Split always returns at least one element, so this check never returns.
            if (str.Length == 0)
            {
                result.MessageText = "交易失败，返回参数有问题!";
                return result;

            }

            GLog.WriteLog("返回" + splitReply.ToString());

            // Both branches write the same two files next to the executable: the GB2312 decoding
            // and the separator-marked text. The delete step only matters when the files already
            // exist, and File.Delete does nothing for a missing file.
            if (File.Exists(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt"))
            {
                File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt");
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", d + "----建行百富MISPOS测试日志");
                File.Delete(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt");
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt", splitReply.ToString() + "----建行百富MISPOS测试日志");
            }
            else
            {
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank.txt", d + "----建行百富MISPOS测试日志");
                File.WriteAllText(System.Windows.Forms.Application.StartupPath + "\\returnbank1.txt", splitReply.ToString() + "----建行百富MISPOS测试日志");
            }
            // The first reply field is the status, and only "00" counts as success. Any other
            // value, including an empty first field, is reported as a failed response code.
            string ls_responseinfo = str[0];//请求状况
            if (ls_responseinfo == "00")
            {
                // Money trades take the card number and reference fields from fixed reply
                // positions. The reply must have at least 19 fields, with field 10 at least 19
                // characters and field 16 at least 8, or the indexing throws uncaught.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_cardno = str[10].Substring(0, 19).Trim();
                    if (ls_cardno.Length == 0)
                    {
                        // A blank card number is replaced by a placeholder of twenty nines, so
                        // CardNo is never empty on success.
                        ls_cardno = "99999999999999999999";
                    }
                    trans_id = str[15];
                    order_at = str[18];
                    terminalno = str[16].Substring(0, 8);




                    // Three-part memo "trans/order/terminal". A later cancel or refund splits it
                    // to refill the 6-, 12- and 8-character request fields, and its three parts
                    // are what route it to the card path.
                    string strreferenceno = trans_id + "/" + order_at + "/" + terminalno;

                    result.Response = 1;
                    result.CardNo = ls_cardno;
                    result.Amount = input.Amount;
                    result.ReferenceNo = trans_id;
                    result.PrintFile = brushpath;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;

                    result.Memo = strreferenceno;

                    result.MessageText = "";
                }
                else
                {
                    // Inquiry, settlement, print and sign-in carry no money, so Amount is 0 and
                    // only the print file path is returned.
                    result.Response = 1;
                    result.CardNo = "";
                    result.Amount = 0;
                    result.ReferenceNo = "";
                    result.PrintFile = brushpath;
                    result.OperID = input.OperID;
                    result.OperName = input.OperName;
                    result.Memo = "";
                    result.MessageText = "";
                }

            }
            else
            {
                // A terminal-level failure returns the status text as given, with Response still
                // 0.
                result.MessageText = "交易失败，响应码：" + ls_responseinfo;
            }
            return result;
        }





        /// <summary>
        /// Writes a receipt for a wallet trade to BankPrint.txt in the process's current directory,
        /// not next to the executable. strPrint must be "label/orderno" with at least two '/'
        /// parts: the second part becomes the voucher line and the first the reference line. With
        /// fewer parts, the indexing throws before the try block, so the exception reaches the
        /// caller instead of returning false.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }

            // Built by string concatenation in receipt order. The receipt label is fixed, whatever
            // wallet or card label is in strPrint.
            string strContent = "\r\n\r\n";

            string[] strTemp = strPrint.Split('/');

            strContent = strContent + "          银联签购单           " + "\r\n";
            strContent = strContent + "------------------------------" + "\r\n";
            strContent = strContent + "商户编号(TERMINAL NAME)：" + "\r\n";
            // The merchant line is the sysid key from bankinfos.ini, which gives an empty line
            // when the key or file is missing.
            strContent = strContent + "　　" + GetLocalSysParam("info", "sysid", "", System.Windows.Forms.Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            strContent = strContent + "操作员号(OPERATOR NO)：" + "\r\n";
            strContent = strContent + "　　" + input.OperID + "\r\n";
            strContent = strContent + "交易类型(TRANS TYPE)：" + "\r\n";
            // The receipt's trade kind follows input.TransType: Pay shows a payment, Cancel and
            // Return show a refund, and anything else a generic label.
            if (input.TransType == TransType.Pay)
            {
                strContent = strContent + "　　消费付款" + "\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strContent = strContent + "　　退款" + "\r\n";
            }
            else
            {
                strContent = strContent + "　　其它交易" + "\r\n";
            }

            strContent = strContent + "交易流水号(VOUCHER NO)：" + "\r\n";
            strContent = strContent + "　　" + strTemp[1] + "\r\n";
            strContent = strContent + "日期时间(DATE/TIME)：" + "\r\n";
            // OperDate is printed with the current culture's default DateTime format.
            strContent = strContent + "　　" + input.OperDate + "\r\n";
            strContent = strContent + "金额(AMOUNT)：" + "\r\n";
            strContent = strContent + "　　" + input.Amount.ToString("0.00") + "\r\n";
            strContent = strContent + "备注(REFERENCE)：" + "\r\n";
            strContent = strContent + "　　" + strTemp[0] + "\r\n";
            strContent = strContent + "\r\n";
            strContent = strContent + "------------------------------" + "\r\n";

            try
            {
                // FileMode.Create truncates any existing file, so the delete at the top only
                // matters if this open fails.
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);

                // GB2312 so the Chinese labels are stored as the code page expects.
                Encoding encode = Encoding.GetEncoding("GB2312");



                byte[] buffer = encode.GetBytes(strContent);
                fs.Write(buffer, 0, buffer.Length);

                fs.Flush();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception e)
            {
                // Any open or write failure returns false, and CallMeth then leaves PrintFile
                // empty. If Write throws after the open, the stream is not closed here.
                return false;
            }
            return true;
        }


        /// <summary>
        /// Forces str to exactly len characters. With isLeft it keeps the rightmost characters or
        /// pads on the left, for example ("12345", 3, '0') gives "345" and ("7", 3, '0') gives
        /// "007". Otherwise it keeps the leftmost characters or pads on the right, for example
        /// ("ab", 4, ' ') gives "ab  ".
        /// </summary>
        private string fun(string str, int len, char ch, bool isLeft = true)
        {
            if (isLeft)
            {
                if (str.Length >= len)
                {
                    return str.Substring(str.Length - len, len);
                }
                else
                {
                    return str.PadLeft(len, ch);
                }
            }
            else
            {
                if (str.Length >= len)
                {
                    return str.Substring(0, len);
                }
                else
                {
                    return str.PadRight(len, ch);
                }
            }
        }

        /// <summary>
        /// 写INI文件
        /// 文件路径不存在时，自动创建文件
        /// 键不存在时，自动创建键
        /// </summary>
        public static long SetLocalSysParam(String section, String key, String value, String filePath)
        {
            // Returns the kernel32 result unchanged; zero means the write failed.
            return WritePrivateProfileString(section, key, value, filePath);
        }

        /// <summary>
        /// 读取系统设置信息
        /// </summary>
        public static String GetLocalSysParam(String section, String key, String def, String filePath)
        {
            // A missing file returns def without calling the API.
            if (!File.Exists(filePath))
            {
                return def;
            }
            // Reads into a 32767-character buffer, so longer values are cut off at that size. The
            // API's returned length is ignored, and the text comes from the buffer contents.
            StringBuilder sb = new StringBuilder(32767);
            GetPrivateProfileString(section, key, def, sb, 32767, filePath);
            String value = sb.ToString();
            return value;
        }

        /// <summary>    
        /// 前面填充指定个数的空格，用于处理定长的GBK字符串    
        /// </summary>    
        /// <param name="count">要填充的字符串长度</param>    
        /// <returns>空格字符串</returns>    
        protected string Space(int count)
        {
            // Returns count spaces, for example 3 gives "   ". A negative count makes PadLeft
            // throw ArgumentOutOfRangeException, and 0 gives an empty string.
            string space = String.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Turns one reply byte into one character using ASCII decoding. Bytes above 127 become
        /// '?', so any GB2312 text in the reply turns into question marks in the parsed fields,
        /// while the separate GB2312 decoding in CallMeth keeps it.
        /// </summary>
        private string fun_tran(byte str)
        {
            byte[] bytes = new byte[1];

            bytes[0] = (byte)Convert.ToInt32(str);

            return Convert.ToString(Encoding.ASCII.GetString(bytes));
        }





    }
}
