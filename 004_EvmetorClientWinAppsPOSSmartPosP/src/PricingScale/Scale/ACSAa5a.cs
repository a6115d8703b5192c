/*
 * Reads a weight from a scale that answers a one-byte request. GetData resets the fields,
 * including recvbuf, and attaches the DataReceived handler. It then writes the request, sleeps
 * ResponseTime and polls isgetdate for up to five seconds, detaching the handler in finally. The
 * handler appends each chunk to recvbuf. Once the text is at least 11 characters long and contains
 * KG, the handler parses the characters from index 3 up to KG as the weight, with no scaling.
 */
using System;
using System.Threading;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPos.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    public class ACSAa5a : BalanceBase
    {
        private decimal decValues = 0m;
        /// <summary>
        /// volatile, so the polling loop in GetData sees the handler thread's write instead of a
        /// cached value.
        /// </summary>
        private volatile bool isgetdate = false;
        /// <summary>
        /// Each GetData resets this flag; while it is true, the handler drops further chunks.
        /// </summary>
        private bool isbusy = false;
        private string recvbuf = "";

        private string retmsgs = "";
        public ACSAa5a()
        {

        }

        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华15公斤计价秤";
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
            recvbuf = "";
            DateTime tmBybegin = DateTime.Now;

            byte[] bytePara = new byte[1] { 0x50 };
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(bytePara, 0, bytePara.Length);
                Thread.Sleep(ResponseTime);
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
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        private void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
            {
                return;
            }
            recvbuf += _portCom.ReadExisting();
            string dd = recvbuf;
            if (dd.Length >= 11 && dd.IndexOf("KG") >= 0)
            {
                // Example: in a 12-character reply with KG at index 9, characters 3 to 8, such as
                // 01.250, parse to 1.250 with no division.
                dd = dd.Substring(3, dd.IndexOf("KG")-3);
                if (!decimal.TryParse(dd, out decValues))
                {
                    retmsgs = "未知数据！" + dd;
                    // isbusy stays false, so later chunks are appended and the parse is retried on
                    // the longer buffer.
                    isgetdate = false;
                    return;
                }

                isgetdate = true;
            }
            else
            {
                // A reply containing "KG" but shorter than 11 characters ends listening for this
                // call; otherwise more of the reply may still arrive.
                isbusy = dd.IndexOf("KG") >= 0;
                // This message reaches the caller only if the wait times out.
                retmsgs = "超时,未取到数据！";
            }
        }
    }
}
