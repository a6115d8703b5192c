/*
 * Drives a scale through the native PS1DLL library, loaded from a Libraries subfolder. Open
 * briefly opens and closes the port through SerialPort with DTR and RTS raised, then creates the
 * library's communication object and opens the port through it. Close undoes these two native
 * steps in reverse order. SetWeight calls Peelskin, and GetData parses the text returned by
 * GetWeight.
 */
using System;
using System.Runtime.InteropServices;
using System.IO.Ports;
namespace EVMETOR.Renbenor.Device.Balance
{
    public class PS1XD : BalanceBase
    {
        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void CreateComm();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void destoryComm();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern void closeport();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern string GetWeight();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern string GetAllValue();

     

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool Peelskin();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool ClearZero();

        [DllImport("Libraries\\PS1DLL.dll")]
        public static extern bool SendPrice(double price);



        public override string GetName()
        {
            return "顶尖(PS1XD)";
        }
        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {

            _portCom = new SerialPort(printerPort, BaudRate);
            _portCom.DtrEnable = true; // 激活 or 禁止 DTR 引线 设置为TRUE - 顶行里面这一步是必须的
            _portCom.RtsEnable = true;
            _portCom.Open();
            // Closing the managed port first leaves it free for openport, as a serial port can be
            // held open by only one handle at a time.
            _portCom.Close();

          
            CreateComm();
            return openport(printerPort, BaudRate);
        }

        public override void Close()
        {
            closeport();
            destoryComm();
        }

        public override bool SetWeight()
        {
           return Peelskin();
        }
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";

            string strvalue = "";

            strvalue = GetWeight();
            // Any reply without "KG", null included, fails with the reply text appended to the
            // message.
            if (strvalue == null || strvalue.IndexOf("KG") < 0)
            {
                retmsg = "未知重量！" + strvalue;
                return false;
            }

            // A reply of exactly "KG" has length 2 and falls through to the timeout message.
            if (strvalue.Length > 2)
            {
                if (!decimal.TryParse(strvalue.Replace("KG", "").Trim(), out decValue))
                {
                    retmsg = "未知数据！" + strvalue;
                    return false;
                }

                // With a comma past index 0 the value is divided by 1000. Where the current
                // culture treats ',' as a group separator, "1,234KG" parses as 1234 and becomes
                // 1.234.
                if (strvalue.IndexOf(",") > 0)
                {
                    decValue = decValue / (decimal)1000;
                }
                return true;
            }
            retmsg = "超时,未取到数据！";
            return false;

        }
    }
}
