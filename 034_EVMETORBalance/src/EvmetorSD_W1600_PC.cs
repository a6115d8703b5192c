/*
 * Wraps the native SD_W1600_SensorDll.dll scale library. Init opens PortName at BitRate, and
 * GetPCScaleWeight parses the five comma-separated fields that __GetWeightEx writes. SetZero and
 * SetTare forward to __Zero and __Tare with a fixed id, and Close calls __Close. These imports
 * declare no CharSet or CallingConvention, so the DllImport defaults apply. Printing, display and
 * card-reader members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;

#pragma warning disable

namespace EVMETOR.Balance
{
    public class EvmetorSD_W1600_PC : EvmetorBalanceBase
    {
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__Open")]
        public static extern bool __Open(string CommName, Int32 BaudRate);
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__Close")]
        public static extern Boolean __Close();
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__GetWeightEx")]
        public static extern Boolean __GetWeightEx(StringBuilder ret);
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__GetWeight")]
        public static extern String __GetWeight();//获取重量   
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__Zero")]
        public static extern Boolean __Zero(String Id);//归零
        [DllImport("SD_W1600_SensorDll.dll", EntryPoint = "__Tare")]
        public static extern Boolean __Tare(String Id);//去皮
        #region 实现父类方法

        #region 电子秤
        public override string GetName() { return "松达W1600 PC称"; }
        public override void Init()
        {
            try
            {
                // A failed open only shows a message box. Nothing is logged on that path or on
                // success, and an exception is logged by its message only.
                if (!__Open(PortName, BitRate))
                {
                    MessageBox.Show("打开端口失败！");
                }
            }
            catch (Exception ex)
            {
                GLog.WriteBalanceLog("Init异常:" + ex.Message);
            }        
        }
        /// <summary>
        /// A new object is built on every call. Each failure path sets _isSuecess false with zero
        /// net and tare, except a false __GetWeightEx.
        /// </summary>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData wd = new EVMETORWeightData();
            try
            {
                // The caller-sized 256-character buffer limits what __GetWeightEx can write.
                StringBuilder retStr = new StringBuilder(256);
                bool bWS = __GetWeightEx(retStr);
                // A false return skips every assignment, leaving EVMETORWeightData's defaults in
                // place.
                if (bWS)
                {
                    if (!string.IsNullOrEmpty(retStr.ToString()))
                    {
                        string[] bwArr = retStr.ToString().Split(new char[] { ',' });
                        // Fields are stability, sign, magnitude, unit and mode; any other count is
                        // a failure.
                        if (bwArr.Length == 5)
                        {
                            wd._isSuecess = true;

                            if (bwArr[0] == "S")//稳定
                            {
                                wd._isWD = true;
                            }
                            else if (bwArr[0] == "U")
                            {
                                wd._isWD = false;
                            }
                            else if (bwArr[0] == "F")
                            {
                                wd._msg = "重量溢出或没有开机归零！";
                            }

                            if (!string.IsNullOrEmpty(bwArr[4]))
                            {
                                // Decimal text "16" matches 0x00010 and "32" matches 0x00020.
                                // Non-numeric text throws into the catch below.
                                int mode = Convert.ToInt32(bwArr[4]);
                                if (mode == 0x00010)//净重
                                {
                                    wd._isLW = true;
                                    wd._isPZ = false;
                                }
                                else if (mode == 0x00020)//皮重
                                {
                                    wd._isLW = false;
                                    wd._isPZ = true;
                                }
                            }
                            // Example: "U,-,2500,G,16" gives unstable and _isLW true. 2500 is
                            // divided by 1000 to 2.5 and then negated to -2.5, because the sign is
                            // applied last.
                            decimal net = Convert.ToDecimal(bwArr[2]);
                            if (bwArr[3].ToUpper() == "G")
                            {
                                net = net / 1000;
                            }
                            wd._net = net;

                            if (!string.IsNullOrEmpty(bwArr[1]))
                            {
                                if (bwArr[1] == "-")
                                {
                                    wd._net = -wd._net;
                                }
                            }
                            // Tare is always zero on success.
                            wd._trae = decimal.Zero;
                        }
                        else
                        {
                            wd._isSuecess = false;
                            wd._net = decimal.Zero;
                            wd._trae = decimal.Zero;
                        }
                    }
                    else
                    {
                        wd._isSuecess = false;
                        wd._net = decimal.Zero;
                        wd._trae = decimal.Zero;
                    }
                }
            }
            catch (Exception ex)
            {
                GLog.WriteBalanceLog("取重异常:" + ex.Message);
                wd._isSuecess = false;
                wd._net = decimal.Zero;
                wd._trae = decimal.Zero;
            }
            // The string forms are filled on every path, so a false __GetWeightEx still yields
            // default-valued strings.
            wd._netStr = wd._net.ToString();
            wd._traeStr = wd._trae.ToString();
            return wd;
        }
        public override int SetZero()
        {
            try
            {
                // 0 only when the library accepts the request; a refusal or an exception returns
                // 1.
                if (__Zero("1234"))
                    return 0;
                return 1;

            }
            catch (Exception)
            {
                return 1;
            }
        }

        public override int SetTare()
        {
            try
            {
                // Same 0/1 convention as SetZero.
                if (__Tare("1234"))
                    return 0;
                return 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }
        public override int ClearTare()
        {
            // Returns 2 without calling the library.
            return 2;
        }
        public override void Close()
        {
            try
            {
                // Exceptions from __Close are swallowed, so Close never reports failure.
                __Close();
            }
            catch (Exception)
            { }

        }

        #endregion

        #region 收据打印

        public override void Print(List<EVMETORPrintString> listPrt)
        {

        }
        public override void CutPage()
        {

        }
        public override void OpenCashBox()
        {

        }

        #endregion

        #region 顾客显示屏
        public override void InitCustDisplay()
        {

        }
        public override void ClearCustDisplay()
        {

        }
        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {

        }
        #endregion

        #region 读卡器
        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
        #endregion

        #endregion
    }
}
