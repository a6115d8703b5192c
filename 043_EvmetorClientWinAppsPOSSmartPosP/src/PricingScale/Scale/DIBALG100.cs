/*
 * Requests a weight from a serial scale with a one-byte command and parses the first seven
 * characters of a reply that contains a carriage return. A global setting chooses the mode. When
 * it is on, the request is repeated up to three times, 80 ms apart, and a reading is stable only
 * when all three agree. When it is off, one request is made, the reply is read after ResponseTime,
 * and any parsed reading is stable.
 */
using System;
using System.Text;
using System.Threading;
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale
{
    public class DIBALG100:Base.BalanceBase
    {
        public DIBALG100()
        {

        }

        public override string GetName()
        {
            return "迪宝DIBAL G100收银称";
        }

        /// <summary>
        /// 获取称重数据
        /// </summary>
        /// <param name="decValue"></param>
        /// <returns></returns>
        public override bool GetData(ref decimal decValue, ref string retmsg, ref bool durableFlag)
        {
            if (GParam.G100_use_durableFlag)
            {
                durableFlag = false;
                decValue = 0.0M;
                retmsg = "超时,未取到数据！";

                string tempStr = "";
                byte[] responseCommond = { 0x24 };//重量请求命令
                _portCom.DtrEnable = true;

                //循环3次
                int i = 0;
                // decimal.MinValue marks a slot that has no reading. The slots fill in order, so
                // the last filled slot holds the newest reading.
                decimal[] tpArry = new decimal[] { decimal.MinValue, decimal.MinValue, decimal.MinValue };
                for (i = 0; i < 3; i++)
                {
                    if (!_portCom.IsOpen)
                    {
                        return false;
                    }
                    // Each attempt waits a fixed 80 ms and does not use ResponseTime.
                    _portCom.Write(responseCommond, 0, 1);
                    Thread.Sleep(80);

                    tempStr = _portCom.ReadExisting();

                    // The reply must be longer than seven characters and have a carriage return
                    // after its first character; otherwise the loop ends early.
                    if (tempStr.Length > 7 && tempStr.IndexOf("\r") > 0)
                    {
                        tempStr = tempStr.Substring(0, 7);

                        if (!Decimal.TryParse(tempStr, out decValue))
                        {
                            retmsg = "未知数据！" + tempStr;
                            // A parse failure stops further attempts, but the readings already
                            // stored are still used below.
                            break;
                        }

                        tpArry[i] = decValue;
                        continue;
                    }
                    break;
                }
                //end if
                StringBuilder tpV = new StringBuilder();
                tpV.Append("{");
                tpV.Append(tpArry[0].ToString());
                tpV.Append(",");
                tpV.Append(tpArry[1].ToString());
                tpV.Append(",");
                tpV.Append(tpArry[2].ToString());
                tpV.Append("}");
                decValue = 0.0M;
                // Example: three replies of 1.234 give a stable 1.234. If the replies are 1.230
                // and 1.234 and the third attempt fails, the third slot stays empty, 1.234 is
                // returned from the second slot, and it is not marked stable.
                if (tpArry[0] == tpArry[1] && tpArry[0] == tpArry[2] && !(tpArry[0] == decimal.MinValue))//三次值相等，计量采纳
                {
                    decValue = tpArry[2];
                    retmsg = "";
                    durableFlag = true;
                }
                else
                {
                    // Falls back to the newest filled slot and clears the timeout message, leaving
                    // durableFlag false.
                    if (tpArry[2] != decimal.MinValue)
                    {
                        decValue = tpArry[2];
                        retmsg = "";
                    }
                    else
                    {
                        if (tpArry[1] != decimal.MinValue)
                        {
                            decValue = tpArry[1];
                            retmsg = "";
                        }
                        else
                        {
                            if (tpArry[0] != decimal.MinValue)
                            {
                                decValue = tpArry[0];
                                retmsg = "";
                            }
                            else
                            {
                                // With no reading at all, the method returns false with the
                                // timeout message set at the start.
                                return false;

                            }
                        }
                    }

                }//end if
                return true;
            }
            else
            {
                 durableFlag= false;
                decValue = 0.0M;
                retmsg = "";

                string tempStr = "";
                byte[] responseCommond = { 0x24 };//重量请求命令
                _portCom.DtrEnable = true;

                if (!_portCom.IsOpen)
                {
                    return false;
                }
                _portCom.Write(responseCommond, 0, 1);
                // Waits the configured ResponseTime instead of the fixed 80 ms used in the
                // repeated mode.
                Thread.Sleep(ResponseTime);
                tempStr = _portCom.ReadExisting();

                if (tempStr.Length > 7 && tempStr.IndexOf("\r") > 0)
                {
                    tempStr = tempStr.Substring(0, 7);

                    if (!Decimal.TryParse(tempStr, out decValue))
                    {
                        retmsg = "未知数据！" + tempStr;
                        return false;
                    }
                     durableFlag= true;
                    return true;
                }
                retmsg = "超时,未取到数据！";
                return false;
            }
        }
    }
}
