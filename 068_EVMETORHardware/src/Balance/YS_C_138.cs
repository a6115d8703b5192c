/*
 * Reads the newest weight frame a price scale has pushed to the BalanceBase serial port: GetData
 * waits 300 ms, takes the buffered text and checks fixed positions counted back from the last
 * "\r\n", so older frames in the buffer are ignored.
 */
using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 友声计价秤(仅深圳)
    /// </summary>
    public class YS_C_138 : BalanceBase
    {
        decimal decValues = 0;
        bool isgetdate = false;
        bool isbusy = false;

        public override string GetName()
        {
            return "友声计价秤";
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;

            retmsg = "";
            string str = "";

            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(300);
            str = _portCom.ReadExisting();
            // With L the index of the last "\r\n", L-16 must hold "WT", L-14 "ST", L-12 the sign
            // and L-11 to L-2 ten digits; requiring L of at least 16 keeps those offsets in range.
            if (str.Length >= 18 && str.LastIndexOf("\r\n") >= 16)
            {
                if (str.Substring(str.LastIndexOf("\r\n") - 16, 2) != "WT")
                {
                    retmsg = "称重模式设置不正确，请设置成称重模式！";
                    return false;
                }

                if (str.Substring(str.LastIndexOf("\r\n") - 14, 2) != "ST")
                {
                    retmsg = "计价秤不稳定!";
                    return false;
                }
                string pnege = str.Substring(str.LastIndexOf("\r\n") - 12, 1);
                str = str.Substring(str.LastIndexOf("\r\n") - 11, 10);
                try
                {
                    decValue = Convert.ToDecimal(str);
                    if (pnege == "-")
                    {
                        decValue = -decValue;
                    }
                    // E.g. "WTST-0000001234x\r\n" gives 1234, then -1234, then -1.234;
                    // Convert.ToDecimal throws on bad text, which the catch turns into false.
                    decValue = decValue / 1000;
                }
                catch
                {
                    retmsg = "未知数据！" + str;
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

        private string retmsgs = "";
    }
}
