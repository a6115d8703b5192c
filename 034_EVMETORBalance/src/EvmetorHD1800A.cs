/*
 * Drives a scale through the native HD1800A_SensorDll library and a receipt printer on LPT1. Init
 * opens the scale with the base class's PortName and BitRate, and GetPCScaleWeight polls
 * __GetWeight and parses its comma-separated reply into an EVMETORWeightData. SetZero and SetTare
 * forward to the library, and Close releases it. Print and OpenCashBox share one Evmetor1800APrint
 * in _posPrint, which is opened on LPT1 and disposed around each job. Display, card-reader and
 * page-cut members do nothing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO.Ports;
using EVMETOR.Balance.Utils;

namespace EVMETOR.Balance
{
    class EvmetorHD1800A : EvmetorBalanceBase
    {
        private EvmetorCustDisplay _custDisplay;
        /// <summary>
        /// Print or OpenCashBox creates this on first use, and it is kept afterwards. Each job
        /// opens it on LPT1 and disposes it in a finally block, so the next job opens the same
        /// instance again.
        /// </summary>
        private EvmetorPosPrint _posPrint;

        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__Open", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool __Open(string CommName, Int32 BaudRate);
        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__Close")]
        public static extern Boolean __Close();
        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__GetWeight", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern String __GetWeight();
        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__Zero")]
        public static extern bool __Zero(String Id);
        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__Tare")]
        public static extern bool __Tare(String Id);
        [DllImport("HD1800A_SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        public static extern void __SetCallBackFunc(String funcId, SensorInfo funcInfo);
        /// <summary>
        /// The argument order and types set how the marshaller reads a native callback passed
        /// through __SetCallBackFunc, so they must match the library's callback layout.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, Int32 Mode,
                                  Int32 DecimalDigit, Int32 UnitChar, Int32 OldAd, Int32 FilterAd,
                                  Int32 ZeroAd, Int32 WeightAd, Int32 flag);

        public EvmetorHD1800A()
        {
            SleepInterval = GetSleepInterval(100);
        }
        #region 电子秤
        public override string GetName() { return "衡顶 1800A"; }
        /// <summary>
        /// The reply is read as five comma-separated fields: stability, sign, magnitude, unit and
        /// mode. For example "S,-,1250,g,16" gives _isWD true, mode 16 sets _isLW, 1250 g becomes
        /// 1.25, and the "-" turns _net into -1.25. Any other field count, an empty reply or a
        /// conversion exception gives failure with zero net and tare.
        /// </summary>
        public override EVMETORWeightData GetPCScaleWeight()
        {
            EVMETORWeightData wd = new EVMETORWeightData();
            string s = string.Empty;
            try
            {
                s = __GetWeight();
                if (!string.IsNullOrEmpty(s))
                {
                    string[] bwArr = s.Split(new char[] { ',' });
                    if (bwArr.Length == 5)
                    {
                        wd._isSuecess = true;

                        // A first field other than "S" or "U" leaves _isWD at its default.
                        if (bwArr[0] == "S")//稳定
                        {
                            wd._isWD = true;
                        }
                        else if (bwArr[0] == "U")
                        {
                            wd._isWD = false;
                        }

                        if (!string.IsNullOrEmpty(bwArr[4]))
                        {
                            // Convert.ToInt32 parses decimal text, so "16" matches 0x00010 and
                            // "30" matches 0x0001E. Other values leave _isLW and _isPZ untouched,
                            // and non-numeric text throws into the catch below.
                            int mode = Convert.ToInt32(bwArr[4]);
                            if (mode == 0x00010)//净重
                            {
                                wd._isLW = true;
                                wd._isPZ = false;
                            }
                            else if (mode == 0x0001E)//皮重
                            {
                                wd._isLW = false;
                                wd._isPZ = true;
                            }
                        }
                        // Only a unit of "G", in either case, is divided by 1000; any other unit
                        // keeps the magnitude as it is. Convert.ToDecimal follows the current
                        // culture's decimal separator.
                        decimal net = Convert.ToDecimal(bwArr[2]);
                        if (bwArr[3].ToUpper() == "G")
                        {
                            net = net / 1000;
                        }
                        wd._net = net;

                        if (!string.IsNullOrEmpty(bwArr[1]))
                        {
                            // The sign is applied after unit conversion, and only an exact "-"
                            // negates; "+" or a blank field leaves the value positive.
                            if (bwArr[1] == "-")
                            {
                                wd._net = -wd._net;
                            }
                        }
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
            catch (Exception)
            {
                wd._isSuecess = false;
                wd._net = decimal.Zero;
                wd._trae = decimal.Zero;
            }
            // strLong gets the raw reply on every path, failures included. The success path never
            // assigns _trae, so _traeStr shows its default value.
            wd.strLong = s;
            wd._netStr = wd._net.ToString();
            wd._traeStr = wd._trae.ToString();
            return wd;
        }
        public override int SetZero()
        {
            try
            {
                // 0 is returned only when the library accepts the request; a refusal or an exception
                // returns 1.
                return __Zero("1234") ? 0 : 1;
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
                // Uses the same 0/1 result convention and fixed id string as SetZero.
                return __Tare("1234") ? 0 : 1;
            }
            catch (Exception)
            {
                return 1;
            }
        }
        public override int ClearTare()
        {
            // Returns 2 without calling the library, a value distinct from the 0 and 1 that
            // SetZero and SetTare produce.
            return 2;
        }

        #endregion

        #region 收据打印

        public override void Print(List<EVMETORPrintString> listPrt)
        {
            try
            {
                if (_posPrint == null)
                {
                    _posPrint = new Evmetor1800APrint();
                }
                // A null or empty list returns after the printer object exists but before LPT1 is
                // opened.
                if (listPrt == null || listPrt.Count == 0)
                {
                    return;
                }
                bool bOpen = _posPrint.OpenPrinter(null, "LPT1");
                if (bOpen)
                {
                    try
                    {
                        foreach (EVMETORPrintString item in listPrt)
                        {
                            _posPrint.PrintOut(item.PrtSrt + "\n");
                        }
                    }
                    finally
                    {
                        // Dispose runs even if PrintOut throws; that exception then reaches the
                        // outer catch and is logged with its full text.
                        _posPrint.Dispose();
                    }
                }
                else
                {
                    GLog.WriteBalanceLog("OpenPrinter_error:" + bOpen.ToString());
                }
            }
            catch (Exception e)
            {
                GLog.WriteBalanceLog("OpenPrinter_error#1:" + e.ToString());
            }

        }
        public override void CutPage()
        {

        }
        /// <summary>
        /// Unlike Print, this method has no catch, so exceptions from opening the printer or from
        /// the cash-box call reach the caller. A failed open does nothing and logs nothing.
        /// </summary>
        public override void OpenCashBox()
        {
            if (_posPrint == null)
            {
                _posPrint = new Evmetor1800APrint();
            }
            bool b = _posPrint.OpenPrinter(null, "LPT1");
            if (b)
            {
                try
                {
                    YkPosDll.SetCashBoxDriveMode();
                }
                finally
                {
                    _posPrint.Dispose();
                }
            }
        }
        public override void Init()
        {
            try
            {
                // The boolean result of __Open is discarded, and any exception, such as a missing
                // DLL, is swallowed, so Init never signals failure to its caller.
                __Open(PortName, BitRate);
            }
            catch (Exception)
            { }

        }

        public override void Close()
        {
            try
            {
                __Close();
            }
            catch (Exception)
            { }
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

    }
}
