/*
 * Translates the host's bank requests into calls on one of two payment channels and maps the
 * replies back into a BankParm. Request turns the transaction type into a one-letter code and
 * hands it to CallMeth, which first picks between a card channel and a QR-code channel: for a sale
 * the cashier chooses in a dialog, and for a refund the first segment of the stored Memo decides.
 * The card channel builds a fixed-width request string for a native DLL and reads the reply at
 * fixed byte offsets. The QR channel either shows a payment form and reads its outcome from
 * bankinfos.ini, or sends an XML refund request over TCP. Successful sales and refunds store a
 * slash-separated Memo that a later refund splits again, so the Memo layouts written and read here
 * must stay in step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
namespace EVMETOR.UnionPay.BankInstance
{
    /// <summary>
    /// The TCP client and its streams are instance fields that every QR refund overwrites, so
    /// refunds running at the same time on one instance would share them.
    /// </summary>
    public class Bank260 : BankBase
    {
        /// <summary>
        /// Fields of one card-channel request. CallMeth pads each to a fixed width and joins them
        /// in declaration order, so the position of a field in the request string comes from the
        /// widths of all fields before it, and adding, removing or reordering one shifts every
        /// later field.
        /// </summary>
        public struct MIS_POS_STR
        {
            public string posid;
            public string operid;
            public string trans;
            public string amount;
            public string old_date;
            public string old_reference;
            public string old_trace;
            public string old_batch;
            public string old_auth;
            public string old_terno;
            public string szFenqiNum;
            public string szServiceNum;
            public string szGoodsNo;
            public string trk2;
            public string trk3;
            public string lrc;
            public string szOrderTrace;
            public string szPrefer;
            public string szRsv;
        }
        /// <summary>
        /// ns1 and ns2 both come from GetStream on the same tclient; one is used for writing and
        /// one for reading, and both are set anew on each QR refund.
        /// </summary>
        NetworkStream ns1;
        NetworkStream ns2;
        TcpClient tclient;
        private byte[] binary_data_1 = new byte[4096];

        /// <summary>
        /// Native entry point of the card channel: it receives the whole fixed-width request and
        /// fills the StringBuilder with the reply. CallMeth ignores the returned value and judges
        /// success only by the first two reply bytes.
        /// </summary>
        [DllImport("c:\\gmc\\MisPos.dll")]
        private static extern uint BankTrans(string ls_str_in,StringBuilder ls_str_out); //调用银行接口DLL

        
        /// <summary>
        /// Win32 INI access for bankinfos.ini, from which the QR sale result and the receipt's
        /// sysid are read.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
          
        /// <summary>
        /// Identifies this channel as code 260 and sets NeedRefNo to false.
        /// </summary>
        public Bank260()
        {
            BankCode = "260";
            BankName = "联迪V1.0.10+建行聚合支付+外联平台";
            NeedRefNo = false;
        }

        /// <summary>
        /// Reads one key with an empty default, so a missing file, section or key all yield an
        /// empty string; values longer than 254 characters are cut off by the 255-character buffer.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        /// <summary>
        /// 银行调用接口 Request
        /// 主调入口函数，将所有交易类型统一。
        /// </summary>
        /// <returns>去程序调用结构体</returns>
        public override BankParm Request(BankParm input)
        {
            // Return and Cancel share code R, and both print types share P; CallMeth later chooses
            // cancel or return from the original date. Code D is handled in CallMeth but never
            // produced here.
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input, "R");
                case TransType.Query:
                    return CallMeth(input, "I");
                case TransType.SignIn:
                    return CallMeth(input, "A");
                case TransType.PrintLast:
                case TransType.PrintTheTrans:
                    return CallMeth(input, "P");
                case TransType.Settle:
                    return CallMeth(input, "0");
                default:
                    return new BankParm() { MessageText = "没有此接口" };
            }
        }

        /// <summary>
        /// Response stays 0 unless the channel reports success, and most failures come back as
        /// MessageText rather than as exceptions.
        /// </summary>
        public  BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm() ;// out
            // bankNoPif selects the channel: 01 is the card DLL and 02 is QR. It stays 01 for
            // query, sign-in, print and settle, and for any chooser value other than the two
            // tested below.
            string bankNoPif = "01";
            if(ls_transType == "C")
            {
                // The chooser blocks until it is closed; an empty bankNo means the cashier
                // dismissed it.
                FrmBankchoose141 frmBankchoose = new FrmBankchoose141();
                frmBankchoose.ShowDialog();
                string bankNo = frmBankchoose.bankNo;
                if(string.IsNullOrEmpty(bankNo))
                {
                    output.MessageText = "收银员取消交易!";
                    return output;
                }
                if(bankNo == "银行卡")
                {
                    bankNoPif = "01";
                }
                else if (bankNo == "扫码支付")
                {
                    bankNoPif = "02";
                }
            }
            else if((ls_transType == "D")||(ls_transType == "R"))
            {
                // A Memo saved by an earlier card sale starts with 银联卡, while a QR Memo starts
                // with the order number, so the first segment tells the two channels apart.
                string[] ls_yuanlaigouma = input.Memo.Split('/');
                if(ls_yuanlaigouma[0] == "银联卡")
                {
                    bankNoPif = "01";
                }
                else
                {
                    bankNoPif = "02";
                }   
            }
            // Card channel: every field is space-filled, the ones this transaction uses are
            // overwritten, the whole string goes to the DLL in one call and the reply is parsed by
            // byte position.
            if(bankNoPif == "01")
            {
                MIS_POS_STR mis_input = new MIS_POS_STR();
                string ls_str_out = string.Empty;
                output.Response = 0;
                string strPay = string.Empty;
                // PosID and OperID are right-padded to 8 characters. A value longer than 8 after
                // trimming makes Space receive a negative count, and PadLeft then throws
                // ArgumentOutOfRangeException before any request is sent.
                string ls_posid = input.PosID.Trim() + Space(8 - input.PosID.Trim().Length);
                string ls_operid = input.OperID.Trim() + Space(8 - input.OperID.Trim().Length);
                string ls_lrc = "";
                // Builds the three-character lrc field from random digits. Next(9) yields 0 to 8,
                // so draws of 4, 0 and 7 give "407", and the digit 9 never appears.
                Random rd = new Random();
                while (ls_lrc.Length < 3)
                {
                    ls_lrc = ls_lrc + rd.Next(9).ToString();
                }
                mis_input.lrc = ls_lrc.ToString();
                mis_input.posid = ls_posid;
                mis_input.operid = ls_operid;

                // Print path for the card channel: it is deleted before each DLL call and returned
                // as PrintFile on success.
                string out_file = @"c:\gmc\P_TackSingle.txt";
                string ls_operdate = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString().PadLeft(2, '0') + DateTime.Now.Day.ToString().PadLeft(2, '0');
                ls_operdate = ls_operdate + DateTime.Now.Hour.ToString().PadLeft(2,'0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
                string ls_str_in = "".PadRight(12, '0') + "" ;
                string ls_refNo = "";
                string ls_recive = Util.Space(1024); 
                // The reply buffer is pre-filled with 1024 spaces, so it already holds 1024
                // characters when it is handed to the DLL.
                StringBuilder sb = new StringBuilder( Space(1024));
                {
                    // Each field starts as spaces of its fixed width, and the switch below
                    // overwrites only the ones a transaction needs. The widths add up to 606
                    // characters: 8+8+2+12+8+12+6+6+6+8+2+2+12+37+104+3+20+50+300.
                    mis_input.amount = Space(12).ToString();
                    mis_input.old_date = Space(8).ToString();
                    mis_input.old_reference = Space(12).ToString();
                    mis_input.old_trace = Space(6).ToString();
                    mis_input.old_batch = Space(6).ToString();
                    mis_input.old_auth = Space(6).ToString();
                    mis_input.old_terno = Space(8).ToString();
                    mis_input.szFenqiNum = Space(2).ToString();
                    mis_input.szServiceNum = Space(2).ToString();
                    mis_input.szGoodsNo = Space(12).ToString();
                    mis_input.trk2 = Space(37).ToString();
                    mis_input.trk3 = Space(104).ToString();
                    mis_input.szOrderTrace = Space(20).ToString();
                    mis_input.szPrefer = Space(50).ToString();
                    mis_input.szRsv = Space(300).ToString();

                    switch (ls_transType)
                    {
                        case "C":  //收银员交易
                            output.TransType = TransType.Pay;
                            // Amount is sent in cents as 12 digits: 12.34 becomes 1234 and then
                            // "000000001234".
                            int itmp = Convert.ToInt32(input.Amount * 100);
                            strPay = itmp.ToString().PadLeft(12, '0');
                            mis_input.amount = strPay;
                            mis_input.trans = "00";
                            break;
                        case "D":  //收银员交易
                        case "R":  //收银员交易
                                                    //先查询原订单信息，判断交易日期，
                                                    //交易日期为当天时调用原订单撤销功能
                                                    //交易日期非当天时调用原订单退货功能
                            DateTime now1 = DateTime.Now;
                            DateTime nowDate1 = now1.Date;
                            DateTime BankoldDate = input.OperDate.Date;
                            ls_operdate = BankoldDate.Year.ToString() +
                                           BankoldDate.Month.ToString().PadLeft(2, '0') +
                                           BankoldDate.Day.ToString().PadLeft(2, '0');
                            ls_operdate = ls_operdate +
                            BankoldDate.Hour.ToString().PadLeft(2, '0') +
                            BankoldDate.Minute.ToString().PadLeft(2, '0') +
                            BankoldDate.Second.ToString().PadLeft(2, '0');
                            // Both sides are midnight dates, so Days is 0 only when the original
                            // sale was today. That case becomes a cancel (trans 01) keyed by the
                            // original trace. Any other difference, including a negative one for a
                            // future OperDate, becomes a return (trans 02) keyed by reference
                            // number and date.
                            TimeSpan ss = nowDate1 - BankoldDate;
                            int ls_subdate = ss.Days;
                            itmp = Convert.ToInt32(input.Amount * 100);
                            strPay = itmp.ToString().PadLeft(12, '0');
                            if ((ls_subdate >= 0) && (ls_subdate < 1))//需要调用原撤销接口 
                            {
                                GLog.WriteLog("调用撤销接口");
                                output.TransType = TransType.Cancel;
                                mis_input.amount = strPay;
                                // Memo segment 1 is the system trace saved from the sale's reply,
                                // left-aligned in six characters.
                                string[] ls_yuanlaigouma = input.Memo.Split('/');
                                mis_input.trans = "01";
                                mis_input.old_trace = ls_yuanlaigouma[1].ToString().PadRight(6);
                                break;
                            }
                            else//需要调用原退货接口
                            {
                                GLog.WriteLog("调用退货接口");
                                output.TransType = TransType.Return;
                                mis_input.amount = strPay;
                                string[] ls_yuanlaigouma = input.Memo.Split('/');
                                mis_input.trans = "02";
                                // Segments 2 and 3 are the reference number and the 14-character
                                // date saved from the sale's reply; only the first eight date
                                // characters are sent.
                                mis_input.old_reference = ls_yuanlaigouma[2].ToString();
                                mis_input.old_date = ls_yuanlaigouma[3].ToString().Substring(0,8);       
                                break;
                            }
                        case "I":
                            output.TransType = TransType.Query;
                            mis_input.trans = "03";
                            break;
                        case "0":
                            output.TransType = TransType.Settle;
                            mis_input.trans = "06";
                            break;
                        case "P":
                            output.TransType = TransType.PrintLast;
                            mis_input.trans = "04";
                            // A non-empty ReferenceNo is passed through Util.fun with width 6 and
                            // filler '0'; an empty one sends 000000.
                            if (input.ReferenceNo.Length > 0)
                                mis_input.old_trace = Util.fun(input.ReferenceNo, 6, '0', true);
                            else
                                mis_input.old_trace = "000000";
                            break;
                        case "A":
                            output.TransType = TransType.SignIn;
                            mis_input.trans = "05";
                            break;
                        default:
                            output.MessageText = "没有此交易类型";
                            return output;
                    }

                    // This concatenation order is the wire layout and matches the struct's
                    // declaration order; the offsets used when reading the reply belong to a
                    // separate layout.
                    ls_str_in = mis_input.posid
                        + mis_input.operid
                        + mis_input.trans
                        + mis_input.amount
                        + mis_input.old_date
                        + mis_input.old_reference
                        + mis_input.old_trace
                        + mis_input.old_batch
                        + mis_input.old_auth
                        + mis_input.old_terno
                        + mis_input.szFenqiNum
                        + mis_input.szServiceNum
                        + mis_input.szGoodsNo
                        + mis_input.trk2
                        + mis_input.trk3
                        + mis_input.lrc
                        + mis_input.szOrderTrace
                        + mis_input.szPrefer
                        + mis_input.szRsv;

                    try
                    {
                        // An exception from the delete or the native call is logged, shown in a
                        // message box and returned as MessageText with Response 0.
                        if (File.Exists(out_file))
                        {
                            File.Delete(out_file);
                        }
                        GLog.WriteLog("请求：" + ls_str_in.ToString());
                        Bank260.BankTrans(ls_str_in, sb);
                        GLog.WriteLog("返回：" + sb.ToString());
                    }
                    catch (Exception ex)
                    {
                        GLog.WriteLog("异常：" + ex.Message);
                        MessageBox.Show(ex.Message);
                        output.MessageText = ex.Message;
                        return output;
                    }

                    ls_recive = sb.ToString();

                    string resultCode = "";
                    resultCode  =  ls_recive.Substring(0, 2);
                    // The reply is re-encoded to GB2312 so that offsets count bytes, not
                    // characters: a Chinese character before an offset takes two bytes. The result
                    // code is bytes 0-1 and the message is bytes 127-176. These reads sit outside
                    // the try block, so a reply too short for an offset throws to the caller.
                    System.Text.Encoding gb2312 = System.Text.Encoding.GetEncoding("GB2312");
                    byte[] ByteData = gb2312.GetBytes(ls_recive);
                    resultCode = gb2312.GetString(ByteData, 0, 2).Trim();
                    string ls_Result_str = gb2312.GetString(ByteData, 127, 50).Trim();
                    if (resultCode == "00") //收银员交易
                    {
                        if ((ls_transType == "C") || (ls_transType == "D") || (ls_transType == "R"))
                        {
                            // Bytes 6-35 hold the card number field. An empty or all-F field is
                            // replaced by nineteen 9s, and a value of 20 or more characters is cut
                            // to its first 20.
                            string ls_share = gb2312.GetString(ByteData, 6, 30).Trim(); 
                            if (ls_share.Length == 0 || ls_share == "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFF")
                                ls_share = "9999999999999999999";  
                            if(ls_share.Length>=20)
                            {
                                ls_share = ls_share.Substring(0, 20).Trim();  //订单号
                            }
                            // Trace (bytes 52-57), reference (58-69) and date (82-95) are joined
                            // behind 银联卡 into the Memo, and a later refund relies on this
                            // four-segment order.
                            string ls_systemTrace = gb2312.GetString(ByteData, 52, 6).Trim();  //流水号
                            string ls_refno = gb2312.GetString(ByteData, 58, 12).Trim();  //参考号
                            string ls_date = gb2312.GetString(ByteData, 82, 14).Trim();  //日期
                            string ls_TID = gb2312.GetString(ByteData, 177, 50).Trim();
                            string ls_Pay = "银联卡/" + ls_systemTrace + "/" + ls_refno + "/" + ls_date;

                            output.Response = 1;
                            output.CardNo = ls_share;  //流水号
                            output.Amount = input.Amount;
                            if (string.IsNullOrEmpty(ls_systemTrace)) //外联平台部分交易没有返回流水号
                            {
                                output.ReferenceNo = "123456";
                            }
                            else
                            {
                                output.ReferenceNo = ls_systemTrace;
                            }
                            output.PrintFile = out_file;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = ls_Pay;
                            output.MessageText = "";
                        }
                        else
                        {
                            // Query, settle, sign-in and print succeed with an empty card number,
                            // reference and Memo and a zero amount.
                            output.Response = 1;
                            output.CardNo = "";  //流水号
                            output.Amount = 0M;
                            output.ReferenceNo = "";
                            output.PrintFile = out_file;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }
                    }
                    else
                    {
                        // The failure text joins the two-byte code and the trimmed reply message:
                        // code 55 with message X gives 交易失败，响应码：55X.
                        output.MessageText = "交易失败，响应码：" + resultCode + ls_Result_str;
                    }
                }
                return output;
            }
            else  if (bankNoPif == "02") //扫码支付
            {
                string ls_api_result_str =string.Empty;
                output.Response = 0;
                string strPay = string.Empty;
                string ls_posid = input.PosID.Trim() + Space(20 - input.PosID.Trim().Length);
                string ls_operid = input.OperID.Trim() + Space(20 - input.OperID.Trim().Length);

                // This is a relative path, so the QR receipt is written to and deleted from the
                // process's current directory, while bankinfos.ini is addressed under
                // Application.StartupPath.
                string out_file = "BankPrint.txt";

                // jg holds the QR result code. Its default "0" is shorter than two characters, so
                // if bankinfos.ini is missing the sale is treated as failed.
                string jg = "0";
                string strPrint = string.Empty;
                try
                {
                    string orderno = "";
                    string type = "";
                    string returnmsg = "";
                    // Clearing the result keys before each transaction keeps a previous
                    // transaction's outcome from being read as this one's.
                    IniWriteValue("info", "jg", "");
                    IniWriteValue("info", "orderno", "");
                    IniWriteValue("info", "type", "");
                    IniWriteValue("info", "returnmsg", "");
                    switch (ls_transType)
                    {
                        case "C":  //收银员交易
                            output.TransType = TransType.Pay;
                            // CheckForIllegalCrossThreadCalls is static, so cross-thread checks on
                            // controls are turned off for the whole process, not only for this
                            // form.
                            Control.CheckForIllegalCrossThreadCalls = false;
                            int itmp = Convert.ToInt32(input.Amount*100);
                            strPay = itmp.ToString().PadLeft(12,'0');
                            // The form is shown modally. The sale's outcome is not taken from the
                            // form object but read back from bankinfos.ini after the form closes.
                            FrmPayFlb259 frmpaySel = new FrmPayFlb259(input.Amount);
                            frmpaySel.ShowDialog();
                            break;
                        case "D":  //收银员交易
                        case "R":  //收银员交易
                            GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");
                            output.TransType = TransType.Return;
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            try
                            {
                                // The QR Memo has the form order/typecode/typename, built at the
                                // sale below. Segment 0 is the order sent for refund, and segments
                                // 1 and 2 are the payment type code and name carried into the new Memo.
                                string[] ls_yuanlaigouma = input.Memo.Split('/');
                                strPrint = ls_yuanlaigouma[0].ToString().Trim();
                                type = ls_yuanlaigouma[1].ToString().Trim() + "/" + ls_yuanlaigouma[2].ToString().Trim();
                                GLog.WriteLog("退款原订单号：" + strPrint);
                                // Settings.properties must provide ip, port, CUST_ID, USER_ID and
                                // PASSWORD. A missing key throws KeyNotFoundException, which the
                                // catch below turns into a 退款异常 message.
                                dict = Util.loadCfg("Settings.properties");
                                tclient = new TcpClient();
                                tclient.Connect(dict["ip"].ToString().Trim(), Convert.ToInt32(dict["port"].ToString().Trim()));
                                // Connect throws on failure, which the catch below reports; this
                                // check covers a client that is not connected after Connect
                                // returns.
                                if (!tclient.Connected)
                                {
                                    GLog.WriteLog("建立Socket通信失败！");
                                    output.MessageText = "建立Socket通信失败！";
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return output;
                                }
                                ns1 = tclient.GetStream();
                                ns2 = tclient.GetStream();
                                // REQUEST_SN is the local time as 14 digits in yyyyMMddHHmmss
                                // form, and MONEY uses two decimals, so 12.5 is sent as 12.50.
                                string date = DateTime.Now.ToString("yyyyMMddHHmmss");
                                StringBuilder sb = new StringBuilder();
                                date = DateTime.Now.ToString("yyyyMMddHHmmss");
                                sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                sb.Append("<TX>");
                                sb.Append("<REQUEST_SN>" + date + "</REQUEST_SN>");
                                sb.Append("<CUST_ID>" + dict["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                sb.Append("<USER_ID>" + dict["USER_ID"].ToString().Trim() + "</USER_ID>");
                                sb.Append("<PASSWORD>" + dict["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                sb.Append("<TX_CODE>5W1004</TX_CODE>");
                                sb.Append("<LANGUAGE>CN</LANGUAGE>");
                                sb.Append("<TX_INFO>");
                                sb.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                sb.Append("<ORDER>" + strPrint + "</ORDER>");
                                sb.Append("</TX_INFO>");
                                sb.Append("</TX>");
                                byte[] b1 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                                // Sending may take up to 1 second; each read of the reply below
                                // may wait up to 10 seconds.
                                tclient.SendTimeout = 1000;
                                ns1.Write(b1, 0, b1.Length);
                                // Only the log copy has the password element replaced with
                                // asterisks; the bytes already sent are unchanged.
                                GLog.WriteLog("向服务发送消息：" + sb.ToString().Replace("<PASSWORD>" + dict["PASSWORD"].ToString().Trim() + "</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                                string xmlstr = string.Empty;
                                Byte[] readBytes = new byte[1024];
                                ns2.ReadTimeout = 10000;//设置读超时为10秒
                                // Reads are repeated until the closing </TX> arrives or the
                                // connection closes. Each read waits up to 10 seconds.
                                MemoryStream msReply = new MemoryStream();
                                int size;
                                while ((size = ns2.Read(readBytes, 0, 1024)) > 0)
                                {
                                    msReply.Write(readBytes, 0, size);
                                    xmlstr = System.Text.Encoding.GetEncoding("GB2312").GetString(msReply.ToArray());
                                    if (xmlstr.TrimEnd().EndsWith("</TX>"))
                                        break;
                                }
                                tclient.Close();
                                xmlstr = System.Text.Encoding.GetEncoding("GB2312").GetString(msReply.ToArray());
                                GLog.WriteLog("服务响应数据：" + xmlstr);
                                XmlDocument xmlDoc = new XmlDocument();
                                // With XmlResolver set to null, LoadXml resolves no external
                                // entities or DTDs.
                                xmlDoc.XmlResolver = null;
                                xmlDoc.LoadXml(xmlstr);
                                XmlNode node;
                                // SelectSingleNode returns null when an element is absent, and
                                // reading InnerText then throws, which the catch below reports. A
                                // RETURN_CODE other than 000000 ends the refund with RETURN_MSG as
                                // the message.
                                node = xmlDoc.SelectSingleNode("TX/RETURN_CODE");
                                if (node.InnerText != "000000")
                                {
                                    node = xmlDoc.SelectSingleNode("TX/RETURN_MSG");
                                    GLog.WriteLog("单笔退款失败，原因：" + node.InnerText);
                                    output.MessageText = "单笔退款失败，原因：" + node.InnerText;
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return output;
                                }
                                // On success, ORDER_NUM from the reply replaces the original order
                                // in strPrint and becomes the first Memo segment of the refund.
                                node = xmlDoc.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                strPrint = node.InnerText;
                            }
                            catch (Exception e)
                            {
                                // Closes the connection if the failure came after connecting, then
                                // reports the error without throwing.
                                if (tclient != null && tclient.Connected)
                                {
                                    tclient.Close();
                                }
                                GLog.WriteLog("退款异常！" + e.Message);
                                output.MessageText = "退款异常！" + e.Message;
                                GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                return output;
                            }
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            break;
                        default:
                            output.MessageText = "没有此交易类型";
                            return output;
                    }
                    try
                    {
                        // BankPrint.txt is deleted before a new receipt is written; a failure here
                        // is rethrown into the outer catch and becomes MessageText.
                        if (File.Exists(out_file))
                        {
                            File.Delete(out_file);
                        }
                    }
                    catch (Exception exx)
                    {
                        throw exx;
                    }
                    // Refunds that reach this point succeeded. Fixed placeholder card and
                    // reference numbers are returned, and Memo keeps the order/code/name layout,
                    // so the refund's own Memo splits the same way.
                    if ((ls_transType == "D") || (ls_transType == "R"))
                    {
                        output.Response = 1;
                        output.CardNo = "99999999999999999999";  //流水号
                        output.Amount = input.Amount;
                        output.ReferenceNo = "123456";
                        output.PrintFile = out_file;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = strPrint + "/" + type;
                        output.MessageText = "";
                        // WritePrintFiles reads segment 1 of this Memo as the type code for the
                        // receipt.
                        if (WritePrintFiles(input, output.Memo))
                        {
                            output.PrintFile = "BankPrint.txt";
                        }
                        return output;
                    }

                    //收银员交易
                    String jy_status = "";
                    // Reads the sale result from bankinfos.ini: the jg result code, orderno, type,
                    // returnmsg and the print flag.
                    if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                    {
                        jg = IniReadValue("info", "jg", Application.StartupPath + "\\bankinfos.ini");
                        orderno = IniReadValue("info", "orderno", Application.StartupPath + "\\bankinfos.ini");
                        type = IniReadValue("info", "type", Application.StartupPath + "\\bankinfos.ini");
                        returnmsg = IniReadValue("info", "returnmsg", Application.StartupPath + "\\bankinfos.ini");
                        jy_status = IniReadValue("info", "print", Application.StartupPath + "\\bankinfos.ini");
                    }
                    // A result code shorter than two characters, including the empty value left by
                    // the clearing step, ends the sale with returnmsg as the message.
                    if (jg.Length < 2)
                    {
                        output.MessageText = returnmsg;
                        return output;
                    }
                    if (jg.Substring(0, 2) == "00") //收银员交易
                    {
                        if (ls_transType == "C")
                        {
                            output.Response = 1;
                            output.CardNo = "99999999999999999999";  //流水号
                            output.Amount = input.Amount;
                            output.ReferenceNo = "123456";
                            output.PrintFile = out_file;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            // orderno must contain a slash followed by a type code: 2, 3, 1 and 4
                            // map to 微信, 支付宝, 其它扫码 and 银联扫码, and an unknown code keeps the type
                            // read from the INI file. Without a slash, ordernopif[1] throws and
                            // the outer catch returns the message. For example, orderno "A/2"
                            // gives Memo "A/2/微信".
                            string[] ordernopif = orderno.Split('/');
                            if (ordernopif[1] == "2")
                            {
                                type = "微信";
                            }
                            else if (ordernopif[1] == "3")
                            {
                                type = "支付宝";
                            }
                            else if (ordernopif[1] == "1")
                            {
                                type = "其它扫码";
                            }
                            else if (ordernopif[1] == "4")
                            {
                                type = "银联扫码";
                            }
                            output.Memo = orderno + '/' + type;
                            output.MessageText = "";
                            // WritePrintFiles is evaluated first, so the receipt file is written
                            // even when the print flag is not 1; the flag only guards the
                            // assignment.
                            if ((WritePrintFiles(input, output.Memo)) && (jy_status == "1"))
                            {
                                output.PrintFile = "BankPrint.txt";
                            }
                        }
                        else
                        {
                            output.Response = 1;
                            output.CardNo = "";  //流水号
                            output.Amount = 0M;
                            output.ReferenceNo = "";
                            output.PrintFile = out_file;
                            output.OperID = input.OperID;
                            output.OperName = input.OperName;
                            output.Memo = "";
                            output.MessageText = "";
                        }
                    }
                    else
                    {
                        output.MessageText = "交易失败，响应码：" + returnmsg;
                    }

                }
                catch (Exception ex)
                {
                    // Any exception in the QR path, including one rethrown from the file delete,
                    // ends the call with its message and Response 0.
                    output.MessageText = ex.Message;
                    return output;
                }
                return output;
            }
            else
            {
                return output;
            }
           
        }

        //重写服务器响应的证书
        private static Boolean RemoteCertificateValidate(object sender, X509Certificate cert, X509Chain chain, SslPolicyErrors error)
        {
            return error == SslPolicyErrors.None;
        }


        /// <summary>
        /// Returns count spaces. Zero gives an empty string, and a negative count throws
        /// ArgumentOutOfRangeException from PadLeft.
        /// </summary>
        protected string Space(int count)
        {
            string sp = string.Empty.PadLeft(count, ' ');
            return sp;
        }
        /// <summary>
        /// Returns the last num characters, so ("ABCDEFG", 3) gives "EFG"; a string no longer than
        /// num comes back unchanged.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int bgnum = 0;
            if (str.Length > num)
            {
                bgnum = str.Length - num;
                str = str.Substring(bgnum, num);
            }
            return str;
        }
        /// <summary>
        /// Builds a text receipt from the order number (Memo segment 0) and type code (segment 1)
        /// and writes it as GB2312 to BankPrint.txt, returning false only when writing fails. The
        /// split and the segment read happen before the try block, so a Memo without a slash throws
        /// instead of returning false.
        /// </summary>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
                string prints = "\r\n\r\n";
                string strType = "";
                string[] ordernopif = strPrint.Split('/');
                if (ordernopif[1] == "2")
                {
                    strType = "微信";
                }
                else if (ordernopif[1] == "3")
                {
                    strType = "支付宝";
                }
                else if (ordernopif[1] == "1")
                {
                    strType = "其它扫码";
                }
                else if (ordernopif[1] == "4")
                {
                    strType = "银联扫码";
                }
                prints = prints + "          银联签购单           " + "\r\n"; 
                prints = prints + "------------------------------" + "\r\n";
                prints = prints + "商户编号(TERMINAL NAME)：" + "\r\n";
                // The merchant line comes from the sysid key of bankinfos.ini; an absent key
                // prints an empty line.
                prints = prints + "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
                prints = prints + "操作员号(OPERATOR NO)：" + "\r\n";
                prints = prints + "　　" + input.OperID + "\r\n";
                prints = prints + "交易类型(TRANS TYPE)：" + "\r\n";
                // The label follows the incoming request's TransType, so both Cancel and Return
                // print as a refund.
                if (input.TransType == TransType.Pay)
                {
                    prints = prints + "　　消费付款" + "\r\n";
                }
                else if ((input.TransType == TransType.Cancel) || (input.TransType == TransType.Return))
                {
                    prints = prints + "　　退款" + "\r\n";
                }
                else
                {
                    prints = prints + "　　其它交易" + "\r\n";
                }
                prints = prints + "交易流水号(VOUCHER NO)：" + "\r\n"; //商场流水号
                prints = prints + "　　" + ordernopif[0] + "\r\n";
                prints = prints + "日期时间(DATE/TIME)：" + "\r\n";
                // OperDate is printed in its default string form, which depends on the current
                // culture.
                prints = prints + "　　" + input.OperDate + "\r\n";
                prints = prints + "金额(AMOUNT)：" + "\r\n";
                prints = prints + "　　" + input.Amount.ToString("0.00") + "\r\n";
                prints = prints + "备注(REFERENCE)：" + "\r\n";
                prints = prints + "　　" + strType + "\r\n";
                prints = prints + "\r\n";
                prints = prints + "------------------------------" + "\r\n";
            try
            {
                // FileMode.Create truncates an existing file, so each receipt replaces the
                // previous one.
                FileStream fs1 = File.Open("BankPrint.txt", FileMode.Create);
                byte[] byData1 = System.Text.Encoding.GetEncoding("GB2312").GetBytes(prints);
                fs1.Write(byData1, 0, byData1.Length);
                fs1.Flush();
                fs1.Close();
                fs1.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes one key to bankinfos.ini in the application's start-up folder; an empty Value
        /// stores an empty entry, which is how results are cleared before a QR transaction.
        /// </summary>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }
    }

}
