/*
 * Reads the scale's weight directly from the serial port held by the base class, while tare and
 * zero go through native PS1DLL calls. GetData waits ResponseTime, reads whatever text is buffered
 * under a lock shared by every instance, and extracts the first weight-shaped number. On parse
 * failure the caller's previous value is restored, and too little text is reported as a timeout.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class PS1X : BalanceBase
    {
        /// <summary>
        /// Matches one to three digits, any single character and three digits, optionally with a
        /// leading minus; in "-0.500" the minus alternative yields "-0.500".
        /// </summary>
        private Regex reg = new Regex(@"\d{1,3}.\d{3}|[-]\d{1,3}.\d{3}");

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
        /// <summary>
        /// Static, so reads from all PS1X instances are serialised together.
        /// </summary>
        private static readonly object _lockObj = new object();

        public override string GetName()
        {
            return "顶尖(PS1X)";
        }
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {

            durableFlag = false;
            // Restored into decValue if the text cannot be parsed, so a bad frame keeps the
            // previous weight.
            decimal last = decValue;
            retmsg = "";
            string buffStr = "";
            _portCom.DtrEnable = true;

            // Gives the scale time to send before the buffer is drained.
            Thread.Sleep(ResponseTime);
            lock (_lockObj)
            {
                if (!_portCom.IsOpen)
                {
                    return false;
                }
                else
                {
                    // ReadExisting returns everything buffered, possibly several or partial
                    // frames; only the first regex match is used.
                    buffStr = _portCom.ReadExisting();
                }
            }
            GLog.Instance.WriteLog("取重获取串口(" + _portCom.PortName + ")数据：" + buffStr, GLogEnum.Trace);
            // Under five characters counts as a timeout and leaves decValue unchanged.
            if (buffStr.Length >= 5)
            {
                if (buffStr.IndexOf(',') >= 0)
                {
                    // Turns a comma decimal separator into a dot, so "  1,250" becomes "  1.250"
                    // and matches as 1.250.
                    buffStr = buffStr.Replace(',', '.');
                }
                buffStr = reg.Match(buffStr).Value;
                GLog.Instance.WriteLog("取重获取重量：" + buffStr, GLogEnum.Trace);
                // When the regex finds nothing the parse fails and the previous weight is
                // restored.
                if (!decimal.TryParse(buffStr, out decValue))
                {
                    retmsg = "未知数据！" + buffStr;
                    decValue = last;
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
        public override bool SetTare()
        {
            return Peelskin();
        }
        public override bool SetZero()
        {
            return ClearZero();
        }
        /// <summary>
        /// Returns the last n characters; for example Right("12345", 3) gives "345", and a string
        /// no longer than n comes back whole.
        /// </summary>
        private string Right(string str, int n)
        {
            if (string.IsNullOrEmpty(str))
            {
                return "";
            }
            else if (str.Length <= n)
            {
                return str;
            }
            else
            {
                return str.Substring(str.Length - n);
            }
        }
    }
}
