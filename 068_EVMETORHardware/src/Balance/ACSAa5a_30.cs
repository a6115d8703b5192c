/*
 * Waits for a weight line from a serial scale without writing a request. GetData attaches the
 * DataReceived handler, pauses 900 ms, then loops for up to 5 s on isgetdate. The handler parses
 * each chunk separately, with no buffer across events. A chunk without a usable LF CR pair sets
 * isbusy, so the handler skips events until GetData logs and clears the flag.
 */
using System;
using System.IO.Ports;
using System.Threading;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 大华 ACS-Aa-5a：计价秤串口
    /// </summary>
    public class ACSAa5a_30 : BalanceBase
    {
        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华30公斤计价秤";
        }
        string retmsgs = "";
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValues = default(decimal);
            retmsgs = "";
            isgetdate = false;
            isbusy = false;

            decValue = default(decimal);
            retmsg = "";
            DateTime beginDt = DateTime.Now;

            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);

            // The handler is already attached, so a reply arriving during the pause can set
            // isgetdate and the first check below returns at once.
            Thread.Sleep(900);
            try
            {
                var d = DateTime.Now;
                while ((DateTime.Now - d).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                    if (isbusy)
                    {
                        BalanceFatory.WriteBalanceLog(string.Format("【#3.1】超时,未取到数据！"));
                        isbusy = false;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        private decimal decValues;
        private bool isgetdate;
        private bool isbusy;
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (isbusy)
                {
                    return;
                }

                string str = _portCom.ReadExisting();
                byte[] sendhz = new byte[2] { 0x0a, 0x0d };
                // The chunk must contain LF CR; a chunk without it is treated as a failed frame,
                // and the catch below handles any error.
                if (str.Length >= 7 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) >= 0 && str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) <= str.Length - 3)
                {
                    // Example: the chunk "AB\n\r 1234" has the pair at index 2, so the slice from
                    // 4 to 8 trims to "1234" and becomes 1.234.
                    str = str.Substring(str.IndexOf(System.Text.Encoding.ASCII.GetString(sendhz)) + 2, 5).Trim();

                    if (!decimal.TryParse(str, out decValues))
                    {
                        retmsgs = "未知数据！" + str;
                        isgetdate = false;
                        return;
                    }
                    decValues /= 1000;
                    isgetdate = true;
                    return;
                }
                else
                {
                    isbusy = true;
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // The catch leaves retmsgs as it was, so on timeout the caller sees the message
                // set before the error, or an empty string.
                decValues = 0;
                isgetdate = false;
                BalanceFatory.WriteBalanceLog(string.Format("【#3】称重过程中出现异常，异常原因：{0}", ex.Message));
            }
        }




    }
}
