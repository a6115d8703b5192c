/*
 * Reads a weight by writing a five-byte command and parsing the result of one ReadExisting after a
 * fixed delay. GetData presets the outputs, and SendData writes the command and waits 900 ms.
 * ListenData then splits the reply on byte 0x03 and scans the pieces from last to first for a
 * usable frame. GetData returns true unless an exception is thrown, so the caller learns the
 * outcome from retmsg. ListenData sets it to "Over" when a value is parsed.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 托力度 ACS-SY
    /// </summary>
    public class ACSSY : BalanceBase
    {
        string retmsgs = "";
        private bool isbusy;
        private decimal decValues;

        public override string GetName()
        {
            return "托力多ACS-SY(VIVA)";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            
            try
            {
                // 发送命令
                byte[] bytes = new byte[5] { 4, 2, 49, 48, 3 };
                SendData(bytes);

                // 接收数据
                decValue = 0;
                // These presets are what the caller gets when ListenData finds no usable frame,
                // since it then leaves both outputs unchanged.
                retmsg = "超时,未取到数据！";
                ListenData(ref decValue, ref retmsg);

                return true;
            }
            catch (Exception ex)
            {
                // throw ex rethrows the exception with a stack trace that starts here.
                throw ex;
            }
        }


        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            string str = _portCom.ReadExisting();

            byte[] sendhz = new byte[1] { 0x3 };
            if (str.Length >= 26 && str.IndexOf(Encoding.ASCII.GetString(sendhz)) >= 0)
            {
                string[] tt = str.Split(new string[] { Encoding.ASCII.GetString(sendhz) }, StringSplitOptions.RemoveEmptyEntries);
                isbusy = true;
                string sz = "";
                foreach (string t in tt)
                {
                    if (t.Length >= 25)
                    {
                        sz = t.Substring(0, 11).Substring(6, 5).Trim();
                        break;
                    }
                }
                if (sz == "uuuuu")
                {
                    decValues = 0;
                    return;
                }
                if (!decimal.TryParse(sz, out decValues))
                {
                    retmsgs = "未知数据！" + sz;
                    return;
                }
                decValues /= 1000;
                return;
            }
            isbusy = true;
            retmsgs = "超时,未取到数据！";
        }


        public void SendData(byte[] bytes)
        {
            try
            {

                if (_portCom != null)
                {
                    if (_portCom.IsOpen)
                    {
                        _portCom.Write(bytes, 0, bytes.Length);
                        // DTR, RTS and the 15 s read timeout are set after the write. The 900 ms
                        // sleep gives the scale time to answer before ListenData reads. If the
                        // port is null or closed, nothing is written and there is no wait.
                        _portCom.DtrEnable = true;
                        _portCom.RtsEnable = true;
                        _portCom.ReadTimeout = 15000; // 超时时间15s
                        Thread.Sleep(900); // 0.9s
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        public void ListenData(ref decimal value, ref string ret)
        {
            if (_portCom != null && _portCom.IsOpen)
            {
                string str = _portCom.ReadExisting();
                byte[] bytes = new byte[1] { 0x3 };
                decimal wei = 0;
                // Needs at least 26 characters and a byte 0x03 in the single read. A shorter or
                // unmarked reply returns with the presets untouched.
                if (str.Length >= 26 && str.IndexOf(Encoding.ASCII.GetString(bytes)) >= 0)
                {
                    string[] strs = str.Split(new string[] { Encoding.ASCII.GetString(bytes) }, 
                          StringSplitOptions.RemoveEmptyEntries);
                

                    string sz = "";
                    // Scanning from the end picks the newest complete frame when several arrive in
                    // the same read; a segment only counts if it starts with byte 0x02 and has 25
                    // or more characters.
                    for (int i = strs.Length - 1; i >= 0; i--)//倒序查询
                    {
                        string t = strs[i];
                        if (t.Length >= 25)
                        {
                            if (t.StartsWith(Encoding.ASCII.GetString(new byte[1] { 0x2 })))
                            {
                                // Example: a segment whose characters 6 to 10 are "01500" gives
                                // 1.5 after the division.
                                sz = t.Substring(0, 11).Substring(6, 5).Trim(); 
                                // "uuuuu" is treated as 0 kg and ends the scan.
                                if (sz == "uuuuu")
                                {
                                    value = 0.0M;
                                    ret = "负载";
                                    break;
                                }
                                else if (!decimal.TryParse(sz, out wei))
                                {
                                    // A parse failure records a message but the scan goes on
                                    // through earlier segments, so an older good frame can still
                                    // set a value.
                                    ret = "未知数据" + sz;
                                }
                                else
                                {
                                    // 获取到值
                                    value = wei / 1000;
                                    ret = "Over";
                                    break;
                                }  

                            }
                        }
                    }
                    return;
                }
            }
            else
            {
                value = 0.0M;
                ret = "端口关闭";
            }
        }
    }
}
