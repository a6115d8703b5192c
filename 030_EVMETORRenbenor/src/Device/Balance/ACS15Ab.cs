/*
 * Reads a weight from a serial scale. GetData resets the shared fields, attaches a DataReceived
 * handler and writes request byte 0x50, then waits 900 ms and polls for up to 5 seconds for the
 * handler's result. The handler is detached in a finally block on every exit. The handler
 * accumulates text in bufs and parses the first reply it can frame.
 */
using System;
using System.Text;
using System.IO.Ports;

namespace EVMETOR.Renbenor.Device.Balance
{
    public class ACS15Ab : BalanceBase
    {
        decimal decValues;
        bool isgetdate = false;
        bool isbusy=false;
        string bufs = "";
     
        public override string GetName()
        {
            return "大华ACS-15A-b";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            bufs = "";
            decValue = 0;
            retmsg = "";


            byte[] pInBuffer = { 0x50 };

            // Subscribes before writing, so a quick reply is not missed.
            _portCom.DataReceived += new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                _portCom.Write(pInBuffer, 0, 1);
                System.Threading.Thread.Sleep(900);
                var dttime = DateTime.Now;
                // Polls without sleeping, while isgetdate is set from the serial port's event
                // thread.
                while ((DateTime.Now - dttime).TotalSeconds < 5)
                {
                    if (isgetdate)//如果取到数据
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
                // A new delegate instance still removes the earlier one, because delegates with
                // the same target and method compare equal.
                _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived);
            }

           
        }
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Chunks are collected until a framed reply is parsed; later events are then ignored
            // until the next GetData resets isbusy.
            if (isbusy) return;
            bufs += _portCom.ReadExisting();
            string strvalues = bufs;

            byte[] pInBuffer = { 10, 13 };

            // Needs a "\n\r" pair with at least five characters after it. For example, "\n\r01003"
            // yields "01003", which parses as 1003 and becomes 1.003 after the division below.
            if ((strvalues.Length >= 7) && (strvalues.IndexOf(Encoding.ASCII.GetString(pInBuffer)) >= 0) && (strvalues.IndexOf(Encoding.ASCII.GetString(pInBuffer)) <= strvalues.Length - 7))
            {
                strvalues = strvalues.Substring(strvalues.IndexOf(Encoding.ASCII.GetString(pInBuffer)) + 2, 5);
                if (!decimal.TryParse(strvalues, out decValues))
                {
                    retmsgs = "未知数据！" + strvalues;
                    isgetdate = false;
                    // isbusy stays false here, so later chunks are still appended and the buffer
                    // is parsed again.
                    return;
                }

                decValues = decValues / 1000; //大华15AB  1003的这种 需要/1000               
                isgetdate = true;
                isbusy = true;
            }
            else
            {
                // This message is what GetData returns if no reply is framed before its deadline.
                retmsgs = "超时,未取到数据！";
            }
        }

        string retmsgs = "";
    }
}
