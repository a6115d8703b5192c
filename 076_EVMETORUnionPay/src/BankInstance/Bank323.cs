/*
 * Drives a card payment terminal and a QR-code payment service for a point-of-sale host. Request
 * turns each TransType into a one-letter code, and CallMeth then takes one of two routes. Card
 * transactions are packed into a delimiter-separated byte buffer, passed to the native
 * ccbDoTradeSingle export, and the reply is parsed by field position. Scanned payments open the
 * FrmManager_in dialog, and their refunds go out as JSON over HTTP with an XML result inside. Both
 * routes fill a new BankParm whose '/'-joined Memo is split again by later refunds to find the
 * original transaction; settings come from INI files through the Win32 profile API, and
 * WritePrintFiles writes a text receipt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using EVMETOR.CLBase;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml;
using System.Data.SqlClient;
using WxJsApi;

namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// 建行聚合支付
    /// </summary>
    public class Bank323 : BankBase
    {
        #region 变量声明区域  
        /// <summary>
        /// Native entry point for card transactions. The first array holds the config file path,
        /// the second the request packed by CallMeth, and the third a caller-allocated buffer (2048
        /// bytes here) that receives the reply. A return of 0 means the call completed; CallMeth
        /// turns any other value into a message.
        /// </summary>
        [DllImport(@"c:\gmc\Proxydll.DLL", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        private static extern int ccbDoTradeSingle(
         byte[] configfile,
         byte[] str_input,
         byte[] str_output
);

        private class DataRsp
        {
            public string code;
            public string msg;
            public string org_xml;
        }

        /// <summary>
        /// Shape of the HTTP refund reply. CallMeth accepts only code "1", then parses org_xml as
        /// XML and reads its TX/RETURN_CODE and TX/RETURN_MSG nodes.
        /// </summary>
        class CcbRefundRsp
        {
            public string code { get; set; }//成功失败标志
            public string msg { get; set; }//响应提示信息
            public string org_xml { get; set; }//退款结果
        }
        /// <summary>
        /// Refund request body. Merchant, operator and both passwords come from bankinfos310.ini.
        /// The order number taken from the memo fills both out_trade_no and out_request_no, and the
        /// amount is text with two decimals.
        /// </summary>
        class CcbRefundReq
        {
            public string mch_id { get; set; }//商户编码
            public string oper_id { get; set; }//操作员编码
            public string trade_pwd { get; set; }//交易密钥
            public string cert_pwd { get; set; }//证书密钥
            public string out_request_no { get; set; }//退款请求号
            public string out_trade_no { get; set; }//交易平台订单唯一号
            public string refund_amount { get; set; }//退款金额 
        }
        #endregion
        public Bank323()
        {
            BankCode = "323";
            BankName = "建行MISPOS(2019-09-09)+建行聚合支付+外联平台";            
            NeedRefNo = false;
        }
        /// <summary>
        /// 读配置信息
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="filepath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Reads one key from an INI file into a 255-character buffer. A missing file, section or
        /// key yields the empty default, and a longer value comes back cut to fit the buffer.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Turns one byte into a one-character string by ASCII decoding. Bytes 0x00 to 0x7F map to
        /// themselves and any higher byte becomes '?', which is why the reply is also decoded
        /// separately with code page 936 for the readable log copy.
        /// </summary>
        private string fun_tran(byte str)
        {
            byte[] tran = new byte[1];
            tran[0] = Convert.ToByte(str);
            return Convert.ToString(Encoding.ASCII.GetString(tran));
        }
        /// <summary>
        /// Copies the string's UTF-16 code units into bytes, two per character in machine byte
        /// order, with no terminator added; for example "AB" gives four bytes.
        /// </summary>
        private static byte[] GetBytes(string str)
        {
            byte[] bytes = new byte[str.Length * 2];
            Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
        /// <summary>
        /// Maps the caller's transaction type to CallMeth's one-letter code. Return and Cancel
        /// share "R", both print types share "P", and Settle uses the digit "0". Any other type
        /// returns a BankParm that holds only an error message.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input,  "R");
                case TransType.Query://查询
                    return CallMeth(input,  "Q");
                case TransType.SignIn:
                    return CallMeth(input,  "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input,  "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Picks the route first. A pay with no PayCode goes to the card terminal ("01"). A pay
        /// with a scanned code goes to the QR route ("02") once Util.confirmPayType recognises the
        /// code. "D" and "R" take the route from the first Memo field written by an earlier
        /// success. The method returns a fresh BankParm whose Response is 1 only on success;
        /// otherwise MessageText carries the reason.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm bankParm = new BankParm();
            string transTypes = "01";//类型-01聚合支付，02mispos，03微信，04支付宝 
            string payType = "";
            if (ls_transType == "C")
            {
                if (string.IsNullOrEmpty(input.PayCode)) //选择金额支付
                {
                    payType = "银联卡";
                    transTypes = "01";
                }
                else//扫码支付
                {
                    transTypes = "02";//混合支付用非聚合
                    // A blank result here means the scanned code is of no supported type, and the
                    // method returns before any device or network call.
                    payType = Util.confirmPayType(input.PayCode);
                    if (string.IsNullOrEmpty(payType)||payType=="")
                    {
                        bankParm.MessageText = "只支持微信支付宝银联二维码！";
                        return bankParm;
                    }
                }
            }
            else if (ls_transType == "D" || ls_transType == "R")
            {
                string[] stringSeparators = new string[] { "/" };
                // The first Memo field is the pay type that the success paths store. A card sale
                // (value 银联卡) is reversed through the terminal and anything else through the QR
                // route.
                string[] RollBackTrans = input.Memo.Split(stringSeparators, StringSplitOptions.None);
                payType = RollBackTrans[0];
                if (RollBackTrans[0] == "银联卡")
                {
                    transTypes = "01";
                }
                else
                {
                    transTypes = "02";
                }
            }
            if (transTypes == "01") //原建行聚合支付
            {
                string strRetCode = string.Empty;
                bankParm.Response = 0;
                //金额
                string amount = string.Empty;
                // The native library reads its settings from config.ini, and template_print.txt is
                // the receipt path handed back in PrintFile on success.
                string exedir = "c:\\gmc\\config.ini";
                string lastprint = "c:\\gmc\\template_print.txt";

                string infoflowNo = input.FlowNo.Trim().PadLeft(20, '0');
                var info = DateTime.Now;
                string thisTime = info.Year.ToString() + info.Month.ToString().PadLeft(2, '0') + info.Day.ToString().PadLeft(2, '0') + info.Hour.ToString().PadLeft(2, '0') + info.Minute.ToString().PadLeft(2, '0') + info.Second.ToString().PadLeft(2, '0');
                string oldDate = "".PadRight(12, '0');
                string strRetVal = string.Empty;
                string retData = string.Empty;
                // Both buffers start zero-filled, so every byte after the last delimiter written
                // into a request stays zero.
                byte[] br_Input = new byte[2048];
                byte[] br_Output = new byte[2048];
                // Byte 0x1C separates fields in both request and reply. An empty field is written
                // as two delimiters in a row.
                byte[] dilimiter = new byte[1] { 0x1C };

                string shanghum = string.Empty;
                string shangHum = string.Empty;
                string cardType = string.Empty;
                string numberCard = string.Empty;
                // Default widths of 6, 12 and 8 spaces match the lengths later copied into the
                // buffer for these three fields.
                string term_id = Space(6);
                string trace_no = Space(12);
                string operator_id = Space(8);
                string originalbackupinformation = string.Empty;
                string notbackupinformation = string.Empty;

                switch (ls_transType)
                {
                    case "C":
                    {
                        bankParm.TransType = TransType.Pay;
                        // The amount goes into cents, padded to 12 digits. For example 12.34 gives
                        // 1234 and then 000000001234. Convert.ToInt32 rounds any fraction of a
                        // cent and throws past the int range.
                        int Consume_money1 = Convert.ToInt32(input.Amount * 100);
                        amount = Consume_money1.ToString().PadLeft(12, '0');
                        notbackupinformation = notbackupinformation.PadLeft(37, '0');

                        shanghum = transTypes;
                        cardType = "1";
                        numberCard = "1";
                        byte[] b1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                        byte[] b2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                        byte[] b3 = System.Text.Encoding.ASCII.GetBytes(numberCard);
                        byte[] b4 = System.Text.Encoding.ASCII.GetBytes(amount);
                        byte[] b5 = System.Text.Encoding.ASCII.GetBytes(term_id);
                        byte[] b6 = System.Text.Encoding.ASCII.GetBytes(operator_id);
                        byte[] b7 = System.Text.Encoding.ASCII.GetBytes(originalbackupinformation);
                        byte[] b8 = System.Text.Encoding.ASCII.GetBytes(notbackupinformation);


                        // Sale layout: bytes 0–1 hold the two-character code (here "01"), 3 and 5
                        // the single-character fields, 7–8 two empty fields, 9–20 the 12-digit
                        // amount, and 21–36 sixteen empty fields.
                        Array.Copy(b1, 0, br_Input, 0, 2);
                        Array.Copy(dilimiter, 0, br_Input, 2, 1);
                        Array.Copy(b2, 0, br_Input, 3, 1);

                        Array.Copy(dilimiter, 0, br_Input, 4, 1);

                        Array.Copy(b3, 0, br_Input, 5, 1);
                        Array.Copy(dilimiter, 0, br_Input, 6, 1);

                        Array.Copy(dilimiter, 0, br_Input, 7, 1);
                        Array.Copy(dilimiter, 0, br_Input, 8, 1);

                        Array.Copy(b4, 0, br_Input, 9, 12);
                        Array.Copy(dilimiter, 0, br_Input, 21, 1);
                        Array.Copy(dilimiter, 0, br_Input, 22, 1);
                        Array.Copy(dilimiter, 0, br_Input, 23, 1);
                        Array.Copy(dilimiter, 0, br_Input, 24, 1);
                        Array.Copy(dilimiter, 0, br_Input, 25, 1);
                        Array.Copy(dilimiter, 0, br_Input, 26, 1);

                        Array.Copy(dilimiter, 0, br_Input, 27, 1);
                        Array.Copy(dilimiter, 0, br_Input, 28, 1);
                        Array.Copy(dilimiter, 0, br_Input, 29, 1);
                        Array.Copy(dilimiter, 0, br_Input, 30, 1);
                        Array.Copy(dilimiter, 0, br_Input, 31, 1);
                        Array.Copy(dilimiter, 0, br_Input, 32, 1);
                        Array.Copy(dilimiter, 0, br_Input, 33, 1);
                        Array.Copy(dilimiter, 0, br_Input, 34, 1);
                        Array.Copy(dilimiter, 0, br_Input, 35, 1);
                        Array.Copy(dilimiter, 0, br_Input, 36, 1);
                        break;
                    }
                    case "D":
                    case "R":
                        bankParm.TransType = TransType.Cancel;
                        // Days between today and the original transaction's date, both cut to
                        // midnight, so 0 means the same calendar day.
                        var infoDateTime = DateTime.Now.Date;
                        var infoDate = input.OperDate.Date;
                        string oldTime = infoDate.Year.ToString() + infoDate.Month.ToString().PadLeft(2, '0') + infoDate.Day.ToString().PadLeft(2, '0') + infoDate.Hour.ToString().PadLeft(2, '0') + infoDate.Minute.ToString().PadLeft(2, '0') + infoDate.Second.ToString().PadLeft(2, '0');
                        ///退款或者撤销判断使用
                        TimeSpan ts = infoDateTime - infoDate;
                        int Days = ts.Days;
                        int Consume_money = Convert.ToInt32(input.Amount * 100);
                        amount = Consume_money.ToString().PadLeft(12, '0');
                        // Given a memo written by the card success path
                        // (type/voucher/reference/date/amount), index 1 goes to term_id, 2 to
                        // trace_no, 3 to operator_id and 4 to originalbackupinformation. The memo
                        // needs at least five fields, or the indexing throws.
                        string[] str = input.Memo.Split('/');
                        if (str.Length > 0)
                        {
                            term_id = str[1].ToString();
                            trace_no = str[2].ToString();
                            operator_id = str[3].ToString();
                            originalbackupinformation = str[4].ToString();
                        }
                        else
                        {
                            MessageBox.Show("退货失败,请确认单号!");
                            return bankParm;
                        }
                        if (payType == "银联卡")
                        {
                            // A same-day refund of the full original amount goes as code "02" with
                            // the voucher field. Anything else goes as code "03" with the
                            // reference and date fields, for example 5.00 against an original
                            // 12.34, or a refund on a later day. Convert.ToDecimal parses the
                            // stored amount text with the current culture.
                            if (Days >= 0 && Days < 1 && input.Amount == Convert.ToDecimal(originalbackupinformation))
                            {
                                GLog.WriteLog("调用银联卡撤销接口");
                                bankParm.TransType = TransType.Cancel;

                                shanghum = "02";
                                cardType = "1";
                                numberCard = "1";
                                byte[] b1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                                byte[] b2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                                byte[] b3 = System.Text.Encoding.ASCII.GetBytes(numberCard);
                                byte[] b4 = System.Text.Encoding.ASCII.GetBytes(amount);
                                byte[] b5 = System.Text.Encoding.ASCII.GetBytes(term_id);

                                // Code-02 layout: the amount sits at 9–20 as for a sale, the
                                // six-byte voucher field at 22–27, and fifteen empty fields at
                                // 28–42. The voucher text must be at least six bytes long, or the
                                // copy throws.
                                Array.Copy(b1, 0, br_Input, 0, 2);
                                Array.Copy(dilimiter, 0, br_Input, 2, 1);
                                Array.Copy(b2, 0, br_Input, 3, 1);
                                Array.Copy(dilimiter, 0, br_Input, 4, 1);
                                Array.Copy(b3, 0, br_Input, 5, 1);
                                Array.Copy(dilimiter, 0, br_Input, 6, 1);
                                Array.Copy(dilimiter, 0, br_Input, 7, 1);
                                Array.Copy(dilimiter, 0, br_Input, 8, 1);
                                Array.Copy(b4, 0, br_Input, 9, 12);
                                Array.Copy(dilimiter, 0, br_Input, 21, 1);
                                Array.Copy(b5, 0, br_Input, 22, 6);

                                Array.Copy(dilimiter, 0, br_Input, 28, 1);
                                Array.Copy(dilimiter, 0, br_Input, 29, 1);
                                Array.Copy(dilimiter, 0, br_Input, 30, 1);
                                Array.Copy(dilimiter, 0, br_Input, 31, 1);
                                Array.Copy(dilimiter, 0, br_Input, 32, 1);
                                Array.Copy(dilimiter, 0, br_Input, 33, 1);
                                Array.Copy(dilimiter, 0, br_Input, 34, 1);
                                Array.Copy(dilimiter, 0, br_Input, 35, 1);
                                Array.Copy(dilimiter, 0, br_Input, 36, 1);
                                Array.Copy(dilimiter, 0, br_Input, 37, 1);
                                Array.Copy(dilimiter, 0, br_Input, 38, 1);
                                Array.Copy(dilimiter, 0, br_Input, 39, 1);
                                Array.Copy(dilimiter, 0, br_Input, 40, 1);
                                Array.Copy(dilimiter, 0, br_Input, 41, 1);
                                Array.Copy(dilimiter, 0, br_Input, 42, 1);
                                break;
                            }
                            else
                            {
                                GLog.WriteLog("调用银联卡退货接口");
                                bankParm.TransType = TransType.Return;
                                shanghum = "03";
                                cardType = "1";
                                numberCard = "1";
                                byte[] b1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                                byte[] b2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                                byte[] b3 = System.Text.Encoding.ASCII.GetBytes(numberCard);
                                byte[] b4 = System.Text.Encoding.ASCII.GetBytes(amount);
                                byte[] b6 = System.Text.Encoding.ASCII.GetBytes(trace_no);
                                byte[] b7 = System.Text.Encoding.ASCII.GetBytes(operator_id);

                                // Code-03 layout: the 12-byte reference from memo index 2 sits at
                                // 24–35 after three delimiters, the 8-byte date from index 3 at
                                // 38–45, and ten empty fields at 46–55. Each source must be at
                                // least as long as its copy.
                                Array.Copy(b1, 0, br_Input, 0, 2);
                                Array.Copy(dilimiter, 0, br_Input, 2, 1);
                                Array.Copy(b2, 0, br_Input, 3, 1);
                                Array.Copy(dilimiter, 0, br_Input, 4, 1);
                                Array.Copy(b3, 0, br_Input, 5, 1);
                                Array.Copy(dilimiter, 0, br_Input, 6, 1);
                                Array.Copy(dilimiter, 0, br_Input, 7, 1);
                                Array.Copy(dilimiter, 0, br_Input, 8, 1);
                                Array.Copy(b4, 0, br_Input, 9, 12);

                                ///小票号
                                Array.Copy(dilimiter, 0, br_Input, 21, 1);
                                Array.Copy(dilimiter, 0, br_Input, 22, 1);
                                Array.Copy(dilimiter, 0, br_Input, 23, 1);
                                ///三位分隔符后面接原参考号
                                Array.Copy(b6, 0, br_Input, 24, 12);
                                Array.Copy(dilimiter, 0, br_Input, 36, 1);

                                Array.Copy(dilimiter, 0, br_Input, 37, 1);
                                Array.Copy(b7, 0, br_Input, 38, 8);
                                Array.Copy(dilimiter, 0, br_Input, 46, 1);
                                Array.Copy(dilimiter, 0, br_Input, 47, 1);
                                Array.Copy(dilimiter, 0, br_Input, 48, 1);
                                Array.Copy(dilimiter, 0, br_Input, 49, 1);
                                Array.Copy(dilimiter, 0, br_Input, 50, 1);

                                Array.Copy(dilimiter, 0, br_Input, 51, 1);
                                Array.Copy(dilimiter, 0, br_Input, 52, 1);
                                Array.Copy(dilimiter, 0, br_Input, 53, 1);
                                Array.Copy(dilimiter, 0, br_Input, 54, 1);
                                Array.Copy(dilimiter, 0, br_Input, 55, 1);
                                break;
                            }
                        }
                        else
                        {
                            MessageBox.Show("退货失败,请确认单号!");
                            return bankParm;
                        }
                    case "P":
                        bankParm.TransType = TransType.PrintLast;
                        // A reprint takes its six-character terminal field from the start of
                        // ReferenceNo, so a non-empty ReferenceNo needs at least six characters.
                        // An empty one falls back to six zeros.
                        if (input.ReferenceNo.Length > 0)
                        {
                            term_id = input.ReferenceNo.Substring(0, 6);
                        }
                        else
                        {
                            term_id = "000000";
                        }
                        shanghum = "61";
                        cardType = "1";
                        numberCard = "1";
                        byte[] a1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                        byte[] a2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                        byte[] a3 = System.Text.Encoding.ASCII.GetBytes(numberCard);
                        byte[] a4 = System.Text.Encoding.ASCII.GetBytes(term_id);

                        // Reprint layout with code "61": three empty fields at 7–9, the six-byte
                        // id at 10–15, and fifteen empty fields at 16–30.
                        Array.Copy(a1, 0, br_Input, 0, 2);
                        Array.Copy(dilimiter, 0, br_Input, 2, 1);
                        Array.Copy(a2, 0, br_Input, 3, 1);
                        Array.Copy(dilimiter, 0, br_Input, 4, 1);
                        Array.Copy(a3, 0, br_Input, 5, 1);
                        Array.Copy(dilimiter, 0, br_Input, 6, 1);
                        Array.Copy(dilimiter, 0, br_Input, 7, 1);
                        Array.Copy(dilimiter, 0, br_Input, 8, 1);
                        Array.Copy(dilimiter, 0, br_Input, 9, 1);
                        Array.Copy(a4, 0, br_Input, 10, 6);

                        Array.Copy(dilimiter, 0, br_Input, 16, 1);
                        Array.Copy(dilimiter, 0, br_Input, 17, 1);
                        Array.Copy(dilimiter, 0, br_Input, 18, 1);
                        Array.Copy(dilimiter, 0, br_Input, 19, 1);
                        Array.Copy(dilimiter, 0, br_Input, 20, 1);
                        Array.Copy(dilimiter, 0, br_Input, 21, 1);
                        Array.Copy(dilimiter, 0, br_Input, 22, 1);
                        Array.Copy(dilimiter, 0, br_Input, 23, 1);
                        Array.Copy(dilimiter, 0, br_Input, 24, 1);
                        Array.Copy(dilimiter, 0, br_Input, 25, 1);
                        Array.Copy(dilimiter, 0, br_Input, 26, 1);
                        Array.Copy(dilimiter, 0, br_Input, 27, 1);
                        Array.Copy(dilimiter, 0, br_Input, 28, 1);
                        Array.Copy(dilimiter, 0, br_Input, 29, 1);
                        Array.Copy(dilimiter, 0, br_Input, 30, 1);
                        break;
                    case "A":
                        // Sign-in ("51"), settlement ("52") and query ("04") share one layout: the
                        // code, the two single-character fields, and eighteen empty fields at
                        // 7–24.
                        bankParm.TransType = TransType.SignIn;
                        shanghum = "51";
                        cardType = "1";
                        numberCard = "1";
                        byte[] c1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                        byte[] c2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                        byte[] c3 = System.Text.Encoding.ASCII.GetBytes(numberCard);

                        Array.Copy(c1, 0, br_Input, 0, 2);
                        Array.Copy(dilimiter, 0, br_Input, 2, 1);
                        Array.Copy(c2, 0, br_Input, 3, 1);
                        Array.Copy(dilimiter, 0, br_Input, 4, 1);
                        Array.Copy(c3, 0, br_Input, 5, 1);
                        Array.Copy(dilimiter, 0, br_Input, 6, 1);
                        Array.Copy(dilimiter, 0, br_Input, 7, 1);
                        Array.Copy(dilimiter, 0, br_Input, 8, 1);
                        Array.Copy(dilimiter, 0, br_Input, 9, 1);
                        Array.Copy(dilimiter, 0, br_Input, 10, 1);
                        Array.Copy(dilimiter, 0, br_Input, 11, 1);
                        Array.Copy(dilimiter, 0, br_Input, 12, 1);
                        Array.Copy(dilimiter, 0, br_Input, 13, 1);
                        Array.Copy(dilimiter, 0, br_Input, 14, 1);
                        Array.Copy(dilimiter, 0, br_Input, 15, 1);
                        Array.Copy(dilimiter, 0, br_Input, 16, 1);
                        Array.Copy(dilimiter, 0, br_Input, 17, 1);
                        Array.Copy(dilimiter, 0, br_Input, 18, 1);
                        Array.Copy(dilimiter, 0, br_Input, 19, 1);
                        Array.Copy(dilimiter, 0, br_Input, 20, 1);
                        Array.Copy(dilimiter, 0, br_Input, 21, 1);
                        Array.Copy(dilimiter, 0, br_Input, 22, 1);
                        Array.Copy(dilimiter, 0, br_Input, 23, 1);
                        Array.Copy(dilimiter, 0, br_Input, 24, 1);
                        break;
                    case "0":
                        // Same layout as sign-in, with code "52".
                        bankParm.TransType = TransType.Settle;
                        shanghum = "52";
                        cardType = "1";
                        numberCard = "1";
                        byte[] d1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                        byte[] d2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                        byte[] d3 = System.Text.Encoding.ASCII.GetBytes(numberCard);

                        Array.Copy(d1, 0, br_Input, 0, 2);
                        Array.Copy(dilimiter, 0, br_Input, 2, 1);
                        Array.Copy(d2, 0, br_Input, 3, 1);
                        Array.Copy(dilimiter, 0, br_Input, 4, 1);
                        Array.Copy(d3, 0, br_Input, 5, 1);
                        Array.Copy(dilimiter, 0, br_Input, 6, 1);
                        Array.Copy(dilimiter, 0, br_Input, 7, 1);
                        Array.Copy(dilimiter, 0, br_Input, 8, 1);
                        Array.Copy(dilimiter, 0, br_Input, 9, 1);
                        Array.Copy(dilimiter, 0, br_Input, 10, 1);
                        Array.Copy(dilimiter, 0, br_Input, 11, 1);
                        Array.Copy(dilimiter, 0, br_Input, 12, 1);
                        Array.Copy(dilimiter, 0, br_Input, 13, 1);
                        Array.Copy(dilimiter, 0, br_Input, 14, 1);
                        Array.Copy(dilimiter, 0, br_Input, 15, 1);
                        Array.Copy(dilimiter, 0, br_Input, 16, 1);
                        Array.Copy(dilimiter, 0, br_Input, 17, 1);
                        Array.Copy(dilimiter, 0, br_Input, 18, 1);
                        Array.Copy(dilimiter, 0, br_Input, 19, 1);
                        Array.Copy(dilimiter, 0, br_Input, 20, 1);
                        Array.Copy(dilimiter, 0, br_Input, 21, 1);
                        Array.Copy(dilimiter, 0, br_Input, 22, 1);
                        Array.Copy(dilimiter, 0, br_Input, 23, 1);
                        Array.Copy(dilimiter, 0, br_Input, 24, 1);
                        break;
                    // Request sends Query as "Q", which is handled by this branch.
                    case "Q":
                        bankParm.TransType = TransType.Query;
                        shanghum = "04";
                        cardType = "1";
                        numberCard = "1";
                        byte[] e1 = System.Text.Encoding.ASCII.GetBytes(shanghum);
                        byte[] e2 = System.Text.Encoding.ASCII.GetBytes(cardType);
                        byte[] e3 = System.Text.Encoding.ASCII.GetBytes(numberCard);

                        Array.Copy(e1, 0, br_Input, 0, 2);
                        Array.Copy(dilimiter, 0, br_Input, 2, 1);
                        Array.Copy(e2, 0, br_Input, 3, 1);
                        Array.Copy(dilimiter, 0, br_Input, 4, 1);
                        Array.Copy(e3, 0, br_Input, 5, 1);
                        Array.Copy(dilimiter, 0, br_Input, 6, 1);
                        Array.Copy(dilimiter, 0, br_Input, 7, 1);
                        Array.Copy(dilimiter, 0, br_Input, 8, 1);
                        Array.Copy(dilimiter, 0, br_Input, 9, 1);
                        Array.Copy(dilimiter, 0, br_Input, 10, 1);
                        Array.Copy(dilimiter, 0, br_Input, 11, 1);
                        Array.Copy(dilimiter, 0, br_Input, 12, 1);
                        Array.Copy(dilimiter, 0, br_Input, 13, 1);
                        Array.Copy(dilimiter, 0, br_Input, 14, 1);
                        Array.Copy(dilimiter, 0, br_Input, 15, 1);
                        Array.Copy(dilimiter, 0, br_Input, 16, 1);
                        Array.Copy(dilimiter, 0, br_Input, 17, 1);
                        Array.Copy(dilimiter, 0, br_Input, 18, 1);
                        Array.Copy(dilimiter, 0, br_Input, 19, 1);
                        Array.Copy(dilimiter, 0, br_Input, 20, 1);
                        Array.Copy(dilimiter, 0, br_Input, 21, 1);
                        Array.Copy(dilimiter, 0, br_Input, 22, 1);
                        Array.Copy(dilimiter, 0, br_Input, 23, 1);
                        Array.Copy(dilimiter, 0, br_Input, 24, 1);
                        break;
                    default:
                        bankParm.MessageText = "没有此交易类型";
                        return bankParm;
                }
                try
                {
                    //打包
                    if (File.Exists(lastprint))
                    {
                        // Deleting the old receipt before the call means any template_print.txt
                        // found afterwards was produced by this transaction.
                        File.Delete(lastprint);
                    }
                    GLog.WriteLog("请求信息：" + Util.ToHexString(br_Input));
                    byte[] configFile = Encoding.ASCII.GetBytes(exedir);
                    // Blocking native call that writes the reply into br_Output. A non-zero result
                    // becomes a message and is returned with Response still 0.
                    int ret = ccbDoTradeSingle(configFile, br_Input, br_Output);
                    if (ret != 0)
                    {
                        string msg;
                        if (ret == 1)
                        {
                            msg = "入参问题，参数解析失败，检查参数格式";
                        }
                        else if (ret == 3)
                        {
                            msg = "入参问题，参数为NULL";
                        }
                        else if (ret == 5)
                        {
                            msg = "初始化失败，检查文件路径或串口配置";
                        }
                        else if (ret == -5)
                        {
                            msg = "当笔交易未完成，不能进行下一笔交易";
                        }
                        else if (ret == -201)
                        {
                            msg = "串口初始化失败，检查串口配置";
                        }
                        else if (ret == -901)
                        {
                            msg = "握手失败";
                        }
                        else if (ret == -999)
                        {
                            msg = "交易超时，如果是交易过程中的超时，需检查POS中的末笔交易明细是否为当前交易，即确认当笔交易是否成功";
                        }
                        else
                        {
                            msg = "系统错误，保存comf.log日志文件，联系相关人员";
                        }
                        // The message keeps the raw numeric code ahead of the text. For example
                        // -999 gives "交易失败，响应码：-999: " followed by the timeout text.
                        bankParm.MessageText = "交易失败，响应码：" + ret + ": " + msg; ;
                        return bankParm;
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                StringBuilder b = new StringBuilder();

                // Rebuilds the reply as text with each 0x1C turned into '|', so indexes in
                // splitResult match field positions in the reply. The whole 2048-byte buffer is
                // walked, so trailing zero bytes end up in the last field.
                foreach (byte i in br_Output)
                {
                    if (i == 0x1C)
                    {
                        b.Append('|');
                    }
                    else
                    {
                        b.Append(fun_tran(i));
                    }
                }
                // The code page 936 decode of the same bytes is used only for the log and the
                // failure message, which keeps Chinese text readable there.
                Encoding code = Encoding.GetEncoding(936);

                GLog.WriteLog("返回信息：" + Util.ToHexString(br_Output));
                retData = code.GetString(br_Output, 0, br_Output.Length);
                GLog.WriteLog("返回信息(转换)：" + retData);
                string[] splitResult = b.ToString().Split('|');
                if (splitResult.Length == 0)
                {
                    bankParm.MessageText = "交易失败，返回参数有问题!";
                    return bankParm;
                }
                // Field 0 is the response code, and "00" is the only value treated as success.
                strRetCode = splitResult[0];
                if (strRetCode == "00")
                {
                    if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                    {
                        // Field 10 is the card number. It is trimmed, replaced by twenty 9s when
                        // empty, and cut to its first 19 characters when longer; for example a
                        // 21-character value keeps 19.
                        shangHum = splitResult[10].Trim();
                        if (shangHum.Length == 0)
                        {
                            shangHum = "99999999999999999999";
                        }
                        else if (shangHum.Length >= 19)
                        {
                            shangHum = shangHum.Substring(0, 19).Trim();
                        }
                        GLog.WriteLog("凭证号：" + splitResult[15] + "参考号：" + splitResult[18] + "交易日期：" + splitResult[16]);
                        // Fields 15, 16 and 18 give voucher, trade date and reference, and the
                        // date is cut to its first 8 characters. A reply with fewer than 19
                        // fields, or a date shorter than 8, makes these reads throw.
                        string voucherNo = splitResult[15];
                        string referenceNo = splitResult[18];
                        string tradeDate = splitResult[16].Substring(0, 8);
                        string Amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                        // Memo format is payType/voucher/reference/date/amount. The card refund
                        // path splits fields in exactly this order, so changing it changes what a
                        // reversal sends.
                        string memo = payType + "/" + voucherNo + "/" + referenceNo + "/" + tradeDate + "/" + Amount;
                        bankParm.Response = 1;
                        bankParm.CardNo = shangHum;
                        bankParm.Amount = input.Amount;
                        // ReferenceNo carries the voucher from field 15, not the reference from
                        // field 18; the reference is kept only inside Memo.
                        bankParm.ReferenceNo = voucherNo;
                        bankParm.PrintFile = lastprint;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = memo;
                        bankParm.MessageText = "";
                    }
                    else
                    {
                        // Sign-in, settlement, print and query successes carry no card, amount or
                        // memo, only the receipt path and the operator.
                        bankParm.Response = 1;
                        bankParm.CardNo = "";
                        bankParm.Amount = 0;
                        bankParm.ReferenceNo = "";
                        bankParm.PrintFile = lastprint;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        bankParm.Memo = "";
                        bankParm.MessageText = "";
                    }
                }
                else
                {
                    // On any code other than "00", the whole decoded reply becomes the message,
                    // not just the code.
                    bankParm.MessageText = "交易失败，响应码：" + retData;
                }
                return bankParm;
            }
            else if (transTypes == "02") //建行扫码
            {
                // QR route: pays and recovered-order queries run through the FrmManager_in dialog,
                // and refunds through an HTTP call.
                string strRetCode = string.Empty;
                bankParm.Response = 0;

                string shanghum = string.Empty;
                // Left-justifies PosID and OperID in 20-character fields. A trimmed value longer
                // than 20 gives Space a negative count, and it throws.
                string sysid = string.Concat(input.PosID.Trim(), Space(20 - input.PosID.Trim().Length));
                string cardNo = string.Concat(input.OperID.Trim(), Space(20 - input.OperID.Trim().Length));
                commonRetParam commonRetParam = new commonRetParam();

                string exedir = "";
                string print = "0";
                string strRetVal = string.Empty;
                string retData = string.Empty;

                // PayCode "11" on a pay looks up an earlier order in a file named after FlowNo in
                // the history folder under log. Its '|'-separated index 1 must equal the amount in
                // two-decimal form. Index 0 then becomes Memo, index 3 becomes PayCode, and the
                // call switches to the "M" query path.
                if (input.PayCode == "11" && ls_transType == "C")
                {
                    string Path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    string filePath = Path + "\\log\\UnionPayHistoryOrder\\" + input.FlowNo + ".txt";
                    if (File.Exists(filePath))
                    {
                        GLog.WriteLog("银联接口查询结果,小票号:" + input.FlowNo);
                        string value = BankIniFileHelper.Read(filePath).ToString();
                        string[] split = value.Split('|');
                        // The comparison is on text, so an Amount of 12.5 must match a stored
                        // "12.50".
                        if (input.Amount.ToString("F2") == split[1])
                        {
                            ls_transType = "M";
                            input.Memo = split[0];
                            input.PayCode = split[3];
                            GLog.WriteLog("银联接口查询结果,接口订单号" + input.Memo);
                        }
                        else
                        {
                            bankParm.MessageText = "金额不一样，无需异常订单查询！";
                            return bankParm;
                        }
                    }
                    else
                    {
                        bankParm.MessageText = "输入条码错误！";
                        return bankParm;
                    }
                }
                try
                {
                    switch (ls_transType)
                    {
                        case "C":
                            bankParm.TransType = TransType.Pay;
                            // Turns off the WinForms cross-thread control access check for the
                            // whole process before the dialog opens.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            int Consume_money = Convert.ToInt32(input.Amount * 100);
                            string amount = Consume_money.ToString().PadLeft(12, '0');

                            // The modal dialog runs the scanned payment. Its Ret is read after it
                            // closes, and Ret's status decides success further down.
                            FrmManager_in formPay = new FrmManager_in(input);
                            formPay.ShowDialog();

                            commonRetParam= formPay.Ret;
                            strRetVal = commonRetParam.Msg;
                            break;
                        case "D":
                        case "R":
                            GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");

                            bankParm.TransType = TransType.Return;
                            Dictionary<string,string> sf= new Dictionary<string, string>();
                            
                            #region//退货操作
                            try
                            {
                                string CCBLoveMerchantid = "";
                                string CCBLoveUserid = "";
                                string ccbOpttSign = "";
                                string ccbTradePwd = "";
                                string ccbRefundUrl = "";
                                // All six settings come from bankinfos310.ini in the startup
                                // folder. Without the file they stay empty, including the refund
                                // URL.
                                if (File.Exists(Application.StartupPath + "\\bankinfos310.ini"))
                                {
                                    print = IniReadValue("info", "print", Application.StartupPath + "\\bankinfos310.ini");
                                    CCBLoveMerchantid = IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos310.ini");
                                    CCBLoveUserid = IniReadValue("info", "operId", Application.StartupPath + "\\bankinfos310.ini");
                                    ccbOpttSign = IniReadValue("info", "sCertPassword", Application.StartupPath + "\\bankinfos310.ini");
                                    ccbTradePwd = IniReadValue("info", "trade_pwd", Application.StartupPath + "\\bankinfos310.ini");
                                    ccbRefundUrl = IniReadValue("info", "tkurl", Application.StartupPath + "\\bankinfos310.ini");
                                }
                                // Memo index 1 is the order reference from the QR pay success path
                                // (payType/reference/amount), trimmed. It serves as both the order
                                // number and the refund request number.
                                string[] str = input.Memo.Split('/');
                                shanghum = str[1].ToString().Trim();
                                CcbRefundReq reqData = new CcbRefundReq();
                                reqData.mch_id = CCBLoveMerchantid;
                                reqData.out_trade_no = shanghum;
                                reqData.out_request_no = shanghum;
                                // Two-decimal text, so 12.5 becomes "12.50".
                                reqData.refund_amount = input.Amount.ToString("F2");
                                reqData.oper_id = CCBLoveUserid;
                                reqData.cert_pwd = ccbOpttSign;
                                reqData.trade_pwd = ccbTradePwd;
                                string reqJson = HttpClient.SerializeObject(reqData);
                                // Only merchant, order and amount are logged, which keeps the
                                // passwords set above out of the log.
                                GLog.WriteLog("请求报文：" + reqData.mch_id + "/" + reqData.out_trade_no + "/" + reqData.refund_amount);
                                // The 20 passed here is HttpClient.HttpReqJson's timeout argument.
                                string retStr = HttpClient.HttpReqJson(ccbRefundUrl, reqJson, 20);
                                GLog.WriteLog("响应报文：" + retStr);
                                var retObj = HttpClient.DeserializeObject<CcbRefundRsp>(retStr);
                                // The reply must deserialize and carry code "1". Otherwise its
                                // msg, or an empty string, becomes the failure text.
                                if (retObj == null || string.IsNullOrWhiteSpace(retObj.code) || retObj.code != "1")
                                {
                                    bankParm.MessageText = "退款失败:" + (retObj == null ? "" : retObj.msg ?? "");
                                    GLog.WriteLog(bankParm.MessageText);
                                    return bankParm;
                                }
                                else
                                {
                                    string orgXml = retObj.org_xml;//请求返回的数据object
                                    GLog.WriteLog("org_xml：" + orgXml);
                                    XmlDocument xml = new XmlDocument();
                                    // LoadXml throws on a null or malformed org_xml, and the catch
                                    // below turns that into a refund error message.
                                    xml.LoadXml(orgXml);
                                    string returncode = "";
                                    string returnmsg = "";
                                    XmlNode xn = xml.SelectSingleNode("TX/RETURN_CODE");
                                    if (xn != null)
                                    {
                                        returncode = xn.InnerText;
                                    }
                                    xn = xml.SelectSingleNode("TX/RETURN_MSG");
                                    if (xn != null)
                                    {
                                        returnmsg = xn.InnerText;
                                    }
                                    // Only RETURN_CODE 000000 counts as refunded. A missing node
                                    // leaves the code empty, so it fails too.
                                    if (returncode != "000000")
                                    {
                                        bankParm.MessageText = "退款失败:" + (returnmsg ?? "");
                                        GLog.WriteLog(bankParm.MessageText);
                                        return bankParm;
                                    }
                                }
                            }
                            catch (Exception er)
                            {
                                // Any exception in the refund block is returned as a message
                                // rather than thrown, and the closing log marker is written first.
                                GLog.WriteLog("退款异常！" + er.Message);
                                bankParm.MessageText = "退款异常！" + er.Message;
                                GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                return bankParm;
                            }
                            #endregion
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            break;
                        case "M":
                            // Query for a recovered order: the same dialog runs with the caller's
                            // input switched to Query, and its status is checked the same way as
                            // for a pay.
                            bankParm.TransType = TransType.Query;
                            input.TransType = TransType.Query;
                            FrmManager_in formQuery = new FrmManager_in(input);
                            formQuery.ShowDialog();
                            commonRetParam = formQuery.Ret;
                            strRetVal = commonRetParam.Msg;
                            break;
                        default:
                            bankParm.MessageText = "没有此交易类型";
                            return bankParm;
                    }
                    try
                    {
                        if (File.Exists(exedir))
                        {
                            File.Delete(exedir);
                        }
                    }
                    catch (Exception err)
                    {
                        throw err;
                    }

                    // print is read again here because the pay and query paths never read it. A
                    // value of "1" lets the receipt file replace PrintFile.
                    if (File.Exists(Application.StartupPath + "\\bankinfos310.ini"))
                    {
                        print = IniReadValue("info", "print", Application.StartupPath + "\\bankinfos310.ini");
                    }
                    // Reaching here on "D" or "R" means the refund passed both the code and the
                    // RETURN_CODE checks.
                    if (ls_transType == "D" || ls_transType == "R")
                    {
                        bankParm.Response = 1;
                        bankParm.CardNo = "99999999999999999999";
                        bankParm.Amount = input.Amount;
                        bankParm.ReferenceNo = shanghum;
                        bankParm.PrintFile = exedir;
                        bankParm.OperID = input.OperID;
                        bankParm.OperName = input.OperName;
                        // The refund memo keeps only payType and order, which are the two fields
                        // WritePrintFiles reads.
                        bankParm.Memo = payType + "/" + shanghum;
                        bankParm.MessageText = "退款成功！";
                        // PrintFile switches to BankPrint.txt only when the receipt was written
                        // and printing is enabled.
                        if (WritePrintFiles(input, bankParm.Memo) && print == "1")
                        {
                            bankParm.PrintFile = "BankPrint.txt";
                        } 
                        return bankParm;
                    }
                    else
                    {
                        // Dialog status "02" is the only success. Any other status passes the
                        // dialog's message through, with Response left at 0.
                        if (commonRetParam.status == "02" )
                        {
                            string Amount = SISString.TryStr(Math.Round(SISString.TryDec(input.Amount), 2));
                            bankParm.Response = 1;
                            bankParm.CardNo = "99999999999999999999";
                            bankParm.Amount = input.Amount;
                            bankParm.ReferenceNo = strRetVal;
                            bankParm.OperID = input.OperID;
                            bankParm.PrintFile = exedir;
                            bankParm.OperName = input.OperName;
                            // Memo is payType/reference/amount, and the refund path above reads
                            // index 1 of this layout.
                            bankParm.Memo = payType + "/" + strRetVal+"/"+ Amount;
                            bankParm.MessageText = "付款成功！";
                            if (WritePrintFiles(input, bankParm.Memo) && print == "1")
                            {
                                bankParm.PrintFile = "BankPrint.txt";
                            }
                        }
                        else
                        {
                            bankParm.MessageText = commonRetParam.Msg;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Exceptions anywhere in the QR route, including those rethrown from file
                    // handling, come back as the message text.
                    bankParm.MessageText = e.Message;
                    return bankParm;
                }
                return bankParm;
            }
            return bankParm;
        }

        /// <summary>
        /// Certificate callback that accepts a server certificate only when the TLS policy check
        /// reported no error.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }


        /// <summary>
        /// Returns count spaces, so Space(6) gives six. PadLeft throws on a negative count.
        /// </summary>
        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Returns the last num characters, so ("ABCDEFG", 3) gives "EFG". A string of num
        /// characters or fewer comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int strLength = 0;
            if (str.Length > num)
            {
                strLength = str.Length - num;
                str = str.Substring(strLength, num);
            }
            return str;
        }



        /// <summary>
        /// 写外联文件
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input,string strPrint)
        {

            // Builds the receipt from strPrint split on '/'. Index 0 is printed as the remark and
            // index 1 as the serial number, so strPrint needs at least two fields. The merchant
            // number is read from bankinfos310.ini on every call.
            string strw = "\r\n\r\n";
            string[] Data = strPrint.Split('/');
            strw += "          银联签购单           \r\n";
            strw += "------------------------------\r\n";
            strw += "商户编号(TERMINAL NAME)：\r\n";
            strw += "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos310.ini") + "\r\n";
            strw += "操作员号(OPERATOR NO)：\r\n";
            strw += "　　" + input.OperID + "\r\n";
            strw += "交易类型(TRANS TYPE)：\r\n";
            // The type line follows input.TransType: Cancel and Return both print as a refund, and
            // every type other than these and Pay prints as other.
            if (input.TransType == TransType.Pay)
            {
                strw += "　　" + "消费付款" + "\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strw += "　　"   + "退款" + "\r\n";
            }
            else
            {
                strw += "　　" + "其它交易" + "\r\n";
            }
            strw += "交易流水号(VOUCHER NO)：\r\n";
            strw +=  "　　" + Data[1] + "\r\n";
            strw += "日期时间(DATE/TIME)：\r\n";
            strw += "　　" + input.OperDate + "\r\n";
            strw += "金额(AMOUNT)：\r\n";
            strw += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strw += "备注(REFERENCE)：\r\n";
            strw += "　　" + Data[0] + "\r\n";
            strw += "\r\n";
            strw += "------------------------------\r\n";
            FileStream fs1;
            try
            {
                // BankPrint.txt is opened relative to the current directory, overwritten each time
                // and written as GB2312 bytes. Any failure returns false, and the caller then
                // keeps its earlier PrintFile.
                fs1 = File.Open("BankPrint.txt", FileMode.Create);
                byte[] data = System.Text.Encoding.GetEncoding("GB2312").GetBytes(strw);
                fs1.Write(data, 0, data.Length);
                fs1.Flush();
                fs1.Close();
                fs1.Dispose();

            }
            catch (Exception er)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one key to bankinfos310.ini in the startup folder. The profile API creates the
        /// file or section when it is missing.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos310.ini");
        }
        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);
    }
}
