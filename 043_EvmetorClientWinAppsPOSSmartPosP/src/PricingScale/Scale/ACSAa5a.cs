/*
 * Two request-reply scale readers share one pattern. GetData clears the shared fields, attaches a
 * receive handler, writes a one-byte request and polls for up to five seconds until the handler
 * sets isgetdate or Cancel is set, detaching the handler in finally. ACSAa5a gathers chunks into
 * recvbuf and parses the text from index 3 up to the first "KG". ACSAa5a30KG parses each chunk
 * alone, taking five characters from index 3. Neither class divides the parsed number.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// 大华ACS-Aa-5a(应答式通迅协议)/大华 SS0-0-SH 秤
    /// </summary>
    public class ACSAa5a : BalanceBase
    {
        /// <summary>
        /// 苯取重获取到的重量
        /// </summary>
        private decimal decValues = 0;
        /// <summary>
        /// Volatile so that the polling loop in GetData sees the write the handler makes on the
        /// event thread.
        /// </summary>
        private volatile bool isgetdate = false;
        /// <summary>
        /// In ACSAa5a this is set true only by the rule at the end of the handler.
        /// </summary>
        private bool isbusy = false;
        /// <summary>
        /// Cleared by each GetData; it holds everything received since the request.
        /// </summary>
        private string recvbuf = "";
        /// <summary>
        /// Last failure text, which reaches retmsg only when GetData ends without a value.
        /// </summary>
        private string retmsgs = "";
        public ACSAa5a() { }

        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华15公斤计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValues = default;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = default;
            retmsg = "";
            recvbuf = "";
            _ = DateTime.Now;
            // The single request byte that prompts the scale to reply.
            var outbyte = new byte[] { 80 };
            _portCom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(outbyte, 0, 1);
                // Waiting after the write makes the total wait ResponseTime plus up to five
                // seconds.
                Thread.Sleep(ResponseTime);
                var _lasttime = DateTime.Now;
                // Spins without sleeping until a value, Cancel, or the end of the five seconds.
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
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        void _portCom_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                if (isbusy) return;
                if (_portCom.IsOpen)
                {
                    // Appending lets a reply that arrives over several events be parsed once it is
                    // complete.
                    recvbuf += _portCom.ReadExisting();
                    var data = recvbuf;
                    GLog.Instance.WriteLog("取重获取串口(" + _portCom.PortName + ")数据：" + data, GLogEnum.Itd);
                    // Requires 11 characters in total and a "KG" marker anywhere in the buffer.
                    if (data.Length >= 11 && data.IndexOf("KG") >= 0)
                    {
                        // The number is the text from index 3 up to the marker. For example, with
                        // "KG" at index 9 the six characters from index 3, such as " 1.250", give
                        // 1.250. A marker before index 3 makes the length negative, so Substring
                        // throws and the catch logs it.
                        data = data.Substring(3, data.IndexOf("KG") - 3);
                        // A failed parse leaves isbusy false; because the buffer only grows, later
                        // events reach the same first "KG" and fail the same way.
                        if (!decimal.TryParse(data, out decValues))
                        {
                            retmsgs = "未知数据！" + data;
                            isgetdate = false;
                            return;
                        }
                        // isbusy is not set here, so later events re-parse the buffer; since the
                        // first "KG" is unchanged, they produce the same value.
                        isgetdate = true;
                        return;
                    }
                    // A reply containing "KG" but shorter than 11 characters ends listening for
                    // this call; otherwise more of the reply may still arrive.
                    isbusy = data.IndexOf("KG") >= 0;
                    // Overwritten on every incomplete event; the caller sees it only after a
                    // timeout or cancel.
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // Logged only; GetData keeps polling until its window ends.
                GLog.Instance.WriteLog("取重数据 ACSAa5a._portCom_DataReceived出错：" + ex.ToString(), GLogEnum.Error);
                return;
            }
        }
    }

    /// <summary>
    /// 大华ACS-Aa-5a(应答式通迅协议)/大华 SS0-0-SH 秤
    /// </summary>
    public class ACSAa5a30KG : BalanceBase
    {
        /// <summary>
        /// 苯取重获取到的重量
        /// </summary>
        private decimal decValues = 0;
        private volatile bool isgetdate = false;
        private bool isbusy = false;
        private string retmsgs = "";
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is added and removed on
        /// every call.
        /// </summary>
        private System.IO.Ports.SerialDataReceivedEventHandler _dataReceivedHandler;
        /// <summary>
        /// The request byte, reused by every call.
        /// </summary>
        private byte[] outbyte = new byte[] { 80 };
        public ACSAa5a30KG()
        {
            _dataReceivedHandler = new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
        }

        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华30公斤计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValues = default;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = default;
            retmsg = "";
            _portCom.DataReceived += _dataReceivedHandler;
            try
            {
                // Unlike ACSAa5a, there is no sleep here; the delay happens inside the handler
                // instead.
                _portCom.Write(outbyte, 0, 1);
                var _lasttime = DateTime.Now;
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
                // Holds the last handler message, or stays empty if no event fired.
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= _dataReceivedHandler;
            }
        }

        void _portCom_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                if (isbusy) return;
                // Sleeping on the event thread gives the rest of the reply time to arrive before
                // the single ReadExisting.
                Thread.Sleep(ResponseTime);
                if (_portCom.IsOpen)
                {
                    // Nothing is kept between events, so each chunk must hold a whole reply.
                    var data = _portCom.ReadExisting();
                    if (data.Length >= 11)
                    {
                        // Always the five characters from index 3, which the 11-character minimum
                        // keeps in range. If those characters are "1.250", the value is 1.250, not
                        // divided.
                        data = data.Substring(3, 5);
                        if (!decimal.TryParse(data, out decValues))
                        {
                            retmsgs = "未知数据！" + data;
                            isgetdate = false;
                            return;
                        }
                        isgetdate = true;
                        // isbusy stays false, so later chunks can still replace the value or clear
                        // isgetdate before GetData reads it.
                        return;
                    }
                    // A chunk under 11 characters stops all further parsing for this call, so
                    // GetData ends with the timeout message after five seconds.
                    isbusy = true;
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // Logged only; GetData is left to time out.
                GLog.Instance.WriteLog("取重数据 ACSAa5a30KG._portCom_DataReceived出错：" + ex.ToString(), GLogEnum.Error);
                return;
            }
        }
    }
}
