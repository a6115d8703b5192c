/*
 * Reads a weight from a scale that answers a one-byte request. The constructor creates the handler
 * delegate once, so each GetData call adds and removes the same instance. GetData resets the
 * fields, attaches the handler, writes the request and polls isgetdate for up to five seconds
 * without sleeping first. The handler sleeps ResponseTime, reads the reply in one go, and parses
 * five characters starting at index 3, with no scaling.
 */
using System;
using System.Threading;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACSAa5a30KG : BalanceBase
    {
        /// <summary>
        /// The request byte is reused by every call and never modified.
        /// </summary>
        private byte[] outbyte = new byte[1] { 0x50 };
        private decimal decValues = 0m;
        /// <summary>
        /// volatile, so the polling loop sees the write made on the handler's thread.
        /// </summary>
        private volatile bool isgetdate = false;
        private bool isbusy = false;

        private string retmsgs = "";

        private SerialDataReceivedEventHandler _dataReceivedHandler;

        public ACSAa5a30KG()
        {
            _dataReceivedHandler = new SerialDataReceivedEventHandler(_portCom_DataReceived);
        }

        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华30公斤计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            decValues = 0m;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = 0m;
            retmsg = "";

            //监听数据,请求数据
            _portCom.DataReceived += _dataReceivedHandler;
            // The write comes after attaching, so the event for the reply reaches the handler.
            _portCom.Write(outbyte, 0, outbyte.Length);

            try
            {
                DateTime dd = DateTime.Now;
                while ((DateTime.Now - dd).TotalSeconds < 5)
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
                _portCom.DataReceived -= _dataReceivedHandler;
            }
        }
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }

            // The sleep runs on the event thread so that more of the reply arrives before
            // ReadExisting, because no buffer is kept across events.
            Thread.Sleep(ResponseTime);

            string dd = _portCom.ReadExisting();
            if (dd.Length >= 11)
            {
                // Example: an 11-character reply gives characters 3 to 7, such as 1.250, parsed as
                // 1.250.
                dd = dd.Substring(3, 5);
                if (!decimal.TryParse(dd, out decValues))
                {
                    retmsgs = "未知数据！" + dd;
                    // isbusy stays false, so a later event can still succeed.
                    isgetdate = false;
                    return;
                }

                isgetdate = true;
            }
            else
            {
                // A short read makes the handler ignore every later event of this call. GetData
                // then waits the full five seconds and returns this message.
                isbusy = true;
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
