/*
 * Reads a weight from a serial scale by writing a one-byte request, waiting, and parsing the first
 * seven characters of the reply as a decimal. A global setting chooses between two modes. One mode
 * makes a single read and always reports the value as stable. The other makes up to three reads in
 * a row and uses their agreement to decide stability. In the three-read mode decimal.MinValue
 * marks a slot that was never filled, and the latest filled slot supplies the result. Both modes
 * need the inherited _portCom to be open already.
 */
using System.Threading;
using System.IO.Ports;
using System;
using System.Text;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.PricingScale.Scale
{
    /// <summary>
    ///DIBALG100收银称
    /// </summary>
    public class DIBALG100 : Base.BalanceBase
    {
        /// <summary>
        /// 默认构造函数
        /// </summary>
        public DIBALG100()
        {
        }

        /// <summary>
        /// 得到称的名称类型
        /// </summary>
        /// <returns>称的名称类型</returns>
        public override string GetName()
        {
            return "迪宝DIBAL G100收银称";
        }

        /// <summary>
        /// 获取数据
        /// </summary>
        /// <param name="decValue">当前值</param>
        /// <param name="retmsg">返回信息</param>
        /// <param name="durableFlag">称的数值是否稳定</param>
        /// <returns>成功或否</returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            string strTemp;
            // With the setting on, the outputs start in a failure state: not stable, zero, and the
            // timeout message. Any early break therefore leaves a failure result unless the
            // selection after the loop overwrites it.
            if (Common.GParam.G100_use_durableFlag)
            {
                durableFlag = false;
                decValue = 0m;
                retmsg = "超时,未取到数据！";
                strTemp = "";
                byte[] cmd9 = new byte[] { 0x24 };
                _portCom.DtrEnable = true;
                int i = 0;
                // There are three slots, one per attempt. A read that fails, or is never attempted
                // because the loop broke, leaves decimal.MinValue, which the selection below
                // treats as no reading.
                decimal[] tempDValue = new decimal[] { decimal.MinValue, decimal.MinValue, decimal.MinValue };
                for (; i < 3; i++)
                {
                    _portCom.Write(cmd9, 0, 1);
                    Thread.Sleep(80);
                    strTemp = _portCom.ReadExisting();
                    // A reply counts only if it is longer than seven characters and has a carriage
                    // return after its first character. A shorter or unterminated reply ends the
                    // loop, so one gap stops all further reads.
                    if (strTemp.Length > 7 && strTemp.IndexOf('\r') > 0)
                    {
                        strTemp = strTemp.Substring(0, 7);
                        // TryParse sets decValue to zero when it fails, and decValue is reset to
                        // zero after the loop anyway, so only the slots carry readings.
                        if (decimal.TryParse(strTemp, out decValue))
                        {
                            tempDValue[i] = decValue;
                        }
                        else
                        {
                            // A non-numeric reply stops the loop, but readings already stored in
                            // earlier slots can still be returned. In that case the message is
                            // cleared below.
                            retmsg = "未知数据！" + strTemp;
                            break;
                        }
                        continue;
                    }
                    break;
                }
                StringBuilder tempStr = new StringBuilder();
                tempStr.Append("{");
                tempStr.Append(tempDValue[0].ToString());
                tempStr.Append(",");
                tempStr.Append(tempDValue[1].ToString());
                tempStr.Append(",");
                tempStr.Append(tempDValue[2].ToString());
                tempStr.Append("}");

                decValue = 0m;
                // Example: readings 1.250, 1.250, 1.250 return 1.250 marked stable. Readings
                // 1.250, 1.255, 1.255 return 1.255 not stable. A good first read followed by a
                // timeout returns slot 0, not stable. The MinValue test stops three empty slots
                // from counting as a stable match.
                if (tempDValue[0] == tempDValue[1] && tempDValue[0] == tempDValue[2]
                    && tempDValue[0] != decimal.MinValue)
                {
                    decValue = tempDValue[2];
                    retmsg = "";
                    durableFlag = true;
                }
                else if (tempDValue[2] != decimal.MinValue)
                {
                    decValue = tempDValue[2];
                    retmsg = "";
                }
                else if (tempDValue[1] != decimal.MinValue)
                {
                    decValue = tempDValue[1];
                    retmsg = "";
                }
                else if (tempDValue[0] != decimal.MinValue)
                {
                    decValue = tempDValue[0];
                    retmsg = "";
                }
                else
                {
                    // No slot was filled, so the method returns the timeout or unknown-data
                    // message set earlier, with decValue at zero.
                    return false;
                }
                return true;
            }
            else
            {
                // In single-read mode stability is not checked. durableFlag is set to true before
                // the read, so it is true on failure as well.
                durableFlag = true;
                decValue = 0m;
                retmsg = "";
                strTemp = "";
                byte[] cmd9 = new byte[] { 0x24 };
                _portCom.DtrEnable = true;
                _portCom.Write(cmd9, 0, 1);
                // This mode waits ResponseTime, while the three-read mode waits a fixed 80 ms per
                // attempt.
                Thread.Sleep(ResponseTime);
                strTemp = _portCom.ReadExisting();
                if (strTemp.Length > 7 && strTemp.IndexOf('\r') > 0)
                {
                    strTemp = strTemp.Substring(0, 7);

                    if (!decimal.TryParse(strTemp, out decValue))
                    {
                        retmsg = "未知数据！" + strTemp;
                        return false;
                    }
                    return true;
                }
                retmsg = "超时,未取到数据！";
                return false;
            }
        }

    }
}
