/*
 * Talks to a serial scale by writing commands and reading the reply after a fixed delay. SetWeight
 * writes a five-byte command. GetData writes a one-byte request, raises DTR, waits 300 ms and
 * parses whatever has arrived.
 */
using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 托力度 ACS-JJ
    /// </summary>
    public class ACSJJ : BalanceBase
    {
        public override string GetName()
        {
            return "托力多ACS-JJ(VIVA)";
        }

        public override bool SetWeight()
        {
            //设置清零后的重量值
            byte[] sendhz = new byte[5] { 0x3c, 0x54, 0x4b, 0x3e, 0x9 };
            _portCom.Write(sendhz, 0, sendhz.Length);
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = default(decimal);
            retmsg = "";
            string str = "";
            byte[] sendhz = new byte[1] { 0x57 };
            _portCom.Write(sendhz, 0, sendhz.Length);
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(300);
            str = _portCom.ReadExisting();
            // A reply under 8 characters with a CR after its first character counts as success,
            // with decValue left at 0.
            if (str.Length < 8 && str.IndexOf('\r') > 0)
            {
                str = "0.00";//有可能清零的时候，DTR拉低了
                return true;
            }
            else if (str.Length >= 8 && str.IndexOf('\r') > 0)
            {
                // Keeps characters 1 to 7 and parses from offset 2 of that, which is the last 5
                // characters of the slice.
                str = str.Substring(1, 7);
                if (!decimal.TryParse(str.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + str;
                    return false;
                }
                return true;
            }
            else
            {
                // A CR at index 0, or no CR at all, ends up here.
                retmsg = "超时,未取到数据！";
                return false;
            }
        }



    }
}
