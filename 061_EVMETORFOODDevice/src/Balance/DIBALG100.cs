/*
 * Reads the weight from a scale that replies to a single request byte. GetData sends it, waits 100
 * ms, decodes every buffered byte in the system default encoding and parses the first seven
 * characters.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
namespace EVMETOR.FOOD.Device.Balance
{
    public class DIBALG100 : BalanceBase
    {

        public override string GetName()
        {
            return "迪宝 G100";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decimal oldVal = decValue;
            retmsg = "";
            string readValue = "";
            byte[] outbyte = new byte[] { (byte)0x24 };
            _portCom.DtrEnable = true;
            _portCom.Write(outbyte,0,1);
            Thread.Sleep(100);
            int l = _portCom.BytesToRead;
            byte[] inbyte = new byte[l];
            _portCom.Read(inbyte, 0, l);
            readValue = System.Text.Encoding.Default.GetString(inbyte, 0, l);
            // Needs more than seven characters and a CR after the first position; otherwise the
            // caller's decValue is left untouched.
            if (readValue.Length > 7 && readValue.IndexOf('\r') > 0)
            {
                readValue = readValue.Substring(0, 7);
                if (!decimal.TryParse(readValue, out decValue))
                {
                    retmsg = "未知数据！" + readValue;
                    // TryParse zeroes decValue on failure, so the value passed in is restored.
                    decValue = oldVal;
                    return false;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;
        }
    }
}
