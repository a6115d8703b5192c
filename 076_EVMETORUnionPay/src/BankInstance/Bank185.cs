/*
 * Pays by launching an external program and refunds over TCP with an XML request. For a payment,
 * four result keys in bankinfos.ini under a fixed folder are cleared, sissylpay.exe is run with
 * the amount and waited on, and the keys it wrote are read back; a result starting with 00 is a
 * success. For a refund, the original order number comes from the first Memo field, and connection
 * and account settings come from Settings.properties through loadCfg. A 5W1004 request is then
 * sent in GB2312, and RETURN_CODE 000000 in the reply marks success. Both successful paths call
 * WritePrintFiles and report BankPrint.txt as PrintFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Net.Sockets;
using System.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.BankInstance
{
    public class Bank185 : BankBase
    {
        /// <summary>
        /// This folder holds bankinfos.ini and sissylpay.exe. loadCfg builds the same folder from
        /// its own literal rather than from this field.
        /// </summary>
        private string path = "D:\\Program Files\\EVMETOR\\ylpay";  //外联平台路径
        public Bank185()
            : base()
        {
            BankCode = "185";
            BankName = "建行聚合支付V1.5";
            NeedRefNo = false;
        }

        /// <summary>
        /// Return and Cancel both take the socket refund path. Other types return a new BankParm
        /// that sets only MessageText.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input, "C");
                case TransType.Return:
                case TransType.Cancel:
                    return CallMeth(input, "R");
                default:
                    return new BankParm
                    {
                        MessageText = "没有此接口"
                    };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Response is only ever set on the two success paths, so every early return depends on
            // BankParm's default value.
            BankParm result=new BankParm();
            string str_result;  // 外联返回结果处理标志
            string str_orderno;
            string str_type;
            string str_returnmsg;  // 结果返回信息
            switch (ls_transType)
            {
              case "C":   //付款
                 result.TransType = TransType.Pay;
                 // The four keys are cleared first, so values read after the process exits can
                 // only come from this run. If the program writes nothing, jg stays empty and
                 // fails the length check below.
                 BankIniFileHelper.SetLocalSysParam("info", "jg", "", path + "\\bankinfos.ini");
                 BankIniFileHelper.SetLocalSysParam("info", "orderno", "", path + "\\bankinfos.ini");
                 BankIniFileHelper.SetLocalSysParam("info", "type", "", path + "\\bankinfos.ini");
                 BankIniFileHelper.SetLocalSysParam("info", "returnmsg", "", path + "\\bankinfos.ini");
                 // This flag is static, so it disables the cross-thread check for every control in
                 // the application, not only here.
                 Control.CheckForIllegalCrossThreadCalls = false;
                 string t;
                   t = path + "\\sissylpay.exe";
                   if (!File.Exists(t))
                   {
                       result.MessageText = "缺少sissylpay.exe文件";
                       return result;
                   }
                   ProcessStartInfo process = new ProcessStartInfo();
                   process.FileName = t;
                   // The amount is the program's only argument, formatted with two decimals (12.5
                   // becomes 12.50) using the current culture's decimal separator.
                   process.Arguments = input.Amount.ToString("0.00");
                   Process p = new Process();
                   p.StartInfo = process;
                   p.Start();
                   // WaitForExit has no timeout, so the calling thread blocks until the external
                   // program ends.
                   p.WaitForExit();
                   p.Dispose();
                   str_result = BankIniFileHelper.GetLocalSysParam("info", "jg", "", path+"\\bankinfos.ini");
                   str_orderno = BankIniFileHelper.GetLocalSysParam("info", "orderno", "", path + "\\bankinfos.ini");
                   str_type = BankIniFileHelper.GetLocalSysParam("info", "type", "", path + "\\bankinfos.ini");
                   str_returnmsg = BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "", path + "\\bankinfos.ini");
                   // A jg value shorter than two characters or not starting with 00 is a failure,
                   // and the program's returnmsg becomes the message.
                   if (str_result.Length < 2 || str_result.Substring(0, 2) != "00")
                   {
                       result.MessageText = str_returnmsg;
                       return result;
                   };
                   result.Response = 1;
                   result.CardNo = "99999999999999999999";
                   result.Amount = input.Amount;
                   result.ReferenceNo = str_orderno;
                   result.PrintFile = string.Empty;
                   result.OperID = input.OperID;
                   result.OperName = input.OperName;
                   // Memo holds only the order number, which the refund branch later reads as the
                   // first slash field.
                   result.Memo = str_orderno;
                   result.MessageText = string.Empty;
                   if (WritePrintFiles(input, result.Memo))
                   {
                       result.PrintFile = "BankPrint.txt";
                   }
                  break;
              case "D":
              case "R":       //退款，memo中提取退款信息
                  // This check sits outside the try block, so a null Memo throws to the caller
                  // instead of becoming a failed result. An empty Memo is rejected.
                  if (input.Memo.Length > 0)
                  {
                      result.TransType = TransType.Return;
                      TcpClient tcpClient = new TcpClient();
                      try
                      {
                          GLog.WriteLog("----------外联平台扫码退款开始----------------");
                          Dictionary<string, string> map = new Dictionary<string, string>();
                          string orderNo = ""; ;
                          string[] param = input.Memo.Split('/');
                          // Only the first slash field is used, so a memo holding just an order
                          // number, as the payment branch writes, works unchanged.
                          orderNo = param[0].ToString().Trim();//退款原订单号，memo中保存的信息
                          GLog.WriteLog("退款原订单号：" + orderNo);
                          
                          // The config must supply ip, port, CUST_ID, USER_ID and PASSWORD. A
                          // missing key throws KeyNotFoundException, and a non-numeric port throws
                          // FormatException; both end in the catch.
                          map = loadCfg("Settings.properties");
                        
                          // Connect throws when it cannot reach the server, and that also ends in
                          // the catch.
                          tcpClient.Connect(map["ip"].ToString().Trim(), Convert.ToInt32(map["port"].ToString().Trim()));
                          if (!tcpClient.Connected)
                          {
                              GLog.WriteLog("建立Socket通信失败！");
                              result.MessageText = "建立Socket通信失败！";
                              GLog.WriteLog("----------外联平台扫码退款结束----------------");
                              return result;
                          }

                          //取得网络流的引用对象   
                          NetworkStream networkstream = tcpClient.GetStream();

                          //2.读取数据
                          NetworkStream netstream = tcpClient.GetStream(); ;


                          //拼装数据
                          StringBuilder sb = new StringBuilder();
                          // The request is built by plain string concatenation as a TX root
                          // holding credentials, the 5W1004 code and TX_INFO with the refund money
                          // and the original order.
                          sb.Append("<?xml version=\"1.0\" encoding=\"GB2312\" standalone=\"yes\" ?>");

                          sb.Append("<TX>");

                          //报文体
                          sb.Append("<REQUEST_SN>" + DateTime.Now.ToString("yyyyMMddHHmmss") + "</REQUEST_SN>");
                          sb.Append("<CUST_ID>" + map["CUST_ID"].ToString().Trim() + "</CUST_ID>");
                          sb.Append("<USER_ID>" + map["USER_ID"].ToString().Trim() + "</USER_ID>");
                          sb.Append("<PASSWORD>" + map["PASSWORD"].ToString().Trim() + "</PASSWORD>");
                          sb.Append("<TX_CODE>5W1004</TX_CODE>");
                          sb.Append("<LANGUAGE>CN</LANGUAGE>");
                          sb.Append("<TX_INFO>");
                          sb.Append("<MONEY>" + input.Amount.ToString("F2") + "</MONEY>");
                          sb.Append("<ORDER>" + orderNo + "</ORDER>");          //退款的原订单
                          sb.Append("</TX_INFO>");
                          sb.Append("</TX>");
                          //向服务端发送一条消息   
                          GLog.WriteLog("向服务发送消息：" + Regex.Replace(sb.ToString(), "<PASSWORD>.*?</PASSWORD>", "<PASSWORD>******</PASSWORD>"));
                          byte[] bytes = Encoding.GetEncoding("GB2312").GetBytes(sb.ToString());
                          // Sends time out after 1 second and each read after 10 seconds. A
                          // timeout raises an exception that ends in the catch.
                          tcpClient.SendTimeout = 1000;
                          networkstream.Write(bytes, 0, bytes.Length);
                        
                          byte[] bytesFrom = new byte[1024];
                          netstream.ReadTimeout = 10000;
                          // Reads are repeated until the closing </TX> tag has arrived or the
                          // server closes the connection.
                          MemoryStream received = new MemoryStream();
                          string returnMsg = "";
                          int dataIn;
                          // The whole buffer is decoded again after each chunk. That way a
                          // double-byte character split across two reads decodes correctly once
                          // both halves have arrived.
                          while ((dataIn = netstream.Read(bytesFrom, 0, 1024)) > 0)
                          {
                              received.Write(bytesFrom, 0, dataIn);
                              returnMsg = Encoding.GetEncoding("GB2312").GetString(received.ToArray());
                              if (returnMsg.Contains("</TX>"))
                              {
                                  break;
                              }
                          }
                          tcpClient.Close();
                          GLog.WriteLog("服务响应数据：" + returnMsg);

                          //解析返回值
                          XmlDocument newXml = new XmlDocument();
                          // With no resolver, the parser does not fetch external DTDs or entities
                          // named in the reply.
                          newXml.XmlResolver = null;
                          newXml.LoadXml(returnMsg);
                          // A reply without RETURN_CODE leaves node null, so the InnerText access
                          // throws and ends in the catch.
                          XmlNode node = newXml.SelectSingleNode("TX/RETURN_CODE");
                          if (node.InnerText != "000000")//退款失败
                          {
                              node = newXml.SelectSingleNode("TX/RETURN_MSG");//原因
                              GLog.WriteLog("单笔退款失败，原因："+node.InnerText);
                              result.MessageText = "单笔退款失败，原因："+node.InnerText;
                              GLog.WriteLog("----------外联平台扫码退款结束----------------");
                              return result;

                          }
                          // The server's ORDER_NUM becomes both the reference and the memo for
                          // this refund.
                          node = newXml.SelectSingleNode("TX/TX_INFO/ORDER_NUM");
                          orderNo = node.InnerText; //外联返回的订单号
                          result.Response = 1;
                          result.CardNo = "99999999999999999999";
                          result.Amount = input.Amount;
                          result.ReferenceNo = orderNo ; //流水号
                          result.PrintFile = string.Empty;
                          result.OperID = input.OperID;
                          result.OperName = input.OperName;
                          result.Memo = orderNo;
                          result.MessageText = string.Empty;
                          if (WritePrintFiles(input, result.Memo))
                          {
                              result.PrintFile = "BankPrint.txt";
                          }
                      }
                      catch (Exception ex)
                      {
                          // The client is closed here only if it is still connected, because the
                          // success path closes it before parsing.
                          if (tcpClient.Connected)
                          {
                              tcpClient.Close();
                          }
                          GLog.WriteLog("退款异常！"+ex.Message);
                          result.MessageText = "退款异常！" + ex.Message;
                          GLog.WriteLog("----------外联平台扫码退款结束----------------");
                          return result;
                      }
                  }
                  else
                  {
                      GLog.WriteLog("Memo信息解析有误:"+input.Memo);
                      result.MessageText="Memo信息解析有误";
                      return result;
                  }
                  break;

                  

            }
            return result;
        }

        //生成银联签购单打印文件
        public bool WritePrintFiles(BankParm input,string strPrint)
        {
            // The old receipt is deleted before the new text is built, so a failed write returns
            // false without leaving a previous transaction's receipt behind.
            if (File.Exists("BankPrint.txt"))
            {
                File.Delete("BankPrint.txt");
            }
            string strPrintInfo = "\r\n\r\n";
            // With a one-field memo such as A1, both the voucher line and the reference line print
            // A1. With two or more fields, field 1 is the voucher and field 0 the reference.
            string[] param = strPrint.Split('/');
            strPrintInfo += "          银联签购单           \r\n";
            strPrintInfo += "------------------------------\r\n";
            strPrintInfo += "商户编号(TERMINAL NAME)：\r\n"; ;
            // The merchant id printed here is the sysid key from the same bankinfos.ini that the
            // payment program uses.
            strPrintInfo += "　　" + BankIniFileHelper.GetLocalSysParam("info", "sysid", "", path + "\\bankinfos.ini") + "\r\n";
            strPrintInfo += "操作员号(OPERATOR NO)：\r\n";
            strPrintInfo += "　　" + input.OperID + "\r\n";
            strPrintInfo += "交易类型(TRANS TYPE)：\r\n";
            if (input.TransType == TransType.Pay)
            {
                strPrintInfo += "　　消费付款\r\n";
            }
            else if (input.TransType == TransType.Cancel || input.TransType == TransType.Return)
            {
                strPrintInfo += "　　退款\r\n";
            }
            else
            {
                strPrintInfo += "　　其它交易\r\n";
            }
            strPrintInfo += "交易流水号(VOUCHER NO)：\r\n"; ;
            strPrintInfo += "　　" + (param.Length > 1 ? param[1] : param[0]) + "\r\n";
            strPrintInfo += "日期时间(DATE/TIME)：\r\n"; ;
            strPrintInfo += "　　" + input.OperDate + "\r\n";
            strPrintInfo += "金额(AMOUNT)：\r\n"; ;
            strPrintInfo += "　　" + input.Amount.ToString("0.00") + "\r\n";
            strPrintInfo += "备注(REFERENCE)：\r\n"; ;
            strPrintInfo += "　　" + param[0] + "\r\n";


            strPrintInfo += "\r\n";
            strPrintInfo += "------------------------------\r\n";
            strPrintInfo += "\r\n";
            strPrintInfo += "\r\n";
            strPrintInfo += "\r\n";
            strPrintInfo += "\r\n";
            strPrintInfo += "\r\n";
            strPrintInfo += "\r\n";
            // Any failure while opening or writing the file returns false, and the caller then
            // leaves PrintFile empty.
            try
            {
                FileStream fs = File.Open("BankPrint.txt", FileMode.Create);
                byte[] sendbyte = Encoding.GetEncoding("GB2312").GetBytes(strPrintInfo);
                fs.Write(sendbyte, 0, sendbyte.Length);
                fs.Flush();
                fs.Close();
                fs.Dispose();

            }
            catch (Exception e)
            {
                return false;
            }
            return true;
        }  

        /// <summary>
        /// Reads key=value lines from a file in the fixed ylpay folder. Lines starting with # and
        /// lines without = are skipped. The key is everything before the first = and is not
        /// trimmed, so "ip = x" gives the key "ip " and the value " x". The first occurrence of a
        /// key wins and empty values are never stored, so a key= line adds nothing. A missing file
        /// makes StreamReader throw.
        /// </summary>
        public static Dictionary<string, string> loadCfg(string FileName)
        {
            string cfgPath = "D:\\Program Files\\EVMETOR\\ylpay\\" + FileName;
            Dictionary<string, string> cfg = new Dictionary<string, string>();
            using (StreamReader reader = new StreamReader(cfgPath))
            {
                // Peek returns -1 at end of file, so the loop reads every remaining line,
                // including a last line without a newline.
                while (reader.Peek() >= 0)
                {
                    string line = reader.ReadLine();
                    if (!line.StartsWith("#"))
                    {
                        int index = line.IndexOf("=");
                        if (index < 0)
                        {
                            continue;
                        }
                        string key = line.Substring(0, index);
                        string value = line.Substring(index + 1, line.Length - (index + 1));
                        if (!cfg.ContainsKey(key) && !string.IsNullOrEmpty(value))
                        {
                            cfg.Add(key, value);
                        }
                    }
                }
            }
            return cfg;
        }
    }
}
