/*
 * Reads the weight from a price-computing scale that answers on request. GetData clears the shared
 * buffer and flag, hooks the port's DataReceived event, writes one request byte and then polls the
 * flag. The handler appends incoming text and, once an LF CR pair is followed by five characters,
 * parses them and raises the flag. ListenData parses only what the port already holds, with the
 * same framing and scaling.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 托利多  ACS-Aa-5a（应答式通迅协议） 大华  15公斤计价秤
    /// </summary>
    public class ACSAa5a : BalanceBase
    {
        private string retmsgs = "";
        private decimal decValues;
        /// <summary>
        /// Volatile because the serial event thread sets it while GetData's loop reads it on
        /// another thread.
        /// </summary>
        private volatile bool isgetdate;
        private bool isbusy = false;
        /// <summary>
        /// Collects text across DataReceived events; GetData empties it before each request so an
        /// earlier reply is not parsed again.
        /// </summary>
        private string recvbuf = "";
        public override string GetName()
        {
            return "ACS-Aa-5a(应答式通迅协议)/大华15公斤计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            string readValue = "";
            DateTime dtstart = DateTime.Now;
            //写取重量命令
            byte[] outbyte = new byte[] { (byte)0x50 };//P
            isgetdate = false;
            recvbuf = "";
            // The handler is attached before the request is written, so a quick reply is not
            // missed.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(outbyte, 0, 1);
                // After this fixed 900 ms pause, a further 5 s is allowed, so GetData can block
                // for about 5.9 s before it reports failure.
                Thread.Sleep(900);
                DateTime dtstarts = DateTime.Now;
                while (true)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                    else if ((DateTime.Now - dtstarts).TotalSeconds > 5)
                    {
                        retmsg = retmsgs;
                        return false;
                    }
                }
            }
            finally
            {
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Chunks are collected until a framed reply is parsed.
            if (isbusy)
            {
                return;
            }
            recvbuf += _portCom.ReadExisting();
            string readValue = recvbuf;
            byte[] lastbyte = new byte[] { 0x0A, 0x0D };
            // Accepts only when the LF CR pair sits at least seven characters before the end,
            // leaving room for the five weight characters after it; e.g. length 12 with the pair
            // at index 3 passes, since 3 <= 5.
            if (readValue.Length >= 7 && readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) >= 0 && readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) <= (readValue.Length - 7))
            {
                readValue = readValue.Substring(readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) + 2, 5);
                if (!decimal.TryParse(readValue, out decValues))
                {
                    retmsgs = "未知数据！" + readValue;
                    isgetdate = false;
                    return;
                }
                // The five characters are read as thousandths, e.g. "01500" becomes 1.5.
                decValues = decValues / 1000;
                isgetdate = true;
                return;
            }
            else
            {
                retmsgs = "超时,未取到数据！";
            }
        }
        /// <summary>
        /// 监听方法
        /// </summary>
        public override void ListenData(ref decimal value, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = true;
            if (this._portCom != null && this._portCom.IsOpen)
            {
                string readValue = this._portCom.ReadExisting();
                byte[] lastbyte = new byte[] { 0x0A, 0x0D };
                if (readValue.Length >= 7 && readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) >= 0 && readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) <= (readValue.Length - 3))
                {
                    readValue = readValue.Substring(readValue.IndexOf(System.Text.Encoding.ASCII.GetString(lastbyte)) + 2, 5);
                    if (!decimal.TryParse(readValue, out decValues))
                    {
                        retmsgs = "未知数据！" + readValue;
                        isgetdate = false;
                        return;
                    }
                    // On a parse failure value and retmsg are left as passed in, and the message
                    // goes only to the retmsgs field.
                    value = decValues / 1000;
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
