/*
 * Runs a payment on a serial-attached POS terminal and parses its reply. Request maps TransType to
 * a one-letter code, but CallMeth builds a request only for pay. It turns the amount into a
 * hex-byte payload, hands it with the input to the FrmWaitFlb235 dialog and reads the dialog's
 * reply text at fixed GB2312 byte offsets. The protected helpers frame and parse the terminal's
 * messages on comm: 0x02, a two-byte little-endian sequence from k, a two-byte little-endian
 * length, the payload, 0x03 and an XOR of all earlier bytes. receivedata keeps partial frames in
 * buffer across passes and publishes an accepted payload through result and data_1_catched.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.UnionPay
{
    public class Bank235 : BankBase
    {
        #region BinaryHelper

        /// <summary>
        /// GetPrivateProfileString reads an INI value through the Win32 API.
        /// </summary>
        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string strSection, string strKey, string strDef,
                                                  System.Text.StringBuilder retVal, int intSize, string strfilePath);

        /// <summary>
        /// Returns the value of Key in Section of the INI file at filepath, or an empty string when
        /// it is missing. The value is read into a 255-character buffer, so longer values come back
        /// cut off.
        /// </summary>
        public static string IniReadValue(string Section, string Key,string filepath)
        {
            System.Text.StringBuilder temp = new System.Text.StringBuilder(255);
            GetPrivateProfileString(Section, Key, "", temp, 255,filepath);
            return temp.ToString();
        }
      
        #endregion

        //串口属性
        SerialPort comm = new SerialPort();
        //串口属性
        SerialPort comm1 = new SerialPort();


        StringBuilder builder = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        StringBuilder builder1 = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。
        StringBuilder builder2 = new StringBuilder();//避免在事件处理方法中反复的创建，定义到外面。

        /// <summary>
        /// 缓存，用于储存接收到的字节
        /// </summary>
        List<byte> buffer = new List<byte>(4096); //默认分配1页内存

        /// <summary>
        /// Closing is cleared at the start of CallMeth and set once a reply is in hand; receivedata
        /// returns immediately while it is set.
        /// </summary>
        bool Closing = false;//是否正在关闭串口，阻止再次收发串口数据
        /// <summary>
        /// Listening is true only while receivedata is inside one read-and-parse pass.
        /// </summary>
        bool Listening = false;//是否正在处理串口数据

        /// <summary>
        /// binary_data_1 is replaced with a fresh 4096-byte array on every receivedata pass.
        /// </summary>
        byte[] binary_data_1 = new byte[4096];//临时一页（4k） 大小，用于及时转储数据 

        /// <summary>
        /// binary_data_temp holds a copy of the last frame that passed the check byte, so an
        /// accepted frame can be at most 4096 bytes.
        /// </summary>
        byte[] binary_data_temp = new byte[4096];

        /// <summary>
        /// data_1_catched becomes true when receivedata accepts a frame, and that ends its loop.
        /// senddatastatu has a parameter of the same name that chooses the status byte.
        /// </summary>
        bool data_1_catched = false;

        /// <summary>
        /// datacheck records whether the last sendcheck round got the expected reply.
        /// </summary>
        bool datacheck = false;

        /// <summary>
        /// result holds the accepted payload as uppercase hex text.
        /// </summary>
        string result = "";

       

        /// <summary>
        /// received_count adds up every byte read by sendcheck and receivedata.
        /// </summary>
        long received_count = 0;//接收计数 

        long send_count = 0;//发送计数

        /// <summary>
        /// k supplies the sequence number in bytes 1–2 of each outgoing frame. sendcheck increments
        /// it before every check frame, while senddata and senddatastatu reuse its current value.
        /// </summary>
        long k = 0;//串口操作顺序号

        public Bank235()
            : base()
        {
            this.BankCode = "235";
            this.BankName = "农商行COMPOS";
        }

        /// <summary>
        /// 接口类型代表串口通讯,接口调用工具类采用同步调用
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public override BankParm Request(BankParm input)
        {

            // Only TransType.Pay leads to an exchange; the other mapped codes reach CallMeth and
            // stop at its default case with "没有此交易类型".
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
                case TransType.PrintLast: //打印上一笔交易
                case TransType.PrintTheTrans://打印指定交易
                    return this.CallMeth(input, "P");
                case TransType.Settle:
                    return this.CallMeth(input, "0");
                default:
                    return new BankParm { MessageText = "没有此接口" };
            }
        }

        public BankParm CallMeth(BankParm input, string ls_transType)
        {
            // Closing is cleared here and set again after the reply has been read, so receivedata
            // works only within that window.
            Closing = false;
            BankParm ret_value = new BankParm();
            ret_value.Response = 0;
            string ls_amt = string.Empty;


            string pos_id = input.PosID.Trim().PadRight(8);
            string oper_id = input.OperID.Trim().PadRight(8);//格式化



            string prtFileName = "toprint.txt";
            string ls_str_out = "";
            string ls_http_str = Util.Space(1024);

            switch (ls_transType)
            {
                case "C":
                    ret_value.TransType = TransType.Pay;
                    // Example: 6.42 gives 642, padded to "00000642", which strConvertmoney splits
                    // into "00 00 06 42 ". The payload "01 00 00 00 00 06 42" is seven bytes, the
                    // size senddata's fixed length field 9 describes. The amount must stay below
                    // 1000000.00 to fit eight digits.
                    ls_amt = (Convert.ToInt32(input.Amount * 100)).ToString().PadLeft(8, '0');//扣费SALE:00000642是见分(00000642),输入时是6.42
                    ls_amt = strConvertmoney(ls_amt);//扣费SALE:00000642是见分(00000642)
                    ls_str_out = "01" + " " + "00"
                                      + " " + "00" + " " + ls_amt;
                    break;

                default:
                    ret_value.MessageText = "没有此交易类型";
                    return ret_value;
            }

            #region
            try
            {
                ls_http_str = "";
                // toprint.txt is a relative path resolved against the current directory. It is
                // deleted first so PrintFile does not name a receipt from an earlier sale.
                if (File.Exists(prtFileName))
                { //删除文件
                    File.Delete(prtFileName);
                }


                // FrmWaitFlb235 receives the whole input and the hex payload and runs modally.
                // Ret.status "1" means the cashier cancelled and "0" supplies the reply in Msg.
                // Any other status leaves the reply empty, so the length check below ends the
                // call.
                FrmWaitFlb235 p = new FrmWaitFlb235(input,ls_str_out);
                p.ShowDialog();

                SelreNorMis.RetParam retParam = new SelreNorMis.RetParam();
                retParam = p.Ret;
                p.Dispose();
                if (retParam.status == "1")
                {
                    ret_value.MessageText = "取消交易！";
                    return ret_value;
                }
                else
                {
                    if (retParam.status == "0")
                    {
                        ls_http_str = retParam.Msg;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception from the dialog is shown to the cashier and also returned as
                // MessageText.
                string errorMsg = "连接银联pos失败:" + ex.Message;
                MessageBox.Show(errorMsg);
                ret_value.MessageText = errorMsg;
                return ret_value;
            }

            #endregion



            


            if (ls_http_str.Length < 1)
            {
                ret_value.MessageText = "返回的长度为0";
                return ret_value;
            }

            // Offsets count GB2312 bytes. On success bytes 14–15 are read, so the reply must be at
            // least 16 bytes long, or GetString throws outside any try block.
            Encoding encoding = System.Text.Encoding.GetEncoding("GB2312");

            // 将string 转成 Bate[]
            Byte[] bytedata = encoding.GetBytes(ls_http_str);
            // Byte[] 转成 String   编码返回码
            string ret_code = encoding.GetString(bytedata, 2, 4);

           

            // From here on receivedata returns without reading.
            Closing = true;
            // Success means the four characters at byte offsets 2–5 equal "3030". Anything else
            // shows a failure box and returns the code together with the whole reply.
            if (ret_code == "3030")
            {
                if (ls_transType == "C" || ls_transType == "D" || ls_transType == "R")
                {
                    string cardflag = "9999999999999999999";
                    // Bytes 14–15 carry a two-character code for the payment means, which only
                    // selects the label stored in Memo; unknown codes become "其他".
                    string cardtype = encoding.GetString(bytedata, 14, 2);
                    string payType="";

                    switch (cardtype)
                    {
                        case "01":
                            payType = "银行卡";
                            break;
                        case "02":
                            payType = "微信被扫";
                            break;
                        case "03":
                            payType = "微信主扫";
                            break;
                        case "04":
                            payType = "支付宝被扫";
                            break;
                        case "05":
                            payType = "支付宝主扫";
                            break;
                        case "06":
                            payType = "丰收互联被扫";
                            break;
                        case "07":
                            payType = "丰收互联主扫";
                            break;
                        case "08":
                            payType = "银联二维码被扫";
                            break;
                        default:
                            payType = "其他";
                            break;
                    }


                    // The card number is always 19 nines and ReferenceNo always "123456", because
                    // the reply is not parsed for either. OperDate is the local time the reply was
                    // handled.
                    ret_value.Response = 1;
                    ret_value.CardNo = cardflag;
                    ret_value.Amount = input.Amount;
                    ret_value.ReferenceNo = "123456";
                    ret_value.PrintFile = prtFileName;
                    ret_value.OperID = input.OperID;
                    ret_value.OperName = input.OperName;
                    ret_value.Memo = payType;
                    ret_value.MessageText = "";
                    ret_value.OperDate = DateTime.Now;
                }
                else
                {
                    ret_value.Response = 1;
                    ret_value.CardNo = "";
                    ret_value.Amount = 0;
                    ret_value.ReferenceNo = "";
                    ret_value.PrintFile = prtFileName;
                    ret_value.OperID = input.OperID;
                    ret_value.OperName = input.OperName;
                    ret_value.Memo = "";
                    ret_value.MessageText = "";
                }

                // The cashier must close a success or failure box before CallMeth returns.
                MessageBox.Show("交易成功!");
            }
            else
            {

                MessageBox.Show("交易失败!");
                ret_value.MessageText = "交易失败，响应码：" + ret_code + "|" + ls_http_str;
            }

            return ret_value;
        }



      
        /// <summary>
        /// Frames ls_strin, a payload written as hex byte pairs, and writes it to comm: 0x02,
        /// sequence k, fixed length 9, the payload, 0x03 and the XOR check byte. Example with k =
        /// 1: "02 01 00 09 00 " + payload + "03". Errors are only logged.
        /// </summary>
        protected void senddata(string ls_strin)//发送数据
        {
            try
            {
                #region [未修改]
                // Both port buffers are discarded first, so bytes read afterwards arrive after
                // this frame was sent.
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();

                string ls1, ls_crc;
                List<byte> byte_data = new List<byte>();

                var k1 = Convert.ToInt64(k);
                ls1 = strConvert(k1.ToString("x").PadLeft(4, '0'));

                var k2 = Convert.ToInt64(9);
                ls_crc = strConvert(k2.ToString("x").PadLeft(4, '0'));

                ls_strin = "02" + " " + ls1 + ls_crc + ls_strin + "03";
                GLog.WriteLog("银联接口发送：" + ls_strin);
                // The regex takes every two hex digits in order and ignores spaces, so "4803" and
                // "48 03" yield the same two bytes.
                System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(ls_strin, @"(?i)[\da-f]{2}");

                foreach (System.Text.RegularExpressions.Match m in mc)
                {
                    byte_data.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                }
                // The check byte is the XOR of every byte from 0x02 through 0x03, the value the
                // parsing loops recompute from offset 0.
                byte lrc = byte_data[0];
                for (int i = 1; i < byte_data.Count; i++)
                {
                    lrc ^= byte_data[i];
                }
                byte_data.Add(lrc);
                comm.Write(byte_data.ToArray(), 0, byte_data.Count);
                #endregion
            }
            catch (Exception ex)
            {
                GLog.WriteLog("异常1:" + ex.Message);
            }
        }

        /// <summary>
        /// Sends the three-byte status payload 03 48 xx with length 5, where xx is 48 when
        /// data_1_catched is true and 49 when false. The parameter hides the field of the same
        /// name.
        /// </summary>
        protected void senddatastatu(bool data_1_catched)//发送数据
        {
            try
            {
                #region [未修改]
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();

                string ls1, ls_crc;
                List<byte> byte_data = new List<byte>();

                var k1 = Convert.ToInt64(k);
                ls1 = strConvert(k1.ToString("x").PadLeft(4, '0'));

                var k2 = Convert.ToInt64(5);
                ls_crc = strConvert(k2.ToString("x").PadLeft(4, '0'));
                string ls_strin = "";
                if (data_1_catched == true)
                {
                    ls_strin = "02" + " " + ls1 + ls_crc + "03" + " " + "48" + " " + "4803";
                }

                else if (data_1_catched == false)
                {
                    ls_strin = "02" + " " + ls1 + ls_crc + "03" + " " + "48" + " " + "4903";
                }


                System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(ls_strin, @"(?i)[\da-f]{2}");

                foreach (System.Text.RegularExpressions.Match m in mc)
                {
                    byte_data.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                }
                byte lrc = byte_data[0];
                for (int i = 1; i < byte_data.Count; i++)
                {
                    lrc ^= byte_data[i];
                }
                byte_data.Add(lrc);
                comm.Write(byte_data.ToArray(), 0, byte_data.Count);
                #endregion
            }
            catch (Exception ex)
            {
                GLog.WriteLog("异常2:" + ex.Message);
            }
        }

        /// <summary>
        /// Repeats a check round until the terminal answers or the cashier gives up. Each round
        /// increments k, sends the one-byte payload 88 with length 3, waits 400 ms and parses
        /// whatever has arrived. With k = 1 the frame is 02 01 00 03 00 88 03 and check byte 0x8B.
        /// A round succeeds only when the first valid frame's payload byte is 0x99. Otherwise, or
        /// on an exception, a Yes/No box chooses between another round and stopping, and datacheck
        /// records the outcome.
        /// </summary>
        protected void sendcheck()
        {
            try
            {
                comm.DiscardInBuffer();
                comm.DiscardOutBuffer();

                long na = 0;



                builder1 = new StringBuilder();


                // na reaches 1 only after the expected reply or a No answer. A closed port leaves
                // the loop at once with datacheck unchanged.
                while (na != 1)
                {

                    k++;
                    string ls1, ls_crc;

                    try
                    {
                        if (!comm.IsOpen)
                        {

                            break;
                        }


                        List<byte> byte_data = new List<byte>();
                        ls1 = strConvert(Convert.ToInt64(k).ToString("x").PadLeft(4, '0'));

                        var k2 = Convert.ToInt64(3);
                        ls_crc = strConvert(k2.ToString("x").PadLeft(4, '0'));

                        string ls_strin = "02" + " " + ls1 + ls_crc + "88" + " " + "03";
                        GLog.WriteLog("银联接口串口检查：" + ls_strin);
                        System.Text.RegularExpressions.MatchCollection mc = System.Text.RegularExpressions.Regex.Matches(ls_strin, @"(?i)[\da-f]{2}");

                        foreach (System.Text.RegularExpressions.Match m in mc)
                        {
                            byte_data.Add(byte.Parse(m.Value, System.Globalization.NumberStyles.HexNumber));
                        }
                        byte lrc = byte_data[0];
                        for (int i = 1; i < byte_data.Count; i++)
                        {
                            lrc ^= byte_data[i];
                        }
                        byte_data.Add(lrc);

                        comm.Write(byte_data.ToArray(), 0, byte_data.Count);

                        // BytesToRead is sampled once, so anything arriving after 400 ms is not
                        // read in this round.
                        Thread.Sleep(400);

                        int n = comm.BytesToRead;
                        byte[] buf_data = new byte[n];//声明一个临时数组存储当前来的串口数据
                        received_count += n;//增加接收计数
                        comm.Read(buf_data, 0, n);

                        List<byte> databuffer = new List<byte>(4096);
                        databuffer.AddRange(buf_data);

                        GLog.WriteLog("检查串口返回：" + ToHexString(buf_data));

                        string enqcheck = "";


                        // A frame needs at least 8 bytes. The length is bytes 3 and 4
                        // little-endian, e.g. 03 00 means 3, so the frame spans length+5 bytes
                        // with the check byte at length+4. A frame failing the check is dropped
                        // whole, and bytes before a 0x02 are dropped one at a time.
                        while (databuffer.Count >= 8)
                        {
                            if (databuffer[0] == 0x02)
                            {
                                int datalength = databuffer[4];

                                datalength = datalength * 256;

                                int datalength2 = databuffer[3];

                                datalength = datalength + datalength2;

                                if (databuffer.Count < datalength + 5)
                                {
                                    break;
                                }
                                else
                                {
                                    byte datalrc = 0;
                                    for (int i = 0; i < datalength + 4; i++)
                                    {
                                        datalrc ^= databuffer[i];
                                    }
                                    if (datalrc != databuffer[datalength + 4])
                                    {
                                        databuffer.RemoveRange(0, datalength + 5);
                                    }
                                    else
                                    {

                                        byte[] databuf = new byte[4096];
                                        databuffer.CopyTo(0, databuf, 0, datalength + 5);

                                        // Byte 5 is the first payload byte. The buffer is emptied
                                        // afterwards, so only the first valid frame counts.
                                        enqcheck = databuf[5].ToString("X2");

                                        databuffer.Clear();
                                        comm.DiscardOutBuffer();
                                        comm.DiscardInBuffer();


                                    }
                                }
                            }
                            else
                            {
                                databuffer.RemoveAt(0);
                            }
                        }

                        if (enqcheck != "99")
                        {
                            datacheck = false;
                            DialogResult dr = MessageBox.Show("连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {
                                na = 0;
                                continue;
                            }
                            else
                            {
                                na = 1;
                            }

                        }
                        else
                        {
                            na += 1;
                            datacheck = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        datacheck = false;
                        DialogResult dr = MessageBox.Show(ex.Message + "连线出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dr == DialogResult.Yes)
                        {
                            na = 0;
                        }
                        else
                        {
                            na = 1;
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
        /// Reads and parses until one frame is accepted. Bytes collect in the shared buffer, which
        /// keeps an incomplete frame for the next pass. It returns at once while Closing is set or
        /// the port is closed. data_1_catched is not cleared here, so if it is already true the
        /// body runs a single pass. An accepted frame stores its payload hex in result and sets
        /// Config.PayStatu. Exceptions are logged, and the loop goes on.
        /// </summary>
        protected void receivedata()
        {
          
            #region [未修改]

            if (Closing)//如果正在关闭，忽略操作，直接返回
                return;
            do
            {
                try
                {
                    if (!comm.IsOpen)//串口关闭时不再读取
                        return;

                    Listening = true;//设置标记，说明我已经开始处理数据
                    binary_data_1 = new byte[4096];
                    int n = comm.BytesToRead;
                    byte[] buf_data = new byte[n];//声明一个临时数组存储当前来的串口数据
                    received_count += n;//增加接收计数
                    comm.Read(buf_data, 0, n);//读取缓冲数据

                    buffer.AddRange(buf_data);

                    GLog.WriteLog("检查串口返回：" + ToHexString(buf_data));

                    while (buffer.Count >= 8)
                    {
                        if (!comm.IsOpen)//串口关闭时不再读取
                            break;

                        if (buffer[0] == 0x02)
                        {
                            int datalength = buffer[4];

                            datalength = datalength * 256;

                            int datalength2 = buffer[3];

                            datalength = datalength + datalength2;

                           



                            // A frame with length 3, the size of sendcheck's frame, loses only its
                            // start byte here, and the pass stops. Its remaining bytes stay in
                            // buffer for the next pass.
                            if (datalength == 3)
                            {
                                buffer.RemoveAt(0);
                                break;

                            }

                            if (buffer.Count < datalength + 5)
                            {
                                break;

                            }
                            else
                            {
                                byte datalrc = 0;
                                for (int i = 0; i < datalength + 4; i++)
                                {
                                    datalrc ^= buffer[i];
                                }
                                if (datalrc != buffer[datalength + 4])
                                {
                                    buffer.RemoveRange(0, datalength + 5);
                                }
                                else
                                {
                                    // The copy needs length+5 to be at most 4096, the size of
                                    // binary_data_temp.
                                    buffer.CopyTo(0, binary_data_temp, 0, datalength + 5);

                                    string receive_data = "";
                                    // The payload runs from offset 5 up to the byte before 0x03 at
                                    // length+3. A length-5 frame therefore yields three bytes, six
                                    // hex characters.
                                    for (int i = 5; i < datalength + 3; i++)
                                    {
                                        receive_data += binary_data_temp[i].ToString("X2");
                                    }
                                    GLog.WriteLog("银联接口返回：" + receive_data);

                                    // Clearing buffer and both port buffers after the first
                                    // accepted frame discards anything that arrived behind it.
                                    buffer.Clear();
                                    comm.DiscardOutBuffer();
                                    comm.DiscardInBuffer();

                                    result = receive_data;

                                    data_1_catched = true;
                                    Config.PayStatu = true;

                                }
                            }

                        }
                        else
                        {
                            buffer.RemoveAt(0);
                        }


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
                finally
                {
                    Listening = false;//处理完毕
                }
            } while (!data_1_catched);


            #endregion
        }

      
        protected String Space(int count)
        {
            // Returns count spaces; a negative count throws from PadLeft.
            string str = string.Empty.PadLeft(count, ' ');
            return str;
        }
        protected string GetLastStr(string str, int num)
        {
            // Returns the last num characters, e.g. "ABCDEF" with 3 gives "DEF"; a string no
            // longer than num comes back unchanged.
            int j = 0;
            if (str.Length > num)
            {
                j = str.Length - num;
                str = str.Substring(j, num);
            }
            return str;
        }

        /// <summary>
        /// 16进制字符串转换
        /// </summary>
        /// <param name="Msg"></param>
        /// <returns></returns>
        public static string HexToStr(string Msg)
        {
            // Each pair of hex digits becomes one byte, e.g. "4142" gives "AB". With an odd length
            // the last digit is ignored, and the bytes are decoded as GB2312.
            byte[] bt = new byte[Msg.Length / 2];
            string Str = "";
            int j = 0;
            for (int i = 0; i < bt.Length; ++i)
            {
                bt[i] = byte.Parse(Msg.Substring(j, 2), System.Globalization.NumberStyles.HexNumber);
                j += 2;
            }
            //返回转换后数据
            System.Text.Encoding utf0 = System.Text.Encoding.GetEncoding("gb2312");
            Str = utf0.GetString(bt);
            return Str;
        }



        /// <summary>
        /// 将字符串转换为16进制编码字符串
        /// </summary>
        /// <param name="s">需要转换的字符串</param>
        /// <param name="encode">转换所用的编码</param>
        /// <returns>转换后的十六进制字符串</returns>
        private string StringToHexString(string s, Encoding encode)
        {
            // Convert.ToString does not pad, so a byte below 0x10 yields one lowercase digit: 0x0A
            // gives "a", while 0x41 gives "41".
            byte[] b = encode.GetBytes(s);//按照指定编码将string编程字节数组
            string result = string.Empty;
            for (int i = 0; i < b.Length; i++)//逐字节变为16进制字符
            {
                result += Convert.ToString(b[i], 16);
            }
            return result;
        }

        private static string strConvert(string strValue)//将字符串转换成串口发送数据格式
        {
            // Splits the hex string into pairs in reverse order, e.g. "0102" gives "02 01 ",
            // turning four digits into two little-endian bytes. An odd-length input loses its
            // first digit.
            int len = strValue.Length;
            string temp = string.Empty;
            for (int i = 0; i < len / 2; i++)
            {
                temp = temp + strValue.Substring(len - 2 * (i + 1), 2) + " ";
            }
            return temp;
        }

        private static string strConvertmoney(string strValue)//将字符串转换成串口发送数据格式，先高位再低位
        {
            // Keeps the pairs in order, e.g. "00000642" gives "00 00 06 42 "; the send methods'
            // regex ignores the trailing space.
            int len = strValue.Length;
            string temp = string.Empty;
            for (int i = 0; i < len / 2; i++)
            {
                temp = temp + strValue.Substring(2 * i, 2) + " ";
            }
            return temp;
        }

        /// <summary>
        /// 返回字节数组的十六进制形式的字符表示
        /// </summary>
        /// <param name="bytes">字节数组</param>
        /// <returns>十六进制形式的字符表示</returns>
        public static string ToHexString(byte[] bytes)
        {
            // Gives two uppercase digits per byte, e.g. {0x02, 0xAB} gives "02AB"; null gives an
            // empty string.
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
