/*
 * Reads weight from a scale over the BalanceBase serial port: GetData writes a one-byte request,
 * waits a configurable delay, takes whatever text has arrived and cuts an 8-character field from
 * it, either at a fixed offset or from the first 'S', depending on the hidden setting
 * hid_os2cx_mode. Successful readings are stored in Config.LastValue, which most failure paths
 * reset to 0 and which mode "1" returns when the reply holds no 'S'. Each step is logged through
 * BalanceFatory.WriteBalanceLog.
 */
using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 顶尖顶尖(OS2CX)
    /// </summary>
    public class OS2CX : BalanceBase
    {
        public override string GetName()
        {
            return "顶尖(OS2CX)";
        }
        public override bool SetWeight()
        {
            // SetWeight writes this fixed byte sequence and returns true without reading any
            // reply.
            byte[] gettareweight = new byte[] { 0x3c, 0x54, 0x4b, 0x3e, 0x09 };
            _portCom.Write(gettareweight, 0, gettareweight.Length);
            return true;
        }

        public override bool GetData(ref decimal decValue, ref string retmsg)
        {
            try
            {
                BalanceFatory.WriteBalanceLog("[顶尖(OS2CX)]--#1");
                decValue = 0;
                retmsg = "";
                string str = "";
                DateTime startdate = DateTime.Now;
                byte[] getgrossweights = new byte[] { 0x11 };
                _portCom.Write(getgrossweights, 0, getgrossweights.Length);
                _portCom.DtrEnable = true;

                  //查看是否设置了延时读取
                if (BalanceFatory.DingJian_OS2CX_ReadDataRate <= 0)
                {
                    BalanceFatory.DingJian_OS2CX_ReadDataRate = 500; //设置默认值
                }
                // The delay is written back to the shared BalanceFatory setting, so it stays
                // clamped for later calls: 0 or less becomes 500 ms and 1 to 99 becomes 100 ms.
                if (BalanceFatory.DingJian_OS2CX_ReadDataRate < 100)
                {
                    BalanceFatory.DingJian_OS2CX_ReadDataRate = 100;
                }
                System.Threading.Thread.Sleep(BalanceFatory.DingJian_OS2CX_ReadDataRate);


                // ReadExisting returns only what is buffered after the sleep, so a reply still
                // arriving is cut short and may fall under the 15-character minimum below.
                str = _portCom.ReadExisting();
                BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#2: 称重返回原始数据---{0}", str));
                //ST,GS,+    0.247kg
                //5 13 00 0A
                if (str.Length > 14)
                {
                    String mode = Config.GetHideParaValue("hid_os2cx_mode");

                    if (mode == "1")
                    {
                        //先查找下标
                        int subIndex = str.IndexOf('S');
                        if (subIndex >= 0)
                        {
                            // Substring throws when fewer than 8 characters follow the 'S'; the
                            // catch below then returns false and resets LastValue to 0.
                            str = str.Substring(subIndex, 8);
                        } else
                        {
                            decValue = Config.LastValue;
                            BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#7 未取到重量, 维持原值:{0} 称返回值:{1}", decValue, str));
                            return true;
                        }
                    } else
                    {
                        str = str.Substring(2, 8);
                    }

                    BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#3: 称重返回原始数据，初次处理---{0}", str));
                    if (str.Substring(0, 1) == "F")
                    {
                        retmsg = "0#重量溢出！" + str;
                        Config.LastValue = 0;
                        return false;
                    }
                    if (str.Substring(0, 1) == "U")
                    {
                        retmsg = "0#重量不稳定！" + str;
                        Config.LastValue = 0;
                        return false;
                    }
                    string through = str.Substring(1, 1);
                    string s = str.Substring(2);
                    if (through == "-") //传感器回零
                    {
                        // With a '-' at index 1 the sign is kept, e.g. mode "1" field "S-000247"
                        // gives "-000247", then -247 and, after the division below, -0.247.
                        s = str.Substring(1);
                    }
                    BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#4: 称重返回原始数据，处理完成---{0}", s));
                    if (!decimal.TryParse(s, out decValue))
                    {
                        retmsg = "未知数据！" + str;
                        Config.LastValue = 0;
                        return false;
                    }
                    BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#5: 称重返回---{0}", decValue));
                    if (mode == "1")
                    {
                        // Mode "1" values are divided by 1000, so the field "S 000247" yields 247
                        // and then 0.247.
                        decValue = decValue / 1000;
                        BalanceFatory.WriteBalanceLog(string.Format("[顶尖(OS2CX)]--#6: 开启hid_os2cx_mode, 称重返回---{0}", decValue));
                    } 
                    Config.LastValue = decValue;
                    return true;
                }
                else
                {
                    // Unlike the other failures, a short reply leaves Config.LastValue unchanged.
                    retmsg = "超时,未取到数据！";
                    return false;
                }
            }
            catch (Exception ex)
            {
                retmsg = ex.Message;
                BalanceFatory.WriteBalanceLog("[顶尖(OS2CX)]--" + ex.ToString());
                Config.LastValue = 0;
                return false;
            }

        }
    }
}
