/*
 * Reads a weight from a scale that sends data without being asked. GetData clears the shared
 * fields, waits ResponseTime, attaches the receive handler and polls for up to five seconds for
 * isgetdate or Cancel. The handler parses each chunk on its own, with no buffering across events.
 * A chunk must have at least 22 characters and contain an LF CR pair; the five characters after
 * the pair are trimmed and divided by 1000. The handler is detached in finally, so it stays
 * attached only while this call waits.
 */
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using System;
using System.Text;
using System.Threading;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    /// <summary>
    /// ACS 30 AB 大华 SS0-0-SH 秤
    /// </summary>
    public class ACS30AB : BalanceBase
    {
        /// <summary>
        /// 苯取重获取到的重量
        /// </summary>
        private decimal decValues = default;
        private bool isgetdate = false;
        private bool isbusy = false;
        private string retmsgs = "";
        public ACS30AB() { }

        public override string GetName()
        {
            return "ACS-30-Ab大华计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            durableFlag = false;
            decValues = default;
            retmsgs = "";
            isgetdate = false;
            isbusy = false;
            decValue = default;
            retmsg = "";
            _ = DateTime.Now;
            // The sleep happens before the handler is attached, so data arriving during it stays
            // in the port buffer until a later event's ReadExisting picks it up.
            Thread.Sleep(ResponseTime);
            _portCom.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            try
            {
                var _lasttime = DateTime.Now;
                // Spins without sleeping until a value is parsed, Cancel is set, or five seconds
                // pass.
                while ((DateTime.Now - _lasttime).TotalSeconds < 5)
                {
                    if (Cancel)
                        break;
                    if (isgetdate)
                    {
                        decValue = decValues;
                        durableFlag = true;
                        return true;
                    }
                }
                // Empty if no event fired during the window.
                retmsg = retmsgs;
                return false;
            }
            finally
            {
                _portCom.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(_portCom_DataReceived);
            }
        }

        void _portCom_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            try
            {
                if (isbusy) return;
                if (_portCom.IsOpen)
                {
                    // Only the current chunk is read; a reply split across two events is never
                    // joined.
                    var data = _portCom.ReadExisting();
                    var _chk = new byte[] { 0x0a, 0x0d };
                    // The 22-character minimum applies to the whole chunk, not to the text after
                    // the separator.
                    if (data.Length >= 22 && data.IndexOf(Encoding.ASCII.GetString(_chk)) >= 0)
                    {
                        // If the separator sits within the last six characters, Substring throws
                        // and the catch below logs it. Otherwise text such as " 1250" after the
                        // pair is trimmed to "1250", which gives 1.250.
                        data = data.Substring(data.IndexOf(Encoding.ASCII.GetString(_chk)) + 2, 5).Trim();
                        if (!decimal.TryParse(data, out decValues))
                        {
                            retmsgs = "未知数据！" + data;
                            isgetdate = false;
                            return;
                        }
                        decValues = decValues / 1000;
                        // isbusy is not set, so a later chunk can still replace decValues or clear
                        // isgetdate before GetData reads them.
                        isgetdate = true;
                        return;
                    }
                    // A short or unmatched chunk does not stop later chunks from being parsed.
                    isbusy = false;
                    // Recorded for every chunk that fails the length or separator test; it is
                    // shown only if the five seconds pass.
                    retmsgs = "超时,未取到数据！";
                }
            }
            catch (Exception ex)
            {
                // Logged only; the polling loop keeps waiting.
                GLog.Instance.WriteLog("取重数据 ACS30AB._portCom_DataReceived出错：" + ex.ToString(), GLogEnum.Error);
                return;
            }
        }
    }
}
