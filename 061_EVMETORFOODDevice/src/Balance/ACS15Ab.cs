/*
 * Reads a weight from a serial-port scale through the _portCom port inherited from BalanceBase.
 * GetData attaches _portCom_DataReceived, writes a one-byte request, then polls the isgetdate flag
 * for up to five seconds. Meanwhile the handler appends incoming text to bufs, cuts out the five
 * characters after LF CR, parses them and divides them by 100 or 1000 according to the scale_acs
 * setting in zmbal3.ini. ListenData applies the same parsing to a single ReadExisting call,
 * without the event or the buffer. The handler and GetData exchange results only through the
 * decValues, isgetdate, retmsgs and bufs fields.
 */
using System;
using System.IO.Ports;
using EVMETOR.Renbenor.Util;
using System.Text;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 大华ACS-15-Ab计价秤
    /// </summary>
    public class ACS15Ab : BalanceBase
    {

        /// <summary>
        /// 获取重量
        /// </summary>
        /// <param name="decValue">reval out</param>
        /// <param name="retmsg">retval out</param>
        /// <returns></returns>
        #region 获取重量

        private  Decimal decValues = 0;        
        /// <summary>
        /// Set true by the handler once a reading is parsed and scaled; GetData clears it before
        /// each request and polls it to decide success.
        /// </summary>
        private bool isgetdate = false;
        /// <summary>
        /// Last status text from the handler, copied to retmsg only when GetData's wait runs out.
        /// </summary>
        private string retmsgs = "";
        private bool isbusy = false;
        /// <summary>
        /// Text gathered across DataReceived events, because a reply may arrive in several chunks;
        /// GetData empties it before each request.
        /// </summary>
        private string bufs = "";

        public override string GetName()
        {
            return "大华ACS-15-Ab计价秤";
        }

        /// <summary>
        /// Returns true with the scaled weight in decValue, or false with the handler's last
        /// message once the wait expires. Clearing isgetdate and bufs first keeps a reading or
        /// partial text from an earlier call from satisfying this one.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            isgetdate = false;
            bufs = "";
            //byte to string
            byte[] ss = new byte[] { 80 };//发送指令
            // The handler is attached before the request is written, so a quick reply is not
            // missed.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(ss, 0, 1);
                // The total wait is about 5.9 seconds: these 900 ms plus the 5-second polling
                // window that starts afterwards.
                System.Threading.Thread.Sleep(900);
                DateTime dt = DateTime.Now;

                // The loop spins without sleeping and reads isgetdate, which is set on the port's
                // event thread.
                while ((DateTime.Now - dt).TotalSeconds < 5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                // Detaching in finally stops the handler from collecting into bufs after the call
                // ends, whether it succeeded, timed out or threw.
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Chunks are collected until a framed reply is parsed.
            if (isbusy)
            {
                return;
            }
            bufs += _portCom.ReadExisting();
            string data = bufs;
            
            byte[] a = new byte[] { 0x0A, 0x0D };
            // The reading is the 5 characters after LF CR; the frame must be at least 7 long with
            // LF CR no later than Length-7.
            if (data.Length>=7 && data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) >= 0 && data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) <= data.Length - 7)
            {
                // Example: for LF, CR, then 01234 (length 7), the marker sits at index 0, which is
                // within Length-7 = 0, so the five characters from index 2 give 01234.
                data = data.Substring(data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) + 2, 5);

                // A non-numeric field leaves isgetdate false, so GetData keeps waiting and, on
                // timeout, returns this text as retmsg.
                if (!decimal.TryParse(data, out decValues))
                {
                    retmsgs = "未知数据！" + data;
                    isgetdate = false;
                    return;
                }
                // A scale_acs of 1 means two decimal places, so 01234 gives 1234/100 = 12.34. Any
                // other value, including the "0" passed as the fallback, gives 1234/1000 = 1.234.
                if (SIIniFile.GetLocalSysParam("pos", "scale_acs", "0", System.Windows.Forms.Application.StartupPath + "\\zmbal3.ini") == "1")
                {
                    decValues = decValues / 100;
                }
                else
                {
                    decValues = decValues / 1000;
                }
                // Set only after decValues holds the scaled value, which is what GetData copies.
                isgetdate = true; 
            }
            else
            {
                // Each chunk that still lacks a full frame overwrites retmsgs with the timeout
                // text, which GetData returns if no frame completes.
                retmsgs = "超时,未取到数据！";
            }

        }
        #endregion

        /// <summary>
        /// Polling alternative to GetData: it sends no request and reads once, and durableFlag is
        /// always set true. A missing or closed port gives 0 and a port-closed message. An open
        /// port with no complete frame leaves value and retmsg as passed.
        /// </summary>
        public override void ListenData(ref decimal value, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            if (_portCom != null && _portCom.IsOpen)
            {

                // No buffer is kept between calls, so a frame split across two reads is recognised
                // by neither.
                string data = _portCom.ReadExisting();
                byte[] a = new byte[] { 0x0A, 0x0D };
                if (data.Length >= 7 && data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) >= 0 && data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) <= data.Length - 7)
                {
                    data = data.Substring(data.IndexOf(System.Text.Encoding.ASCII.GetString(a)) + 2, 5);

                    if (!decimal.TryParse(data, out decValues))
                    {
                        retmsgs = "未知数据！" + data;
                        isgetdate = false;
                        return;
                    }
                    if (SIIniFile.GetLocalSysParam("pos", "scale_acs", "0", System.Windows.Forms.Application.StartupPath + "\\zmbal3.ini") == "1")
                    {
                        value = decValues / 100;
                    }
                    else
                    {
                        value = decValues / 1000;
                    }
                    // "Over" marks a successful read; the weight uses the same LF CR framing and
                    // scale_acs divisor as the handler.
                    retmsg = "Over";
                    return;
                }
            }
            else
            {
                value = 0.0m;
                retmsg = "端口关闭";
            }
        }
    }
}
