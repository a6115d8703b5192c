/*
 * Drives a serial-port scale. SetWeight and SetZero each write one fixed five-byte command, and
 * GetData requests a reading and parses the reply. The command methods report success without
 * checking any reply.
 */
using System;

namespace EVMETOR.FOOD.Device.Balance
{
    public class OS2X : BalanceBase
    {
        public override string GetName()
        {
            return "顶尖(OS2X)";
        }

        public override bool SetWeight()
        {
            var order = new byte[] {0x3c, 0x54, 0x4b, 0x3e, 0x09};
            _portCom.Write(order, 0, order.Length);
            return true;
        }

        /// <summary>
        /// Writes byte 17, raises DTR and waits 500 ms before taking all buffered text, so the
        /// reply must arrive within that window.
        /// </summary>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";
            var ss = "";
            var starttime = DateTime.Now;
            var op = new byte[]{17};
            _portCom.Write(op, 0, op.Length);
            _portCom.DtrEnable = true;
            System.Threading.Thread.Sleep(500);
            ss = _portCom.ReadExisting();
            //修改：10 44 是5秤叠加，前14位为重量数据。6秤叠加时为"10 44 45 30 31 30 32 34 30 30 02"前6位有数据
            if (ss.Length > 14)
            {
                // Replies of 15 characters or more keep characters 2–9; a leading "F" there means
                // overflow, otherwise the last six are parsed. For example, "xx0012.500yyyyy"
                // gives "0012.500" and then 12.500.
                ss = ss.Substring(2, 8);
                if (ss.Substring(0, 1) == "F")
                {
                    retmsg = "重量溢出！"+ss;
                    return false;
                }
                else 
                {
                    if (!decimal.TryParse(ss.Substring(2), out decValue))
                    {
                        retmsg = "未知数据！"+ss;
                        return false;
                    }
                }
                return true;
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }
        }

        public override bool SetZero()
        {
            var order = new byte[] {0x3c, 0x5A, 0x4B, 0x3E, 0x09};
            _portCom.Write(order, 0, order.Length);
            return true;
        }
    }
}
