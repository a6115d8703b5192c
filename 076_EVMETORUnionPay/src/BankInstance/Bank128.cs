/*
 * Handles pay and refund for an aggregated payment tender, using two separate routes. A payment
 * (code "C") clears four result keys in bankinfos.ini, then starts an external helper executable
 * with the amount and waits for it to exit. It then reads the result code, order number, channel
 * type and message back from those keys; a result code starting with "00" counts as success. A
 * refund (codes "R" and "D") skips the helper and sends an XML request over TCP to the host and
 * port in Settings.properties; it accepts only RETURN_CODE "000000" and takes the new order number
 * from the reply. Both success paths fill the reply and write a GB2312 receipt to BankPrint.txt.
 */
using System.Text;
using System.Xml;//引入xml的命名空间
using System;
using System.IO;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.InteropServices;  // 引入DllImport属性所在的命名空间
using System.Diagnostics;
using System.Collections.Generic;

namespace EVMETOR.UnionPay.BankInstance
{

    /// <summary>
    /// 建行 聚合支付V1.4+外联平台V5.9
    /// </summary>
    public class Bank128 : BankBase
    {
        #region 获取Ini配置文件的值
        [DllImport("kernel32")]//返回0表示失败，非0为成功
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        [DllImport("kernel32.dll")]
        private static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 读ini文件
        /// </summary>
        /// <param name="Section">区域</param>
        /// <param name="Key">键</param>
        /// <param name="filepath">路径</param>
        /// <returns></returns>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // Reads one key through the Win32 profile API into a 255-character buffer; a missing
            // key or file yields the empty default, and longer values are cut to 254 characters.
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        #endregion

        public Bank128()
        {
            this.BankCode = "128";
            this.BankName = "建行聚合支付V1.4+外联平台V5.9";
            // Tells the shared base that this tender does not need a reference number from the
            // caller for its transactions.
            this.NeedRefNo = false;
        }
        /// <summary>
        /// ns1 is used for writing the request and ns2 for reading the reply; both are taken from
        /// the same TcpClient.
        /// </summary>
        private NetworkStream ns1;
        private NetworkStream ns2;
        /// <summary>
        /// A new client is created for each refund and closed after the reply is read or in the
        /// exception handler.
        /// </summary>
        private TcpClient tclient;
        byte[] binary_data_1 = new byte[1024 * 4];

        /// <summary>
        /// Pay maps to "C", and both Return and Cancel map to the refund code "R". There is no try
        /// here, because CallMeth catches its own exceptions.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay: //付款
                    return CallMeth(input, "C");
                case TransType.Return: //退货
                case TransType.Cancel: //撤销
                    return CallMeth(input, "R");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }
        /// <summary>
        /// 统一入口
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm output = new BankParm();
            string ls_refNo = string.Empty;
            // Response stays 0 on every early return, so only the success branches further down
            // report 1.
            output.Response = 0;

            try
            {
                // The result keys are cleared before every call. For a payment, the values read
                // after the helper exits therefore cannot be left over from an earlier
                // transaction.
                IniWriteValue("info", "jg", "");
                IniWriteValue("info", "orderno", "");
                IniWriteValue("info", "type", "");
                IniWriteValue("info", "returnmsg", "");
                string filePath = string.Empty;
                switch (ls_transType)
                {
                    case "C":
                        output.TransType = TransType.Pay;
                        // This is a static WinForms setting, so from this point on it turns off
                        // cross-thread checks for every control in the process.
                        Control.CheckForIllegalCrossThreadCalls = false;

                        // Converts to cents padded to twelve digits, for example 12.34 becomes
                        // 1234 and then "000000001234".
                        string transAmt = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(12, '0');
                        filePath = Application.StartupPath + "\\sissylpay.exe";

                        // A missing helper ends the payment before anything external is started.
                        if (!File.Exists(filePath))
                        {
                            output.MessageText = "缺少sissylpay.exe文件";
                            return output;
                        }
                        break;
                    case "D":
                    case "R":
                        GLog.WriteLog("退款开始-----------------------------------------------------------------------------------------------------------------------------------");
                        output.TransType = TransType.Return;
                        Dictionary<string, string> cfg = new Dictionary<string, string>();
                        try
                        {
                            // The original order number is the first '/'-separated field of Memo,
                            // for example "ORD1/999" gives "ORD1". A null Memo throws, and the
                            // catch below handles it.
                            string[] memo = input.Memo.Split(new char[] { '/' }); ;
                            ls_refNo = memo[0].ToString().Trim();//原交易订单号
                            GLog.WriteLog("退款原订单号：" + ls_refNo);
                            // The keys ip, port, CUST_ID, USER_ID and PASSWORD must all exist; a
                            // missing key makes the dictionary indexer throw, and the catch below
                            // handles it.
                            cfg = Util.loadCfg("Settings.properties");
                            tclient = new TcpClient();
                            // Connect throws when the host cannot be reached, so the Connected
                            // check below only covers a client that returns without connecting.
                            tclient.Connect(cfg["ip"].ToString().Trim(), Convert.ToInt32(cfg["port"].ToString().Trim()));//外联服务IP+端口
                            if (!tclient.Connected)
                            {
                                GLog.WriteLog("建立Socket通信失败！");
                                output.MessageText = "建立Socket通信失败！";
                                GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                return output;
                            }
                            else
                            {
                                this.ns1 = tclient.GetStream();
                                this.ns2 = tclient.GetStream();
                                // The request serial number is the local time to the second as a
                                // 14-digit string; it is generated again just before the request
                                // is built.
                                string REQUEST_SN = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                StringBuilder sbSend = new StringBuilder();
                                //发送退款请求
                                REQUEST_SN = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                                sbSend.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");
                                sbSend.Append("<TX>");
                                sbSend.Append("<REQUEST_SN>" + REQUEST_SN + "</REQUEST_SN>");
                                sbSend.Append("<CUST_ID>" + cfg["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                                sbSend.Append("<USER_ID>" + cfg["USER_ID"].ToString().Trim() + "</USER_ID>");
                                sbSend.Append("<PASSWORD>" + cfg["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                                sbSend.Append("<TX_CODE>5W1004</TX_CODE>");
                                sbSend.Append("<LANGUAGE>CN</LANGUAGE>");
                                sbSend.Append("<TX_INFO>");
                                // The refund amount is sent in plain decimal form with two places,
                                // for example 12.5 becomes "12.50".
                                sbSend.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                                sbSend.Append("<ORDER>" + ls_refNo + "</ORDER>");
                                sbSend.Append("</TX_INFO>");
                                sbSend.Append("</TX>");

                                // The bytes use GB2312 to match the encoding declared in the XML
                                // prolog.
                                byte[] data1 = Encoding.GetEncoding("GB2312").GetBytes(sbSend.ToString());
                                // Allows one second for each send before a timeout exception,
                                // which the catch below handles.
                                tclient.SendTimeout = 1000;
                                ns1.Write(data1, 0, data1.Length);
                                // The regex masks the password element before the request is
                                // logged.
                                GLog.WriteLog("向服务发送消息：" + System.Text.RegularExpressions.Regex.Replace(sbSend.ToString(), "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                                string responseData = String.Empty;
                                byte[] responseBytes = new byte[1024];//定义接收Byte数组
                                ns2.ReadTimeout = 10000;
                                // Reads in chunks of at most 1024 bytes, each with a 10 s timeout,
                                // until the closing </TX> arrives or the connection closes.
                                MemoryStream msResp = new MemoryStream();
                                int bytesRead;
                                while ((bytesRead = ns2.Read(responseBytes, 0, 1024)) > 0)
                                {
                                    msResp.Write(responseBytes, 0, bytesRead);
                                    // The whole buffer is decoded on each pass, so a closing tag
                                    // split across two reads is still found; TrimEnd lets trailing
                                    // whitespace or a newline follow it.
                                    if (Encoding.GetEncoding("GB2312").GetString(msResp.ToArray()).TrimEnd().EndsWith("</TX>")) break;
                                }
                                tclient.Close();
                                responseData = Encoding.GetEncoding("GB2312").GetString(msResp.ToArray());

                                GLog.WriteLog("服务响应数据：" + responseData);
                                XmlDocument xml = new XmlDocument();
                                // With no resolver, the parser loads no external resources named
                                // in the server reply.
                                xml.XmlResolver = null;
                                xml.LoadXml(responseData);
                                XmlNode node;

                                // SelectSingleNode returns null when an element is absent, and
                                // reading InnerText then throws; the catch below turns that into a
                                // refund error.
                                node = xml.SelectSingleNode("TX/RETURN_CODE");
                                if (node.InnerText != "000000")
                                {
                                    node = xml.SelectSingleNode("TX/RETURN_MSG");
                                    GLog.WriteLog("单笔退款失败，原因：" + node.InnerText);
                                    output.MessageText = "单笔退款失败，原因：" + node.InnerText;
                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    return output;//退款失败
                                }
                                else
                                {
                                    // On success, the refund's own ORDER_NUM replaces the original
                                    // order number and later becomes ReferenceNo and the start of
                                    // Memo.
                                    node = xml.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                                    ls_refNo = node.InnerText;

                                    GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                                    // Leaves the switch and carries on to receipt preparation with
                                    // the refund result.
                                    break;
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // The client is closed only if it is still connected when the
                            // exception arrives.
                            if (tclient != null && tclient.Connected)
                            {
                                tclient.Close();
                            }
                            GLog.WriteLog("退款异常！" + e.Message);
                            output.MessageText = "退款异常！" + e.Message;
                            GLog.WriteLog("退款结束-----------------------------------------------------------------------------------------------------------------------------------");
                            return output;
                        }

                    default:
                        output.MessageText = "没有此交易类型";
                        return output;
                }

                #region 开始交易
                // Only a payment runs the helper, passing the amount with two decimals.
                // WaitForExit has no timeout, so the calling thread blocks until the helper ends.
                if (ls_transType == "C")
                {
                    ProcessStartInfo proc = new ProcessStartInfo();
                    proc.FileName = filePath;
                    proc.Arguments = input.Amount.ToString("0.00");

                    Process p = new Process();
                    p.StartInfo = proc;
                    p.Start();
                    p.WaitForExit();
                    p.Dispose();
                }
                #endregion

                #region 后准备
                string printfileName = "BankPrint.txt";
                try
                {
                    // The old receipt is deleted before a new one is written. A delete failure is
                    // rethrown to the outer catch, which returns its message with Response 0.
                    if (File.Exists(printfileName))
                    {
                        File.Delete(printfileName);
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                #endregion

                #region 处理下一步动作
                // Refunds end here with a fixed 20-digit card number. PrintFile is already set to
                // the receipt name before WritePrintFiles runs.
                if (ls_transType == "D" || ls_transType == "R")
                {
                    output.Response = 1;
                    output.CardNo = "99999999999999999999";
                    output.Amount = input.Amount;
                    output.ReferenceNo = ls_refNo;
                    output.PrintFile = printfileName;
                    output.OperID = input.OperID;
                    output.OperName = input.OperName;
                    // Memo becomes "<order>/999". When it is passed to WritePrintFiles, "999"
                    // matches no channel code, so the receipt's remark line is blank.
                    output.Memo = ls_refNo + "/" + 999;
                    output.MessageText = "";//交易成功
                    if (WritePrintFiles(input, output.Memo))
                    {
                        output.PrintFile = "BankPrint.txt";
                    }
                    return output;
                }

                string jg = "";
                string orderno = "";
                string type = "";
                string returnmsg = "";
                // If the ini file is absent, all four values stay empty and the length check below
                // reports failure with an empty message.
                if (File.Exists(Application.StartupPath + "\\bankinfos.ini"))
                {

                    jg = IniReadValue("info", "jg", Application.StartupPath + "\\bankinfos.ini");
                    orderno = IniReadValue("info", "orderno", Application.StartupPath + "\\bankinfos.ini");
                    type = IniReadValue("info", "type", Application.StartupPath + "\\bankinfos.ini");
                    returnmsg = IniReadValue("info", "returnmsg", Application.StartupPath + "\\bankinfos.ini");

                }
                // A result code shorter than two characters, such as "" or "0", is treated as
                // failure and returns the helper's message.
                if (jg.Length < 2)
                {
                    output.MessageText = returnmsg;
                    return output;
                }
                // Only the first two characters are compared, so any code beginning "00" counts as
                // success.
                if (jg.Substring(0, 2) == "00")
                {
                    if (ls_transType == "C")
                    {
                        output.Response = 1;
                        output.CardNo = "99999999999999999999";
                        output.Amount = input.Amount;
                        output.ReferenceNo = orderno;
                        output.PrintFile = printfileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = orderno + "/" + 999;
                        output.MessageText = "";//交易成功
                        // The receipt names the channel from the helper's type key; Memo keeps
                        // the "999" suffix.
                        if (WritePrintFiles(input, orderno + "/" + type))
                        {
                            output.PrintFile = "BankPrint.txt";
                        }
                    }
                    else
                    {
                        output.Response = 1;
                        output.CardNo = "";
                        output.Amount = 0;
                        output.ReferenceNo = "";
                        output.PrintFile = printfileName;
                        output.OperID = input.OperID;
                        output.OperName = input.OperName;
                        output.Memo = "";
                        output.MessageText = "";//交易成功
                    }
                }
                else
                {
                    // Any code not starting with "00" leaves Response at 0 and shows the helper's
                    // message.
                    output.MessageText = "交易失败，响应码：" + returnmsg;
                }
                #endregion
            }
            catch (Exception e)
            {
                output.MessageText = e.Message;
                return output;
            }
            return output;
        }

        /// <summary>
        /// Matches the shape of a .NET certificate validation callback. It accepts a server
        /// certificate only when the SSL policy errors are None.
        /// </summary>
        private static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert,
        System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            //对服务器证书进行有效性校验
            return error == System.Net.Security.SslPolicyErrors.None;
        }

        protected string Space(int count)
        {
            // Builds count spaces, for example 3 gives "   "; a negative count makes PadLeft throw
            // ArgumentOutOfRangeException.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        /// <summary>
        /// Keeps the last num characters, for example "123456" with 4 gives "3456"; a string no
        /// longer than num is returned as it is.
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int i = 0;
            if (str.Length > num)
            {
                i = str.Length - num;
                str = str.Substring(i, num);
            }
            return str;
        }
        /// <summary>
        /// 打印文件
        /// </summary>
        /// <param name="input"></param>
        /// <param name="strPrint"></param>
        /// <returns></returns>
        public bool WritePrintFiles(BankParm input, string strPrint)
        {
            string str = "\r\n\r\n";
            string qdyy = "";
            string[] list = strPrint.Split(new char[] { '/' });
            if (list[1] == "2")
            {
                qdyy = "微信";
            }
            else if (list[1] == "3")
            {
                qdyy = "支付宝";
            }
            else if (list[1] == "1")
            {
                qdyy = "龙支付";
            } else if (list[1] == "4")
            {
                qdyy = "银联钱包";
            }
            str = str + "          银联签购单           \r\n";
            str = str + "------------------------------\r\n";
            str = str + "商户编号(TERMINAL NAME)：\r\n";
            // The merchant line prints sysid from bankinfos.ini in the startup folder.
            str = str + "　　" + IniReadValue("info", "sysid", Application.StartupPath + "\\bankinfos.ini") + "\r\n";
            str = str + "操作员号(OPERATOR NO)：\r\n";
            str = str + "　　" + input.OperID + "\r\n";
            str = str + "交易类型(TRANS TYPE)：\r\n";

            if (input.TransType == TransType.Pay)
            {
                str = str + "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                str = str + "　　退款\r\n";
            }
            else
            {
                str = str + "　　其它交易\r\n";
            }
            str = str + "交易流水号(VOUCHER NO)：\r\n";
            str = str + "　　" + list[0] + "\r\n";
            str = str + "日期时间(DATE/TIME)：\r\n";
            str = str + "　　" + input.OperDate + "\r\n";
            str = str + "金额(AMOUNT)：\r\n";
            str = str + "　　" + input.Amount.ToString("0.00") + "\r\n";
            str = str + "备注(REFERENCE)：\r\n";
            str = str + "　　" + qdyy + "\r\n";
            str = str + "\r\n";
            str = str + "------------------------------\r\n";


            try
            {

                // FileMode.Create truncates an existing file. I/O errors are reported as false;
                // they do not end the transaction.
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                byte[] info = Encoding.GetEncoding("GB2312").GetBytes(str);
                fs.Write(info, 0, info.Length);

                fs.Flush();
                //关闭流
                fs.Close();
                //销毁流
                fs.Dispose();
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 储存Ini文件的值
        /// </summary>
        /// <param name="Section"></param>
        /// <param name="Key"></param>
        /// <param name="Value"></param>
        public void IniWriteValue(string Section, string Key, string Value)
        {
            // Always writes to bankinfos.ini in the startup folder, the same file the payment
            // result is read from. The API's return value is ignored.
            WritePrivateProfileString(Section, Key, Value, Application.StartupPath + "\\bankinfos.ini");
        }

    }
}
