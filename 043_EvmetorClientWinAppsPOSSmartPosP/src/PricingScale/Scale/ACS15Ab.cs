/*
 * Reads a weight from a scale over the serial port in request-reply fashion. GetData clears the
 * shared fields, attaches the receive handler, writes a one-byte request and polls for up to five
 * seconds until the handler reports a parsed value or Cancel is set. The handler runs on the
 * port's event thread and appends each chunk to a buffer. Once the buffer holds an LF CR pair
 * followed by five characters, it parses those characters and divides the number by 1000. The
 * fields are the only channel between the two threads, so GetData must reset them before the
 * request goes out.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 大华ACS-15A-b(应答式通迅协议)
    /// </summary>
    public class ACS15Ab : BalanceBase
    {
        /// <summary>
        /// 苯取重获取到的重量
        /// </summary>
        private decimal decValues = default;
        /// <summary>
        /// Set by the handler once a value parses; GetData polls it to finish with success.
        /// </summary>
        private bool isgetdate = false;
        /// <summary>
        /// Once true, the handler ignores further events for the rest of this call.
        /// </summary>
        private bool isbusy = false;
        /// <summary>
        /// Accumulates partial reads so that a reply split over several events is still found.
        /// </summary>
        private string bufs = "";
        /// <summary>
        /// Last failure text from the handler; it reaches retmsg only when GetData times out or is
        /// cancelled.
        /// </summary>
        private string retmsgs = "";
        public ACS15Ab() { }

        public override string GetName()
        {
            return "大华ACS-15A-b";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            // Every output and shared field is cleared first, so a value or message left by an
            // earlier call cannot be returned.
            durableFlag = false;
            decValues = default;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            bufs = "";
            decValue = default;
            retmsg = "";
            _ = DateTime.Now;
            // The single request byte that prompts the scale to reply.
            var outbyte = new byte[] { 80 };
            // The handler is attached before the request is written, so a quick reply is not
            // missed.
            _portCom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(outbyte, 0, 1);
                // The sleep comes before the five-second window starts, so the total wait is
                // ResponseTime plus up to five seconds.
                Thread.Sleep(ResponseTime);
                var _lasttime = DateTime.Now;
                // Spins without sleeping; the loop ends on a parsed value, on Cancel, or after
                // five seconds.
                while ((DateTime.Now - _lasttime).TotalSeconds < 5)
                {
                    if (Cancel)
                        break;
                    if (isgetdate)
                    {
                        decValue = decValues;
                        durableFlag = true;
                        return true;
                    }
                }
                // On timeout or cancel the message is whatever the handler last recorded, which
                // stays empty if no data arrived.
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                // Detaching in finally removes the subscription even when Write throws, so
                // handlers do not pile up on the port across calls.
                _portCom.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        void _portCom_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                // Chunks are collected until a framed reply is parsed; later events are then
                // ignored until the next GetData resets isbusy.
                if (isbusy) return;
                if (_portCom.IsOpen)
                {
                    bufs += _portCom.ReadExisting();
                    var data = bufs;
                    var _chk = new byte[] { 0x0a, 0x0d };
                    var idx = data.IndexOf(Encoding.ASCII.GetString(_chk));
                    GLog.Instance.WriteLog("取重获取串口(" + _portCom.PortName + ")数据：" + data, GLogEnum.Itd);
                    // Needs the separator plus five characters after it; for "\n\r01250", idx is 0
                    // and 0 + 7 <= 7, so the frame counts as complete.
                    if (data.Length >= 7 && idx >= 0 && idx + 7 <= data.Length)
                    {
                        //serial去掉前缀
                        data = data.Substring(idx + 2, 5);
                        // A failed parse leaves isbusy false; later events re-parse the growing
                        // buffer from the same first separator.
                        if (!decimal.TryParse(data, out decValues))
                        {
                            retmsgs = "未知数据！" + data;
                            isgetdate = false;
                            return;
                        }
                        // "01250" parses to 1250 and yields 1.250.
                        decValues = decValues / 1000;
                        isgetdate = true;
                        isbusy = true;
                        return;
                    }
                    // A frame that is too short or has no separator so far reports a timeout
                    // unless more of the reply arrives.
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged; GetData then runs out its five-second window.
                GLog.Instance.WriteLog("取重数据 ACS15Ab._portCom_DataReceived出错：" + ex.ToString(), GLogEnum.Error);
                return;
            }
        }
    }
}
