using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace EVMETOR.Balance
{
    /// <summary>
    /// 壹佳一设备
    /// </summary>
    public class EvmetorYJYPC : EvmetorBalanceBase
    {
        #region 导入dll链接
        //链接加载动态链接库中的函数 OPO_Open 和 OPO_Close
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OPO_Open(string comName);
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OPO_Close();//关闭指定串口
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OPO_Tare();//去皮
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OPO_Zero();//清零
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern bool OPO_SetAutoMode();//设定为标签模块工作在自动模式
        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void OPO_GetResult(string weight);//直接获取1次重量

        [DllImport("YJYScalesSDK.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern void OPO_SetModuleCallBack(Delegate callback);
        public delegate void WeightInfo(string weightInfo, int length);

        #endregion

        #region 导入小票打印机dll链接
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int PrinterCreator(ref IntPtr printer, string model); 
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int PortOpen(IntPtr printer, string port);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int PortClose(IntPtr printer);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int SetCodePage(IntPtr printer, int characterSet, int type);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int GetPrinterState(IntPtr printer, ref uint type);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int PrinterInitialize(IntPtr printer);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int PrintText(IntPtr printer, string text, int alignment, int attribute, int textSize);
        [DllImport("ESC_SDK.dll", CharSet = CharSet.Unicode)]
        public static extern int CutPaper(IntPtr printer, int cutMode, int distance);

        #endregion

        /// <summary>
        /// Holding the delegate in a field keeps it alive while native code still calls it; a
        /// delegate kept only on the stack could be collected and the callback would fail.
        /// </summary>
        private WeightInfo getWeightInfo;

        private EVMETORWeightData _weightData = null;
        #region 小票打印
        IntPtr printer;
        #endregion

        private const int E_SUCCESS = 0;

        public override string GetName()
        {
            return "壹佳一C-P1 PC秤";
        }
        #region 电子秤读值
        /// <summary>
        /// 返回回调中最近一次收到的重量值
        /// </summary>
        /// <returns></returns>
        public override EVMETORWeightData GetPCScaleWeight()
        {

            EVMETORWeightData wt = new EVMETORWeightData();

            //回写值；
            if (_weightData != null)
            {
                // Returns the object the callback last published, not a copy; a later callback
                // replaces the field with a new object, so this instance stops changing once
                // replaced.
                wt = _weightData;
                wt._netStr = wt._net.ToString();
                wt._traeStr = wt._trae.ToString();
            }
            else
            {
                wt._isSuecess = false;
                wt._net = 0M;
                wt._trae = 0M;
                wt._msg = "读取数据失败！";
            }
           
            return wt;
        }

        /// <summary>
        /// 清零
        /// </summary>
        /// <returns></returns>
        public override int SetZero()
        {
            // Returns 0 when the library reports the zero command succeeded, otherwise 1.
            if (OPO_Zero())
            {
               return 0;
            }            
            return 1;
        }

        /// <summary>
        /// 去皮
        /// </summary>
        /// <returns></returns>
        public override int SetTare()
        {
            if (OPO_Tare())
            {
             return 0;
            }
            return 1;
        }

        /// <summary>
        /// 取消去皮
        /// </summary>
        /// <returns></returns>
        public override int ClearTare()
        {
            // 2 signals the operation is not supported.
            return 2;
        }
        #endregion

        #region 小票打印

        /// <summary>
        /// 采用厂家dll打印
        /// </summary>
        /// <param name="listPrt"></param>
        public override void Print(List<EVMETORPrintString> listPrt)
        {

            // The first print creates a printer handle for the "POS80B" model over USB and later prints
            // reuse it; any failed step returns quietly without printing, closing an opened port.
            if (printer == IntPtr.Zero && PrinterCreator(ref printer, "POS80B") != E_SUCCESS) return;
            // First initialize one port and connect printer.
            if (PortOpen(printer, "USB") != E_SUCCESS) return;
            // First SetCodePage
            SetCodePage(printer, 0, 0);

            uint pnStatus = (uint)0x00000000;
            // The status value is fetched but not inspected; only the call's return code decides
            // whether printing continues.
            if (GetPrinterState(printer, ref pnStatus) != E_SUCCESS) { PortClose(printer); return; }
            if (PrinterInitialize(printer) != E_SUCCESS) { PortClose(printer); return; }

            foreach (EVMETORPrintString prt in listPrt)
            {
                string printStr = prt.PrtSrt + "\n";

                if (prt.IsBigSize)
                {
                    // Big lines use attribute 2 and size 1; normal lines use zero for both.
                    PrintText(printer, printStr, 0, 2, 1);
                }
                else
                {
                    PrintText(printer, printStr, 0, 0, 0);
                }
            }
            // The receipt is cut after a 10 unit feed before the port is closed.
            CutPaper(printer, 0, 10);
            PortClose(printer);
        }
        /// <summary>
        /// 切纸
        /// </summary>
        public override void CutPage()
        {
            // Opens the port on the shared printer handle and cuts with a longer 60 unit feed,
            // then closes the port.
            if (printer == IntPtr.Zero && PrinterCreator(ref printer, "POS80B") != E_SUCCESS) return;
            if (PortOpen(printer, "USB") != E_SUCCESS) return;
            CutPaper(printer, 0, 60);
            PortClose(printer);
        }
        #endregion

        #region 钱箱
        public override void OpenCashBox()
        {

        }
        #endregion
        /// <summary>
        /// 串口初始化，必须初始化，才能使用该类
        /// </summary>
        public override void Init()
        {
            // The callback must be registered before the port is opened and auto mode set, so no
            // weight frames are sent before a handler exists.
            getWeightInfo = new EvmetorYJYPC.WeightInfo(WeightManage);
            OPO_SetModuleCallBack(getWeightInfo);
            OPO_Open(PortName);
            OPO_SetAutoMode();
        }

        /// <summary>
        /// 重量处理信息回传
        /// </summary>
        /// <param name="weightInfo"></param>
        /// <param name="length"></param>
        public void WeightManage(string weightInfo, int length)
        {
            // A new object is filled on every callback and published when the callback ends, so an
            // empty, short, overflow or unparsable frame leaves a result with success false and zero
            // weight, and readers then see a failure instead of the previous good reading.
            EVMETORWeightData _weightData = new EVMETORWeightData();
            try
            {
            if (String.IsNullOrEmpty(weightInfo))
                return;
            string[] weights = weightInfo.Split(',');
            // Frames need at least seven comma-separated fields because indexes up to 5 are read
            // below.
            if (weights.Length < 7)
                return;
            // "F" marks overflow or a scale not zeroed at power-on; the message is set but success
            // stays false.
            if (weights[1].ToUpper() == "F")
            {
                _weightData._msg = "重量溢出或没有开机归零！";
                return;
            }
            // "U" means the weight is not yet stable and "S" means stable; any other flag leaves
            // the stable flag at its default.
            if (weights[1].ToUpper() == "U")
            {
                _weightData._isWD = false;
            }
            else if (weights[1].ToUpper() == "S")
            {
                _weightData._isWD = true;
            }
            switch (weights[0].ToUpper())
            {
                // "N" is a plain net reading with no tare; "T" and "P" carry a tare in field 5.
                case "N":
                    // Convert.ToDecimal throws on non-numeric text; the exception is caught below
                    // so it does not leave the native callback.
                    _weightData._net = Convert.ToDecimal(weights[4].ToString());

                    // Any non-empty third field sets the flag; it is never cleared within one
                    // frame because the object is new each time.
                    if (weights[2].ToString() != "")
                    {
                        _weightData._isLW = true;
                    }
                    _weightData._isPZ = false;
                    _weightData._trae = 0M;
                    break;
                case "T":
                case "P":
                    _weightData._net = Convert.ToDecimal(weights[4].ToString());
                    if (weights[2].ToString() != "")
                    {
                        _weightData._isLW = true;
                    }
                    _weightData._isPZ = true;
                    _weightData._trae = Convert.ToDecimal(weights[5].ToString());
                    break;
                default:
                    break;

            }
            // Reached for unknown status letters too, which then report success with zero weight.
            _weightData._isSuecess = true;
            }
            catch (FormatException)
            {
            }
            finally
            {
                this._weightData = _weightData;
            }

        }      
        /// <summary>
        /// 串口关闭
        /// </summary>
        public override void Close()
        {
            OPO_Close();
        }

        public override void InitCustDisplay()
        {
        }

        public override void ClearCustDisplay()
        {
        }

        public override void CustDisplayStr(DisplayType displayType, EVMETORCustDisplyData custDisplayData)
        {
        }

        public override string GetCardID(string passWord)
        {
            return string.Empty;
        }
    }
}
