using System;
using System.Threading;

namespace EVMETOR.Renbenor.Device.Balance
{
    /// <summary>
    /// 托利多ACS_JJ秤（VIVA系统在使用）
    /// </summary>
    public class ACSJJ : BalanceBase
    {
        /// <summary>
        /// 显示秤的名字
        /// </summary>
        /// <returns></returns>
        public override string GetName()
        {
            // Display name shown for this scale in the user interface.
            return "托力多ACS-JJ(VIVA)";
        }

        /// <summary>
        /// 开启电子秤称重
        /// </summary>
        /// <returns></returns>
        public override bool SetWeight()
        {
            // Command bytes that start weighing on this scale, sent as-is.
            byte[] byteBuf5 = { 0x3C, 0x54, 0x4B, 0x3E, 0x09 };  //开启称重
            _portCom.Write(byteBuf5, 0, byteBuf5.Length);

            return true;
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue"></param>
        /// <param name="retmsg"></param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            // Outputs are reset first so a failed read never leaves stale weight or message.
            decValue = 0;
            retmsg = "";

            string strBuff = "";
            byte[] byteBuf = { 0x57 };

            //发送字符
            _portCom.Write(byteBuf, 0, byteBuf.Length);
            // DTR is raised after the request; the scale answers on this line.
            _portCom.DtrEnable = true;

            // Fixed 300 ms wait for the reply; ReadExisting returns only what arrived by then, so
            // a slow reply reads as a timeout.
            Thread.Sleep(300);
            strBuff = _portCom.ReadExisting();

            // A short frame ending in CR is treated as a zero reading; decValue stays 0.
            if (strBuff.Length < 8 && strBuff.IndexOf('\r') > 0)
            {
                strBuff = "0.00";
                return true;
            }

            if (strBuff.Length >= 8 && strBuff.IndexOf('\r') > 0)
            {
                // Takes 7 characters after the leading byte, then parses from index 2; for
                // example, a frame starting "?SS1.234" gives "SS1.234" and then "1.234" read.
                strBuff = strBuff.Substring(1, 7);

                // Parsing uses the current culture's decimal separator.
                if (!decimal.TryParse(strBuff.Substring(2), out decValue))
                {
                    retmsg = "未知数据！" + strBuff;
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
