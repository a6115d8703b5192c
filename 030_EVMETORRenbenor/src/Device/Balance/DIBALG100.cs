/*
 * Reads a weight over the base class's serial port. It sends one request byte, waits half a
 * second, then parses the first seven characters of whatever has arrived as a decimal. Open must
 * have been called first.
 */
using System;
using System.IO.Ports;
using System.Threading;
namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// DIBAL G100读数
    /// </summary>
    public  class DIBALG100 : BalanceBase
    {
        /// <summary>
        /// 名称
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            return "DIBAL G100收银称";
        }
        /// <summary>
        /// 取数要求独立实现
        /// </summary>
        /// <param name="decValue"></param>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            decValue = 0;
            retmsg = "";

            string strxzhl1 = "";

            // The single byte sent to the scale as the read request.
            byte[] szTimes = { 36 };
            _portCom.Write(szTimes, 0, 1);
            _portCom.DtrEnable = true;

            // ReadExisting does not wait, so this fixed delay is all the time the reply has to
            // arrive.
            Thread.Sleep(500);

            strxzhl1 = _portCom.ReadExisting();

            // A reply is used only if it is longer than seven characters and has a carriage return
            // after its first character. For example, "  1.234\r" gives "  1.234", which parses to
            // 1.234.
            if (strxzhl1.Length > 7 && (strxzhl1.IndexOf('\r') > 0))
            {
                strxzhl1 = strxzhl1.Substring(0, 7);
                if (decimal.TryParse(strxzhl1, out decValue))
                {
                    return true;
                }
                else
                {
                    retmsg = "未知数据！" + strxzhl1;
                    return false;
                }
            }
            else
            {
                retmsg = "超时,未取到数据！";
                return false;
            }


        }

    }
}
