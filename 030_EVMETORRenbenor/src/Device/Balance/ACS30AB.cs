/*
 * Reads one weight from the scale over the inherited serial port. GetData clears the shared result
 * fields, attaches _portCom_DataReceived, and polls for up to five seconds until the handler sets
 * isgetdate. The handler runs on the port's event thread and scans the buffered text for a
 * line-feed/carriage-return pair. It parses the five characters after that pair and divides by
 * 1000. Results travel back through decValues, retmsgs and isgetdate, which both sides read and
 * write.
 */
using System;
using System.Text;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;

using System.IO.Ports;
namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 实现大华ACS-30秤协议
    /// </summary>
    public class ACS30AB : BalanceBase
    {
        string retmsgs = "";
        decimal decValues = 0;
        /// <summary>
        /// 获取秤名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "ACS-30-Ab大华计价秤";
        }

        /// <summary>
        /// 与电子秤通讯，获取秤数据
        /// </summary>
        /// <param name="decValue">重量数据</param>
        /// <param name="retmsg">返回信息，错误时使用</param>
        /// <returns>成功:true;失败:false</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Cleared before the handler is attached, so a flag or value left over from an earlier
            // call cannot be returned.
            decValues = 0;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = 0; retmsg = "";
            
            Thread.Sleep(900);
            _portCom.DataReceived +=new SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                 DateTime s = DateTime.Now;
                // Spins without sleeping and returns the value as soon as the handler reports
                // success; otherwise it falls through after five seconds.
                while ((DateTime.Now - s).TotalSeconds <5)
                {
                    if (isgetdate)
                    {
                        decValue = decValues;
                        return true;
                    }
                }
                // On timeout the message is whatever the handler last stored, and it stays empty
                // if no data event fired.
                retmsg = retmsgs;
                return false;
                

            }
            finally { _portCom.DataReceived -= new SerialDataReceivedEventHandler(_portCom_DataReceived); }
        }
        bool isgetdate = false;
        bool isbusy = false;
        void _portCom_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (isbusy)
                return;
            string data= _portCom.ReadExisting();
            byte[] dsss = new byte[] { 10, 13 };
     

            // Needs at least 22 characters, plus room for the two-byte marker and five more after
            // it: a marker at index 20 needs a length of 27.
            if (data.Length >= 22 && data.IndexOf(System.Text.Encoding.ASCII.GetString(dsss)) >= 0 && data.IndexOf(System.Text.Encoding.ASCII.GetString(dsss)) + 7 <= data.Length)
            {
                // The five characters after the marker are the weight in thousandths: "\n\r01250"
                // gives "01250", which parses to 1250 and is divided by 1000 to 1.25.
                data = data.Substring(data.IndexOf(System.Text.Encoding.ASCII.GetString(dsss)) + 2, 5).Trim();
                if (!decimal.TryParse(data, out  decValues))
                {
                    // A failed parse leaves decValues at 0 and records the text for the caller's
                    // timeout message, while polling goes on.
                    retmsgs = "未知数据！"+data;
                    isgetdate = false;
                    return;
                }
                decValues /= 1000;
                isgetdate = true;
                
            }
            else
            {
               // A short or unmarked chunk only stores the timeout text, and a later chunk can
               // still succeed before the caller's five seconds run out.
               isbusy = false;
                retmsgs = "超时,未取到数据！";
            }


        }
    }
}
