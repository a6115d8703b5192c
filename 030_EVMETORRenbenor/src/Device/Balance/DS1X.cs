/*
 * Reads one weight from a DS1X balance over the port held by BalanceBase. It raises DTR, waits,
 * and takes whatever text has arrived. It then finds a frame by its 0x01 0x02 marker and parses
 * seven characters of that frame as a decimal.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;
namespace EVMETOR.Renbenor.Device.Balance
{
    public class DS1X : BalanceBase
    {
        public override string GetName()
        {
            return "顶尖(DS1X)";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        { 
            decValue = 0;
            retmsg = "";
            string sReadValue = "";
            DateTime dtNow = DateTime.Now;

            // The fixed 700 ms pause is the only wait. Anything not buffered by then is not seen,
            // and that case ends in the timeout message.
            _portCom.DtrEnable = true;  //接收秤端口信号 

            Thread.Sleep(700);
            sReadValue = _portCom.ReadExisting(); 
            byte[] bytes = { 0x01, 0x02 };
            // A frame needs at least ten characters from the marker onward. For example, a
            // 15-character read with the marker at index 2 passes with 13 left, and offsets 5
            // through 11 of the read become the value.
            if (sReadValue.Length > 10 && sReadValue.IndexOf(System.Text.Encoding.ASCII.GetString(bytes)) >= 0 && sReadValue.Length - sReadValue.IndexOf(System.Text.Encoding.ASCII.GetString(bytes)) >= 10)
            {
                sReadValue = sReadValue.Substring(sReadValue.IndexOf(System.Text.Encoding.ASCII.GetString(bytes))).Substring(3,7); 
                // A leading "1" in the field is reported as an overflow before any parse is tried.
                if (sReadValue.Substring(0,1)=="1")
                {
                    retmsg = "重量溢出！" + sReadValue;
                    return false;
                }
                if (!decimal.TryParse(sReadValue, out  decValue))
                {
                    retmsg = "未知数据！" + sReadValue;
                    return false;
                } 
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }

    }
}
