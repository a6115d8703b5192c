/*
 * Drives a serial-port card terminal for payments. CallMeth builds a hex request for the pay
 * amount, passes it to the FrmWaitFlb426 dialog, and reads the response code and card number at
 * fixed byte offsets of the reply. Only pay requests are built; Request maps other types to codes
 * that CallMeth turns away. The class also keeps helpers for a framed serial protocol: each frame
 * starts with 0x02, carries a little-endian sequence number from k and a little-endian length, and
 * ends with an XOR checksum. The send, check and receive helpers share the port, the receive
 * buffer and the status flags kept as fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TrustPay;
using BankUtil;
using System.Windows.Forms;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using System.IO;
using System.Runtime.InteropServices;

namespace EVMETOR.UnionPay
{
    public class Bank426 : BankBase
    {
        /// <summary>
        /// Port used by every send, check and receive helper; the check and receive loops stop as
        /// soon as IsOpen is false.
        /// </summary>
        SerialPort comm = new SerialPort();
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef, StringBuilder retVal, int intSize, string strfilePath);
        /// <summary>
        /// Reads one INI value through the Win32 call with an empty default, so a missing section
        /// or key returns an empty string. Values are cut to fit the 255-character buffer.
        /// </summary>
        public static string IniReadValue(string Section, string Key, string filepath)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255, filepath);
            return temp.ToString();
        }
        /// <summary>
        /// Total bytes read by the check and receive loops, added to on every read.
        /// </summary>
        long received_count = 0;//累计接收字节数 
        long send_count = 0;
        /// <summary>
        /// True only while one pass of the receive loop runs; finally clears it.
        /// </summary>
        bool Listening = false;//是否没有执行完invoke相关操作 
        /// <summary>
        /// CallMeth clears this at the start and sets it after parsing the reply; receivedata
        /// returns at once while it is set.
        /// </summary>
        bool Closing = false;//是否正在关闭串口，执行Application.DoEvents，并阻止再次invoke 
        /// <summary>
        /// Set by receivedata once a frame with a valid checksum is parsed; it ends the receive
        /// loop.
        /// </summary>
        bool data_1_catched = false;
        /// <summary>
        /// Outcome of sendcheck: true only after the terminal answered the check with a first
        /// payload byte of 0x99.
        /// </summary>
        bool datacheck = false;
        private StringBuilder builder = new StringBuilder();
        private StringBuilder builder1 = new StringBuilder();
        private StringBuilder builder2 = new StringBuilder();
        private SerialPort comm1 = new SerialPort();
        /// <summary>
        /// Receive buffer kept across receivedata passes, so a frame split over several reads is
        /// assembled before parsing.
        /// </summary>
        List<byte> buffer = new List<byte>(4096);
        //接收缓存区 
        byte[] binary_data_1 = new byte[4096];
        /// <summary>
        /// Holds a copy of the last valid frame; its 4096-byte size caps the frame that can be
        /// copied.
        /// </summary>
        byte[] binary_data_temp = new byte[4096];
        /// <summary>
        /// Body of the last received frame as uppercase hex.
        /// </summary>
        string result = "";
        /// <summary>
        /// Request sequence number, raised once per check attempt and written into each frame as
        /// two little-endian bytes; k = 1 gives "01 00 ".
        /// </summary>
        long k = 0;//请求序列
        public Bank426()
        {
            this.BankCode = "426";
            this.BankName = "新开普POS";
        }

        /// <summary>
        /// Maps TransType to the codes CallMeth dispatches on; PrintLast and PrintTheTrans both
        /// become "P". Unmapped types return a BankParm with only a message set.
        /// </summary>
        public override BankParm Request(BankParm input)
        {
            switch (input.TransType)
            {
                case TransType.Pay://支付
                    return CallMeth(input, "C");
                case TransType.Cancel://撤销
                    return CallMeth(input, "D");
                case TransType.Return://退货
                    return CallMeth(input, "R");
                case TransType.Query://查询
                    return CallMeth(input, "I");
                case TransType.SignIn://签到
                    return CallMeth(input, "A");
                case TransType.PrintLast://打印重打
                    return CallMeth(input, "P");
                case TransType.PrintTheTrans://打印重打
                    return CallMeth(input, "P");
                case TransType.Settle://结算
                    return CallMeth(input, "0");
                default:
                    BankParm bitemp = new BankParm();
                    bitemp.MessageText = "没有此接口";
                    return bitemp;
            }
        }
        /// <summary>
        /// Only "C" builds a request, and every other code returns a failure before any device
        /// work. The result starts with Response 0, so each early return is a failure carrying
        /// MessageText.
        /// </summary>
        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            Closing = false;
            BankParm bi = new BankParm();
            string ls_req_msg = string.Empty;
            bi.Response = 0;
            string ls_amount = string.Empty;
            // PosID and OperID are right-padded to 8 characters; a trimmed value longer than 8
            // gives PadRight a negative width, which throws.
            string ls_pos_code = input.PosID.Trim() + "".PadRight(8 - input.PosID.Trim().Length, ' ');
            string ls_op_code = input.OperID.Trim() + "".PadRight(8 - input.OperID.Trim().Length, ' ');
            string ls_printfile = "toprint.txt";
            string ls_req_txn_dtl = "";
            string ls_recmsg = Util.Space(1024);

            StringBuilder ls_receive = new StringBuilder();

            ls_receive.Append(ls_recmsg);

            switch (ls_transType)
            {
                case "C":
                    bi.TransType = TransType.Pay;
                    // The amount in cents goes to hex, is padded to 8 digits and is split into
                    // byte pairs kept in order. For example, 10.00 gives 1000, then "3E8" and
                    // "000003E8", and finally the detail "01 A2 00 04 00 00 03 E8 ".
                    ls_amount = Convert.ToInt32(input.Amount * 100).ToString("X2").PadLeft(8, '0');
                    ls_amount = strConvertmoney(ls_amount);
                    ls_req_txn_dtl = "01 A2 00 04 " + ls_amount;
                    break;
                default:
                    bi.MessageText = "没有此交易类型";
                    return bi;

            }

            // 如果临时文件存在 删除
            try
            {
                ls_recmsg = "";
                if (File.Exists(ls_printfile)) File.Delete(ls_printfile);
                // FrmWaitFlb426 receives the request detail and runs the exchange modally. A Ret
                // status of "1" is reported as a cancelled transaction, and "0" supplies the reply
                // in Msg. Any other status leaves the reply empty, which is reported below as a
                // zero-length reply.
                FrmWaitFlb426 frmwait = new FrmWaitFlb426(input, ls_req_txn_dtl);
                frmwait.ShowDialog();
                XinHeMis.RetParam ret = new XinHeMis.RetParam();
                ret = frmwait.Ret;
                if (ret.status == "1")
                {
                    bi.MessageText = "取消交易！";
                    return bi;
                }
                else if (ret.status == "0")
                {
                    ls_recmsg = ret.Msg;
                }
            }
            catch (Exception ex)
            {
                // A failure while preparing or showing the dialog is shown to the cashier and
                // returned as the message.
                string msg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(msg);
                bi.MessageText = msg;
                return bi;
            }

            if (ls_recmsg.Length < 1)
            {
                bi.MessageText = "返回的长度为0";
                return bi;
            }

            // The reply is re-encoded in GB2312 and read at fixed byte offsets: two bytes at
            // offset 14 hold the response code, and on success 20 bytes at offset 16 hold the card
            // number. A reply shorter than 16 bytes, or 36 for a successful pay, throws here,
            // outside any try.
            Encoding TransEcd = Encoding.GetEncoding("GB2312"); // 报文编码方式
            byte[] TransByte = TransEcd.GetBytes(ls_recmsg);
            string ls_RRetCode = TransEcd.GetString(TransByte, 14, 2);

            // Setting Closing here makes any later receivedata call return at once.
            Closing = true;
            if (ls_RRetCode == "00")
            {
                // Only "C" can reach this point, so this first branch is the one used. The
                // reference number is a fixed literal, and the operation date is the local time
                // when the reply was parsed.
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string ls_card_no = TransEcd.GetString(TransByte, 16, 20);
                    string ls_memo = "新开普POS";
                    bi.Response = 1;
                    bi.CardNo = ls_card_no;
                    bi.Amount = input.Amount;
                    bi.ReferenceNo = "123456";
                    bi.PrintFile = ls_printfile;
                    bi.OperID = input.OperID;
                    bi.OperName = input.OperName;
                    bi.Memo = ls_memo;
                    bi.MessageText = "";
                    bi.OperDate = System.DateTime.Now;

                }
                else
                {
                    bi.Response = 1;
                    bi.CardNo = "";
                    bi.Amount = 0;
                    bi.ReferenceNo = "";
                    bi.PrintFile = ls_printfile;
                    bi.OperID = input.OperID;
                    bi.OperName = input.OperName;
                    bi.Memo = "新开普POS";
                    bi.MessageText = "";
                }
            }
            else
            {
                // Any other code shows a message box and returns the code together with the whole
                // reply text.
                MessageBox.Show("交易失败!");
                bi.MessageText = "交易失败，响应码：" + ls_RRetCode + "|" + ls_recmsg;
            }

            return bi;
        }
        /// <summary>
        /// Frames a payload as "02 ", then the two sequence bytes from k, then ls_strin, which must
        /// already hold the length bytes and body as hex. Every two-hex-digit run is parsed into a
        /// byte, and the XOR of all bytes is appended as the checksum. The frame is written after
        /// both port buffers are cleared, and failures are only logged.
        /// </summary>
        protected void senddata(string ls_strin)
        {
            try
            {
                comm.DiscardInBuffer(); //清空接收缓冲区 
                comm.DiscardOutBuffer();//清空发送缓冲区 
                string reqiest;
                List<byte> buffer = new List<byte>();
                reqiest = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));
                string sendstr = "02 " + reqiest + ls_strin;

                GLog.WriteLog("银联接口发送：" + sendstr);
                MatchCollection mc = Regex.Matches(sendstr, @"(?i)[\da-f]{2}");
                foreach (Match m in mc)
                {
                    buffer.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                }
                byte checkbit = buffer[0];
                for (int i = 1; i < buffer.Count; ++i)
                {
                    checkbit ^= buffer[i];
                }
                buffer.Add(checkbit);
                comm.Write(buffer.ToArray(), 0, buffer.Count);
            }
            catch (Exception ex)
            {
                GLog.WriteLog("异常1:"+ex.Message);
            }


        }
        /// <summary>
        /// Sends a fixed status frame with length 5, framed and checksummed like senddata. The
        /// parameter hides the field of the same name, so the caller's value decides which frame is
        /// sent.
        /// </summary>
        protected void senddatastatu(bool data_1_catched)
        {
            try
            {
                comm.DiscardInBuffer(); //清空接收缓冲区 
                comm.DiscardOutBuffer();//清空发送缓冲区 
                string reqiest, length;
                List<byte> buffer = new List<byte>();
                reqiest = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));
                length = strConvert(Convert.ToInt64(5).ToString("x").PadLeft(4, '0'));
                string sendstr;
                if (data_1_catched)
                {
                    // The run "4803" is read as the two bytes 48 and 03, because the pattern takes
                    // any two hex digits. The two frames differ only in the byte after 48, which
                    // is 48 here and 49 below.
                    sendstr = "02 " + reqiest + length + "03 48 4803";
                }
                else
                {
                    sendstr = "02 " + reqiest + length + "03 48 4903";
                }

                MatchCollection mc = Regex.Matches(sendstr, @"(?i)[\da-f]{2}");
                foreach (Match m in mc)
                {
                    buffer.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                }
                byte checkbit = buffer[0];
                for (int i = 1; i < buffer.Count; ++i)
                {
                    checkbit ^= buffer[i];
                }
                buffer.Add(checkbit);
                comm.Write(buffer.ToArray(), 0, buffer.Count);
            }
            catch (Exception ex)
            {
                GLog.WriteLog("异常2:"+ex.Message);
            }


        }
        /// <summary>
        /// Repeats a link check until it succeeds or the cashier declines to retry. Each attempt
        /// bumps k, sends a frame with body 88, waits 400 ms, reads what has arrived, and accepts
        /// the reply only if a valid frame's first body byte is 0x99. datacheck records the
        /// outcome: answering Yes restarts the attempt, and No leaves datacheck false and ends the
        /// loop.
        /// </summary>
        protected void sendcheck()
        {
            try
            {

                comm.DiscardInBuffer(); //清空接收缓冲区 
                comm.DiscardOutBuffer();//清空发送缓冲区 
                long i = 0;
                builder1 = new StringBuilder();
                while (i != 1)
                {
                    k++;
                    try
                    {
                        if (!comm.IsOpen) break;
                        List<byte> buffer = new List<byte>();
                        string reqiest, length;
                        reqiest = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));
                        length = strConvert(Convert.ToInt64(3).ToString("x").PadLeft(4, '0'));
                        // Frame bytes: 02, sequence low and high, length 03 00, then 88, 03 and
                        // the checksum. That is 8 bytes in all, which matches the length + 5 rule
                        // used when parsing.
                        string sendstr = "02 " + reqiest + length + "88 03";
                        GLog.WriteLog("银联接口串口检查：" + sendstr);
                        MatchCollection mc = Regex.Matches(sendstr, @"(?i)[\da-f]{2}");
                        foreach (Match m in mc)
                        {
                            buffer.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                        }
                        byte checkbit = 0;
                        for (int n = 0; n < buffer.Count; ++n)
                        {
                            checkbit ^= buffer[n];
                        }
                        buffer.Add(checkbit);
                        comm.Write(buffer.ToArray(), 0, buffer.Count);


                        // Only what has arrived after the fixed 400 ms wait is read; a reply that
                        // arrives later misses this attempt and makes it fail.
                        System.Threading.Thread.Sleep(400);

                        int toread = comm.BytesToRead;
                        var data = new byte[toread];
                        received_count += toread;
                        comm.Read(data, 0, toread);
                        List<byte> buffer1 = new List<byte>(4096);
                        buffer1.AddRange(data);
                        GLog.WriteLog("检查串口返回：" + ToHexString(data));
                        string retdata = "";
                        // Scans for a frame: bytes 3 and 4 hold the length, low byte first, the
                        // whole frame is length + 5 bytes, and its last byte is the XOR of the
                        // bytes before it. Length bytes 03 00 give api_length 3 and an 8-byte
                        // frame checked at index 7. Bad checksums drop the frame, stray bytes
                        // before 0x02 are dropped one at a time, and an incomplete frame ends the
                        // scan for this attempt.
                        while (buffer1.Count >= 8)
                        {
                            if (buffer1[0] == 0x02)
                            {
                                int api_length_hb = buffer1[4];
                                int api_length_lb = buffer1[3];
                                int api_length = api_length_hb * 256 + api_length_lb;
                                if (buffer1.Count < api_length + 5)
                                {
                                    break;
                                }
                                byte crc_value = 0;
                                for (int j = 0; j < api_length + 4; ++j)
                                {
                                    crc_value ^= buffer1[j];
                                }
                                if (crc_value != buffer1[api_length + 4])
                                {
                                    buffer1.RemoveRange(0, api_length + 5);
                                    continue;
                                }
                                else
                                {
                                    Byte[] retbytes = new Byte[4096];
                                    buffer1.CopyTo(0, retbytes, 0, api_length + 5);
                                    // Only the first body byte is kept, as uppercase hex, and
                                    // clearing the buffer ends the scan.
                                    retdata = retbytes[5].ToString("X2");

                                    buffer1.Clear();
                                    comm.DiscardOutBuffer();
                                    comm.DiscardInBuffer();

                                }
                            }
                            else
                                buffer1.RemoveAt(0);
                        }
                        // The loop ends when i reaches 1; on failure, Yes resets i to 0 for
                        // another attempt.
                        if (retdata != "99")
                        {
                            datacheck = false;
                            DialogResult drs = MessageBox.Show("连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (drs == DialogResult.Yes)
                            {
                                i = 0;
                                continue;
                            }
                            else
                            {
                                i = 1;
                                break;
                            }

                        }
                        i = i + 1;
                        datacheck = true;


                    }
                    catch (Exception ex)
                    {
                        datacheck = false;
                        DialogResult drs = MessageBox.Show(ex.Message + "连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (drs == DialogResult.Yes)
                        {
                            i = 0;
                            continue;
                        }
                        else
                        {
                            i = 1;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                datacheck = false;
                GLog.WriteLog(ex.Message);
            }
        }
        /// <summary>
        /// Polls the port until data_1_catched is set or the port closes, appending every read to
        /// the shared buffer. Frames are found with the same length and XOR rules as sendcheck. The
        /// first valid frame has its body stored in result as hex and sets data_1_catched and
        /// Config.PayStatu, and errors are logged while the loop continues.
        /// </summary>
        protected void receivedata()
        {

            // Closing is checked only on entry, not inside the loop.
            if (Closing)    
                return;

            while (!data_1_catched)
            {

                try
                {
                    if (!comm.IsOpen) return;
                    binary_data_1 = new byte[4096];
                    Listening = true;

                    int toread = comm.BytesToRead;
                    var data = new byte[toread];
                    received_count += toread;
                    comm.Read(data, 0, toread);
                    buffer.AddRange(data);
                    GLog.WriteLog("检查串口返回：" + ToHexString(data));
                    while (buffer.Count >= 8)
                    {
                        if (!comm.IsOpen) break;
                        if (buffer[0] == 0x02)
                        {
                            int api_length_hb = buffer[4];
                            int api_length_lb = buffer[3];
                            int api_length = api_length_hb * 256 + api_length_lb;
                            // A frame of length 3, the size used by check frames, is not parsed:
                            // one byte is dropped and the pass ends so more data is read.
                            if (api_length == 3)
                            {
                                buffer.RemoveAt(0);
                                break;
                            }
                            if (buffer.Count < api_length + 5)
                            {
                                break;
                            }
                            byte crc_value = 0;
                            for (int k = 0; k < api_length + 4; ++k)
                            {
                                crc_value ^= buffer[k];
                            }
                            if (crc_value != buffer[api_length + 4])
                            {
                                buffer.RemoveRange(0, api_length + 5);
                                continue;
                            }
                            else
                            {


                                buffer.CopyTo(0, binary_data_temp, 0, api_length + 5);
                                string retstr = "";
                                // The body is bytes 5 to api_length + 2, leaving out the byte
                                // before the checksum and the checksum itself; api_length 6 takes
                                // bytes 5 to 8.
                                for (int i = 5; i < api_length + 3; i++)
                                {
                                    retstr = retstr + binary_data_temp[i].ToString("X2");

                                }

                                GLog.WriteLog("银联接口返回：" + retstr);

                                // Any bytes after the accepted frame are discarded with the buffer
                                // and both port buffers.
                                buffer.Clear();
                                comm.DiscardOutBuffer();
                                comm.DiscardInBuffer();
                                result = retstr;
                                data_1_catched = true;
                                Config.PayStatu = true;

                            }
                        }
                        else
                            buffer.RemoveAt(0);
                    }
                    if (data_1_catched)
                    {
                        return;
                    }


                }
                catch (Exception ex)
                {
                    data_1_catched = false;
                    GLog.WriteLog(ex.Message);
                }
                finally { Listening = false; }
            }
        }

        protected string Space(int count)
        {
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }

        /// <summary>
        /// Returns the last num characters, so ("123456", 4) gives "3456"; a string no longer than
        /// num is returned unchanged.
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
        /// 16进制字符串转文本 
        /// </summary> 
        /// <param name="Msg"></param> 
        /// <returns></returns> 
        public static string HexToStr(string Msg)
        {
            // Two hex digits make each byte; an odd final character is ignored and a non-hex pair
            // throws. The bytes are then decoded as GB2312.
            byte[] data = new byte[Msg.Length / 2];
            string result = "";

            for (int i = 0; i < data.Length; i++)
            {
                data[i] = byte.Parse(Msg.Substring(i * 2, 2),
                       System.Globalization.NumberStyles.HexNumber);
            }

            System.Text.Encoding gbk = System.Text.Encoding.GetEncoding("gb2312");
            result = gbk.GetString(data);
            return result;
        }
        /// <summary> 
        /// 将指定字符串按照指定编码方式转换为16进制字符串。 
        /// </summary> 
        /// <param name="s"></param> 
        /// <returns></returns> 
        private string StringToHexString(string s, Encoding encode)
        {
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组   
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符  
            {
                // Convert.ToString(b, 16) writes lowercase hex without padding, so 0x0A gives "a"
                // while 0x41 gives "41".
                result += Convert.ToString(b[i], 16);
            }
            return result;
        }

        /// <summary>
        /// 转换字节序
        /// </summary>
        /// <param name="strValue"></param>
        /// <returns></returns>
        private static string strConvert(string strValue)
        {
            // Reverses the order of two-character pairs and separates them with spaces, turning
            // "0001" into "01 00 "; with an odd length, the leading character is dropped.
            int strLen = strValue.Length;
            string strReturn = string.Empty;
            for (int i = 0; i < strLen / 2; i++)
            {
                strReturn += strValue.Substring(strLen - 2 * (i + 1), 2) + " ";
            }
            return strReturn;
        }

        /// <summary>
        /// Keeps the pairs in order and only adds spaces, so "000003E8" gives "00 00 03 E8 "; an
        /// odd final character is dropped.
        /// </summary>
        private static string strConvertmoney(string strValue)
        {
            int strLen = strValue.Length;
            string strReturn = string.Empty;
            for (int i = 0; i < strLen / 2; i++)
            {
                strReturn += strValue.Substring(2 * i, 2) + " ";
            }
            return strReturn;
        }

        /// <summary>
        /// 把字节数组转换为字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string ToHexString(byte[] bytes)
        {
            // Writes two uppercase digits per byte with no separators, so {0x02, 0xA0} gives
            // "02A0"; null gives an empty string.
            string hexString = string.Empty;
            if (bytes != null)
            {
                StringBuilder strB = new StringBuilder();

                for (int i = 0; i < bytes.Length; i++)
                {
                    strB.Append(bytes[i].ToString("X2"));
                }
                hexString = strB.ToString();
            }
            return hexString;
        }

        
    }
}
