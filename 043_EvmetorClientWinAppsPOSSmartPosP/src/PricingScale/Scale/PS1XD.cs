/*
 * Drives the same scale family entirely through native PS1DLL calls instead of reading the serial
 * port directly. Open must run first: it briefly opens and closes a managed SerialPort, then
 * creates the native comm object and opens the port through it. GetData takes the reading from
 * GetAllValue, and Close releases the port and then destroys the comm object.
 */
using System;
using System.Runtime.InteropServices;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System.IO.Ports;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class PS1XD : BalanceBase
    {
        [DllImport("PS1DLL.dll")]
        public static extern void CreateComm();
        [DllImport("PS1DLL.dll")]
        public static extern void destoryComm();
        [DllImport("PS1DLL.dll")]
        public static extern void closeport();
        [DllImport("PS1DLL.dll")]
        public static extern bool openport(string iCom, int iBaud);
        [DllImport("PS1DLL.dll", EntryPoint = "GetWeight")]
        public static extern string GetWeight();
        [DllImport("PS1DLL.dll", EntryPoint = "GetAllValue")]
        public static extern string GetAllValue();
        [DllImport("PS1DLL.dll", EntryPoint = "Peelskin")]
        public static extern bool Peelskin();
        [DllImport("PS1DLL.dll", EntryPoint = "ClearZero")]
        public static extern bool ClearZero();
        [DllImport("PS1DLL.dll", EntryPoint = "SendPrice")]
        public static extern bool SendPrice(double price);

        public override string GetName()
        {
            return "顶尖(PS1XD)";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg,ref bool durableFlag)
        {
            durableFlag = false;
            // Reset to zero, so a failed read reports 0 rather than the previous weight.
            decValue = 0;
            retmsg = "";
            string buff = "";
            try
            {
                buff = GetAllValue();
            }
            catch (Exception e)
            {
                throw e;
            }
            // A reading without the "KG" unit text, or a null one, is rejected as an unknown
            // weight.
            if (buff==null || buff.IndexOf("KG")<0)
            {
                retmsg = "未知重量！" + buff;
                return false;
            }
            // Because "KG" is present, the length is at least two; a bare "KG" has no digits and
            // is reported as a timeout.
            if (buff.Length > 2)
            {
                // Examples: "1,250KG" becomes "1.250", and "294.363,KG" becomes "294.363".
                if (!decimal.TryParse(buff.Replace("KG", "").Trim().TrimEnd(',').Replace(",", "."), out decValue))
                {
                    retmsg = "未知数据！" + buff;
                    return false;
                }
                else
                {
                    durableFlag = true;
                    return true;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }

        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            // The managed port is opened with DTR and RTS set and then closed again before
            // openport, because a COM port allows only one open handle at a time.
            _portCom = new SerialPort(printerPort, BaudRate);
            _portCom.DtrEnable = true;
            _portCom.RtsEnable = true;
            _portCom.Open();
            _portCom.Close();
            // The native comm object must exist before openport; the result of openport is the
            // result of Open.
            CreateComm();
            return openport(printerPort, BaudRate);
        }
        public override void Close()
        {
            // Tears down in the reverse order of Open: port first, then the comm object.
            closeport();
            destoryComm();
        }
        public override bool SetTare()
        {
            return Peelskin();
        }
    }
}
