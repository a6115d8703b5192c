/*
 * Wraps the native SD_OSX_615.dll scale library. Init opens PortName at BitRate through __Open and
 * logs the managed thread id; it also shows a message box when the open fails. GetPCScaleWeight
 * has __GetWeightEx fill a 256-character buffer and parses its five comma-separated fields into an
 * EVMETORWeightData. SetZero and SetTare call __Zero and __Tare with a fixed id, and Close calls
 * __Close. The shown methods call __Open, __GetWeightEx, __Zero, __Tare and __Close. Printing,
 * display and card-reader members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO.Ports;
using System.Windows.Forms;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance
{
    public class EvmetorOSX_615 : EvmetorBalanceBase
    {
        [DllImport("SD_OSX_615.dll", EntryPoint = "__Open", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, Int32 BaudRate);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__Close")]
        public static extern Boolean __Close();
        [DllImport("SD_OSX_615.dll", EntryPoint = "__GetWeight")]
        public static extern String __GetWeight();
        [DllImport("SD_OSX_615.dll", EntryPoint = "__GetWeightEx", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean __GetWeightEx(StringBuilder ret);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__Weight")]
        public static extern bool __Weight(String Id);//返回重量  
        [DllImport("SD_OSX_615.dll", EntryPoint = "__SetUnitValue")]
        public static extern bool __SetUnitValue(ushort value, String Id);//单位设置     
        [DllImport("SD_OSX_615.dll", EntryPoint = "__Zero")]
        public static extern Boolean __Zero(String Id);//归零
        [DllImport("SD_OSX_615.dll", EntryPoint = "__Tare")]
        public static extern Boolean __Tare(String Id);//去皮
        [DllImport("SD_OSX_615.dll", EntryPoint = "__SetCallBackFunc")]
        public static extern void __SetCallBackFunc(String funcId, Delegate funcInfo);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__ChangeProtocol")]
        public static extern Boolean __ChangeProtocol(ushort value);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__EnumUsbDeviceStr")]
        public static extern Boolean __EnumUsbDeviceStr(ref StringBuilder devs);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__SetCommMode")]
        public static extern Boolean __SetCommMode(ushort iMode);
        [DllImport("SD_OSX_615.dll", EntryPoint = "__SetUsbDeviceStr")]
        public static extern Boolean __SetUsbDeviceStr(String sDev);
        [DllImport("SD_OSX_615.dll", EntryPoint = "GetWeight")]//测试用，无实际用途
        public static extern IntPtr GetWeight();
        
        #region 实现父类方法

        #region 电子秤
        public override string GetName() { return "顶尖OSX-615"; }
        public override void Init()
        {
            try
            {
                // A false return shows a modal message box on the calling thread as well as
                // writing the log line. An exception, such as a missing DLL, is only logged by its
                // message.
                if (!__Open(PortName, BitRate))
                {
                    GLog.WriteBalanceLog("初始化失败,ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                    MessageBox.Show("打开端口失败！");
                }
                else
                {
                    GLog.WriteBalanceLog(this.GetName() + "初始化成功,ID:" + System.Threading.Thread.CurrentThread.ManagedThreadId.ToString());
                }
            }
            catch (Exception ex)
            {
                GLog.WriteBalanceLog("Init异常:" + ex.Message);
            }
        }
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData wd = new EVMETORWeightData();
            try
            {
                StringBuilder retStr = new StringBuilder(256);
                bool bWS = __GetWeightEx(retStr);
                // When __GetWeightEx returns false no field is assigned, so the caller receives
                // EVMETORWeightData's default values rather than the explicit failure values set
                // below.
                if (bWS)
                {
                    if (!string.IsNullOrEmpty(retStr.ToString()))
                    {
                        string[] bwArr = retStr.ToString().Split(new char[] { ',' });
                        // Anything other than exactly five fields counts as failure with zero net
                        // and tare.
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
                                // The mode field is parsed as decimal text, so "16" selects
                                // 0x00010 and "32" selects 0x00020. Any other number leaves _isLW
                                // and _isPZ unchanged.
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
                            // For "S,+,350,g,32" the result is stable, with _isPZ true and _net
                            // 0.35: 350 g is divided by 1000, and the "+" leaves it positive. A
                            // "-" is applied after the conversion.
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
                            // Tare is always reported as zero on success.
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
                // Convert failures on malformed numeric fields land here along with native errors.
                GLog.WriteBalanceLog("取重异常:" + ex.Message);
                wd._isSuecess = false;
                wd._net = decimal.Zero;
                wd._trae = decimal.Zero;
            }
            // The string forms are filled on every path, including the one left untouched after a
            // false __GetWeightEx.
            wd._netStr = wd._net.ToString();
            wd._traeStr = wd._trae.ToString();
            return wd;
        }
        public override int SetZero()
        {
            try
            {
                // 0 means the library accepted the request; 1 covers both a refusal and an
                // exception.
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
                if (__Tare("1234"))
                    return 0;
                // Same 0/1 convention as SetZero.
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
                // Exceptions are swallowed, so Close never reports failure.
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
