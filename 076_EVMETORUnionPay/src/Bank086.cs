/*
 * Sends one terminal transaction as a length-prefixed JSON text over TCP and turns the JSON reply
 * into a BankParm. Request maps each TransType to a one-letter code and hands it to CallMeth.
 * CallMeth reads the host, port and timeout from bank086.ini and connects. For sales it asks the
 * operator for the payment type, then builds key/value pairs for the transaction and sends them.
 * It then polls the client's serverMessage once a second, while a second thread runs formwait to
 * show a waiting form until data_2_catched is set. A resultCode of "00" means success; for sales
 * the reply's trace, reference, date and order number are packed into a slash-separated Memo that
 * later cancel and refund calls split again.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Media;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using System.IO;
using System.Security.Cryptography;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using dotNetPOS;
using TCPLib;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// Terminal adapter registered under code "086"; all work happens in CallMeth, with the fields
    /// below shared between CallMeth and the formwait thread.
    /// </summary>
    public class Bank086 : BankBase
    {
        /// <summary>
        /// Shape of the JSON reply that JsonConvert fills; keys missing from the reply leave their
        /// property null, and CallMeth reads only resultCode, resultDescribe, posTrace, posRef,
        /// transDate and oderNumber.
        /// </summary>
        public class ReturnPayInfo1
        {
            public string transName { get; set; }
            public string cashRegisterNo { get; set; }
            public string cashRegisterTrace { get; set; }
            public string resultCode { get; set; }
            public string transResponseData { get; set; }
            public string transRequestData { get; set; }
            public string resultDescribe { get; set; }
            public string oldCashRegisterTrace { get; set; }
            public string oldcashRegisterNo { get; set; }
            public string oldResultCode { get; set; }
            public string oldResultDescribe { get; set; }
            public string posTrace { get; set; }
            public string posRef { get; set; }
            public string transDate { get; set; }
            public string amount { get; set; }
            public string cardNo { get; set; }
            public string sendBankName { get; set; }
            public string recvBankName { get; set; }
            public string sendBankCode { get; set; }
            public string sjAmount { get; set; }
            public string yhAmount { get; set; }
            public string Jcount { get; set; }
            public string Jamount { get; set; }
            public string Dcount { get; set; }
            public string Damount { get; set; }
            public string oderNumber { get; set; }
            public string oldOderNumber { get; set; }
            public string md5 { get; set; }
        }

        /// <summary>
        /// Win32 INI reader: copies the value of strKey in strSection into retVal, or strDef when
        /// the key or file is absent.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// 读INI文件
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            // The buffer holds 255 characters, so longer INI values come back cut short; a missing
            // key yields the empty default "".
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }

        string tcphost = "";
        int tcpport = 0;
        SerialPort comm = new SerialPort();
        SerialPort comm1 = new SerialPort();
        StringBuilder builder = new StringBuilder();
        StringBuilder builder1 = new StringBuilder();
        StringBuilder builder2 = new StringBuilder();
        List<byte> buffer = new List<byte>(4096);
        byte[] binary_data_1 = new byte[4096];
        string result = "";
        string resultret = "";
        /// <summary>
        /// Number of one-second polling rounds CallMeth waits for a reply; replaced by TIMEOUT from
        /// bank086.ini on every call.
        /// </summary>
        int timeout = 45;
        private long received_count = 0;//接收计数
        private long send_count = 0;//发送计数
        private bool Listening = false;//是否没有执行完invoke相关操作
        private bool Closing = false;//是否正在关闭串口，执行Application.DoEvents，并阻止再次invoke
        /// <summary>
        /// Set by the polling loop once a non-empty reply has been read from the client.
        /// </summary>
        private bool data_1_catched = false;   //数据接受完毕
        /// <summary>
        /// Ends the spin loop in formwait so the waiting form closes; CallMeth sets it on every
        /// exit path from the polling block.
        /// </summary>
        private bool data_2_catched = false;   //数据析构完毕
        /// <summary>
        /// Count of polling rounds done; equal to timeout when the wait ran out.
        /// </summary>
        int ll = 0;
        string datajson = "";
        string transdata = "";
        string ls_md5 = "";
        Encoding GB2312 = Encoding.GetEncoding("GB2312");
        public Bank086()
        {
            BankCode = "086";
            BankName = "农商行COMPOS";
            NeedRefNo = false;
        }
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    return CallMeth(input,"C");
                case TransType.Cancel:
                    return CallMeth(input, "D");
                case TransType.Return:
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
        /// Runs one transaction end to end: config, connect, choose payment type, build JSON, send,
        /// poll for the reply, parse it. Any early return leaves Response at 0 with MessageText
        /// explaining why.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            BankParm ret = new BankParm();
            List<byte> buffer = new List<byte>(4096);
            if (File.Exists(Application.StartupPath + "\\bank086.ini"))//读取配置文件
            {
                // The INI file must hold numeric TIMEOUT and TCPPORT keys; an empty value makes
                // int.Parse throw out of CallMeth, since this read is outside any try block.
                timeout = int.Parse(IniReadValue("COM", "TIMEOUT", Application.StartupPath + "\\bank086.ini"));
                tcphost = IniReadValue("COM", "TCPHOST", Application.StartupPath + "\\bank086.ini");
                tcpport = int.Parse(IniReadValue("COM", "TCPPORT", Application.StartupPath + "\\bank086.ini"));
            }
            else
            {
                MessageBox.Show("无本地银联接口配置端口文件bank086.ini.");
                return ret;
            }


            TCPClient client = new TCPClient(tcphost, tcpport);//通过指定的IP地址和端口号创建TCPClient的一个实例
            try
            {
                client.ConnectToServer();
                GLog.WriteLog("连接服务成功");
            }
            catch
            {
                //返回结果
                GLog.WriteLog("连接服务失败");
                ret.MessageText = "连接服务失败";
                return ret;
            }
            // Response stays 0 (failure) unless a "00" reply later sets it to 1.
            ret.Response = 0;
            string amount_str = "";
            string cur_name = string.Empty;
            string terminal_num = input.PosID.Trim();
            string ls_num1 = input.OperID.Trim() + Space(Math.Max(0, 8 - input.OperID.Trim().Length));
            string ls_num = "";
            // Builds a four-character suffix; autoRand.Next(9) gives one digit from 0 to 8 per
            // pass.
            Random autoRand = new Random();
            while (ls_num.Length < 4)
            {
                ls_num += autoRand.Next(9);
            }
            string ls_num2 = "000001";
            // cashRegisterTrace is the first 14 characters of FlowNo plus the random suffix, e.g.
            // "12345678901234567" with suffix "3071" gives "123456789012343071"; a shorter FlowNo
            // gives "000001" plus the suffix.
            if (input.FlowNo.Length >= 14)
            {
                ls_num2 = input.FlowNo.Trim().Substring(0, 14) + ls_num.Substring(0, 4);
            }
            else
            {
                ls_num2 = "000001" + ls_num.Substring(0, 4);
            }

            // Relative file name returned as PrintFile; it is deleted before each send.
            string logfilename = "toprint.txt";
            string card_no = Util.Space(1024);
            StringBuilder retCode = new StringBuilder();
            retCode.Append(card_no);
            string checktype = "0";
            string txm = Space(50);
            StringBuilder jsonstr = new StringBuilder();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Cancel and refund take the payment type from the last character of input.Memo, which
            // the success path below writes as checktype; sign-in keeps "0"; every other code asks
            // the operator.
            if (ls_transType == "D" || ls_transType == "R" || ls_transType == "A")
            {
                if (ls_transType == "D" || ls_transType == "R")
                {
                    checktype = GetLastStr(input.Memo, 1);
                }
            }
            else {
                FrmBankchoose073 dialog = new FrmBankchoose073();
                dialog.ShowDialog();
                string bankNo = dialog.bankNo;
                if (string.IsNullOrEmpty(bankNo))
                {
                    MessageBox.Show("未选择交易方式！");
                    return ret;
                }
                // "银行卡" selects card ("1"); a "WX" or "ZF" prefix selects "2" or "3" and takes the
                // code after '/' as txm, e.g. "WX/1234" gives txm "1234".
                if (bankNo == "银行卡")
                {
                    checktype = "1";
                }
                if ((bankNo).Substring(0, 2) == "WX")
                {
                    checktype = "2";
                    string[] array = bankNo.Split('/');
                    txm = array[1];
                }
                if ((bankNo).Substring(0, 2) == "ZF")
                {
                    checktype = "3";
                    string[] array = bankNo.Split('/');
                    txm = array[1];
                }
            }
            switch (ls_transType)
            {
                case "C":
                    ret.TransType = TransType.Pay;
                    // Amount is rounded to two places and formatted with two decimals, e.g. 12.345
                    // rounds half-to-even to "12.34".
                    amount_str = Math.Round(Convert.ToDecimal(input.Amount), 2).ToString("0.00");
                    if (checktype == "1")
                    {
                        dic.Add("transName", "BankConsumeTran");
                        dic.Add("amount", amount_str);
                        dic.Add("cashRegisterNo", terminal_num);
                        dic.Add("cashRegisterTrace", ls_num2);
                        break;
                    }
                    else if (checktype == "2") {
                        dic.Add("transName", "WxBeSweepedTran");
                        dic.Add("amount", amount_str);
                        dic.Add("cashRegisterNo", terminal_num);
                        dic.Add("cashRegisterTrace", ls_num2);
                        dic.Add("authNo", txm.Trim());
                        break;

                    } else if (checktype == "3")
                    {
                        dic.Add("transName", "ZbfBeSweepedTran");
                        dic.Add("amount", amount_str);
                        dic.Add("cashRegisterNo", terminal_num);
                        dic.Add("cashRegisterTrace", ls_num2);
                        dic.Add("authNo", txm.Trim());
                        break;

                    }
                    // A sale whose checktype stayed "0" adds no pairs, so the request sent is
                    // "{}".
                    break;
                    
                case "D":
                case "R":
                    ret.TransType = TransType.Cancel;
                    DateTime dt_sys = DateTime.Now.Date;
                    DateTime dt_old = input.OperDate.Date;
                    string oldDate = dt_old.Month.ToString().PadLeft(2, '0') + dt_old.Day.ToString().PadLeft(2, '0');
                    string nowDate = dt_old.Month.ToString().PadLeft(2, '0') + dt_old.Day.ToString().PadLeft(2, '0');
                    // Days between today and the original transaction date: 0 means same day,
                    // anything else (earlier or later) is treated as a refund.
                    int i = (dt_sys - dt_old).Days;
                    amount_str = Math.Round(Convert.ToDecimal(input.Amount), 2).ToString("0.00");
                    // Memo parts follow the success layout
                    // posTrace/posRef/transDate/oderNumber/checktype: part 0 drives a same-day
                    // card cancel, parts 1 and 2 a card refund, part 3 a "2" or "3" cancel.
                    string[] memoParts = input.Memo.Split('/');
                    if (checktype == "1")
                    {
                        if (i < 0 || i >= 1)
                        {
                            ret.TransType = TransType.Return;
                            dic.Add("transName", "BankRefundTran");
                            dic.Add("cashRegisterNo", terminal_num);
                            dic.Add("cashRegisterTrace", ls_num2);
                            dic.Add("posRef", memoParts[1].Trim());
                            dic.Add("transDate", memoParts[2].Trim());
                            dic.Add("amount", amount_str);
                        }
                        else
                        {
                            ret.TransType = TransType.Cancel;
                            dic.Add("transName", "BankCancelTran");
                            dic.Add("cashRegisterNo", terminal_num);
                            dic.Add("cashRegisterTrace", ls_num2);
                            dic.Add("posTrace", memoParts[0].Trim());
                        }
                        break;
                    }
                    else if (checktype == "2") {
                        ret.TransType = TransType.Cancel;
                        dic.Add("transName", "WxCancelTran");
                        dic.Add("cashRegisterNo", terminal_num);
                        dic.Add("cashRegisterTrace", ls_num2);
                        dic.Add("amount", amount_str);
                        dic.Add("oderNumber", memoParts[3].Trim());
                        break;
                    }
                    else if (checktype == "3")
                    {
                        ret.TransType = TransType.Cancel;
                        dic.Add("transName", "ZfbCancelTran");
                        dic.Add("cashRegisterNo", terminal_num);
                        dic.Add("cashRegisterTrace", ls_num2);
                        dic.Add("amount", amount_str);
                        dic.Add("oderNumber", memoParts[3].Trim());
                        break;

                    }
                    break;
                // Settlement sends only the register number and trace.
                case "0":
                    ret.TransType = TransType.Settle;
                    dic.Add("transName", "SettleTran");
                    dic.Add("cashRegisterNo", terminal_num);
                    dic.Add("cashRegisterTrace", ls_num2);
                    break;
                default:
                    ret.MessageText = "没有此交易类型";
                    return ret;
            }
            try
            {
                card_no = "";
                if (File.Exists(logfilename))
                {
                    File.Delete(logfilename);
                }
                // Values are inserted without escaping, and every pair ends with a comma, so the
                // text closes as ...",}, e.g.
                // {"transName":"SettleTran",...,"cashRegisterTrace":"0000011234",}.
                foreach (var de in dic)
                {
                    jsonstr.AppendFormat("\"{0}\":\"{1}\",", de.Key, de.Value);
                }
                datajson = @"{" + jsonstr.ToString() + "}";

                // Prefixes the character count as four upper-case hex digits, e.g. a 60-character
                // JSON becomes "003C" plus the JSON.
                transdata = datajson.Length.ToString("X4") + datajson;
                data_1_catched = false;
                builder1 = new StringBuilder();
                List<byte> buffer1 = new List<byte>();

                byte[] CurrentConn = Encoding.GetEncoding("ASCII").GetBytes(transdata);
                data_1_catched = false;
                builder1 = new StringBuilder();
                // Hex dump of the sent bytes, used only for the log line.
                foreach (byte b in CurrentConn)
                {
                    builder1.Append(b.ToString("X2") + " ");
                }
                string send_len1 = (CurrentConn.Length + 11).ToString("X4");
                send_len1 = send_len1.Substring(0, 2) + " " + send_len1.Substring(2, 2);
                String sentHex = "";
                sentHex = builder1.ToString();

                //发送数据到EPOS
                client.SendMessage(CurrentConn);
                GLog.WriteLog("向服务发送消息：" + sentHex);
                ll = 0;
                try
                {
                    GLog.WriteLog("等待接收服务消息：");
                    data_2_catched = false;
                    // Starts the waiting-form thread after data_2_catched is cleared, so its loop
                    // runs until the reply handling ends.
                    Thread t = new Thread(new ThreadStart(formwait));
                    if (t != null)
                    {
                        t.Start();
                    }
                    // Polls once a second until a reply appears or ll reaches timeout; with
                    // TIMEOUT 45 the wait lasts about 45 seconds.
                    while (!data_1_catched && ll != this.timeout)
                    {
                        String receivedText = "";
                        result = client.serverMessage;
                        if (result.Length > 0)
                        {

                            receivedText = result;
                            GLog.WriteLog("接收服务消息：" + receivedText);
                            data_1_catched = true;
                            break;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            ll = ll + 1;
                        }
                    }
                    data_2_catched = true;
                    GLog.WriteLog("接收服务处理完成");

                }
                catch (ArgumentNullException ane)
                {
                    GLog.WriteLog("连接服务失败");
                    ret.MessageText = "连接服务失败";
                    return ret;
                }
                catch (SocketException se)//Socket错误
                {
                    GLog.WriteLog("连接服务失败");
                    ret.MessageText = "连接服务失败";
                    return ret;
                }
                finally
                {
                    // Runs on the exception paths as well, so the waiting form is never left open.
                    data_2_catched = true;
                }
                if (ll == this.timeout || !data_1_catched)//超时退出
                {
                    ret.MessageText = "银联返回数据失败!";
                    return ret;
                }
                if (result.Length < 1)
                {
                    ret.MessageText = "返回的长度为0";
                    return ret;
                }
                // Drops the 4-character length prefix, leaving the JSON body in card_no.
                card_no = result.Substring(4, result.Length - 4);
                GLog.WriteLog(card_no.ToString());
                // returnbank.txt is rewritten on every call with the raw reply and a fixed tag.
                if (File.Exists(Application.StartupPath + "\\returnbank.txt"))
                {
                    File.Delete(Application.StartupPath + "\\returnbank.txt");
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", card_no + "mispos测试日志");
                }
                else
                {
                    File.WriteAllText(Application.StartupPath + "\\returnbank.txt", card_no + "mispos测试日志");
                }
            }
            catch (Exception ex)
            {
                string msg_str = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg_str);
                ret.MessageText = msg_str;
                return ret;
            }
            if (card_no.Length < 1)
            {
                ret.MessageText = "返回的长度为0";
                return ret;
            }
            // Cheap check that the reply looks like the expected JSON before deserialising it.
            if (!card_no.Contains("resultCode"))
            {
                ret.MessageText = "返回的信息错误";
                return ret;
            }
            Closing = true;

            ReturnPayInfo1 pi = JsonConvert.DeserializeObject<ReturnPayInfo1>(card_no);
            string neirong = pi.resultCode;
            string resMsg = pi.resultDescribe;
            // "00" is the only success code; anything else returns the code and description.
            if (neirong == "00")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string strcardNo = "";
                    string strRefNo = "";
                    string strbatchNo = "";
                    string strsjno = "";
                    string strtxm = "";
                    try
                    {
                        // No card number is read from the reply; the card number is a placeholder
                        // of 10 nines, or 19 nines for card payments.
                        if (strcardNo.Length == 0)
                        {
                            strcardNo = "9999999999";
                        }
                        if (checktype == "1")
                        {
                            strcardNo = "9999999999999999999";
                        }
                        // Only sales copy trace, reference, date and order number from the reply;
                        // cancels and refunds leave them empty, so their Memo is just "////" plus
                        // checktype.
                        if (ls_transType == "C")
                        {
                            if (checktype == "1")
                            {
                                strRefNo = pi.posTrace;
                                strbatchNo = pi.posRef;
                                strsjno = pi.transDate;
                            }
                        }
                        if (ls_transType == "C")
                        {
                            if (checktype == "2" || checktype=="3")
                            {
                                strRefNo = pi.posTrace;
                                strbatchNo = pi.posRef;
                                strsjno = pi.transDate;
                                strtxm = pi.oderNumber;
                            }
                        }
                       
                    }
                    catch (Exception ex)
                    {
                        ret.MessageText = "转换截取失败：" + ex.Message;
                        return ret;
                    }

                    // ReferenceNo and Memo both take this layout, which a later cancel or refund
                    // splits on '/' and whose last character becomes checktype.
                    string strMemo = strRefNo + "/" + strbatchNo + "/" + strsjno + "/" + strtxm + "/" + checktype;
                    
                    ret.Response = 1;
                    ret.CardNo = strcardNo;
                    ret.Amount = input.Amount;
                    ret.ReferenceNo = strMemo;
                    ret.PrintFile = logfilename;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = strMemo;
                    ret.MessageText = "";
                    ret.OperDate = System.DateTime.Now;
                }
                else
                {
                    // Settlement success: response 1 with no card, amount or memo.
                    ret.Response = 1;
                    ret.CardNo = "";
                    ret.Amount = 0;
                    ret.ReferenceNo = "";
                    ret.PrintFile = logfilename;
                    ret.OperID = input.OperID;
                    ret.OperName = input.OperName;
                    ret.Memo = "";
                    ret.MessageText = "";
                }

            }
            else
            {
                ret.MessageText = "交易失败，响应码：" + neirong + ",返回信息：" + resMsg;
            }
            return ret;
        }


        /// <summary>
        /// Runs on its own thread: shows the waiting form, pumps messages once, spins until
        /// CallMeth sets data_2_catched, then closes the form.
        /// </summary>
        public void formwait()
        {
            Formwait _fo = new Formwait();
            _fo.Show();
            Application.DoEvents();
            while (!data_2_catched)
            {

            }
            _fo.Close();
        }

        protected string Space(int count)
        {
            string space = string.Empty.PadLeft(count, ' ');
            return space;
        }

        /// <summary>
        /// Returns the last num characters, or str unchanged when it is not longer than num, e.g.
        /// ("a/b/c//2", 1) gives "2".
        /// </summary>
        protected string GetLastStr(string str, int num)
        {
            int l = 0;
            if (str.Length > num)
            {
                l = str.Length - num;
                str = str.Substring(l, num);
            }
            return str;
        }
        /// <summary>
        /// Parses two hex characters per byte and decodes the bytes as GB2312, e.g. "4142" gives
        /// "AB"; an odd trailing character is ignored.
        /// </summary>
        public static string HexToStr(string Msg)
        {
            byte[] buffer = new byte[Msg.Length / 2];
            string str = "";
            for (int i = 0; i < buffer.Length; i++)
            {
                buffer[i] = byte.Parse(Msg.Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber);
            }
            Encoding chs = System.Text.Encoding.GetEncoding("gb2312");
            str = chs.GetString(buffer);
            return str;
        }


        /// <summary>
        /// Hashes the system default ANSI-code-page bytes and returns 32 upper-case hex characters
        /// with no separators.
        /// </summary>
        public static string MD5(string encryptString)
        {
            byte[] result = Encoding.Default.GetBytes(encryptString);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] output = md5.ComputeHash(result);
            string keyString = BitConverter.ToString(output).Replace("-", "");
            return keyString;
        }
        /// <summary>
        /// Spaces are removed first; an odd length gets a trailing space so the last nibble is
        /// parsed alone, e.g. "ABC" gives bytes 0xAB and 0x0C.
        /// </summary>
        private static byte[] HexStrTobyte(string hexString)
        {
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString += " ";
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2).Trim(), 16);
            return returnBytes;
        }
    }
}
