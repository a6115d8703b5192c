using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Core.Utils;

namespace EVMETOR.Balance
{
    /// <summary>
    /// PC秤的入口:按设置文件(程序目录下scale.ini的[scale]节)创建所选型号,转发称重、打印等操作。
    /// 设置项: model(型号类名,如EvmetorZQ)、port、baudrate、printer(1使用秤的打印机)、cashbox(1使用秤的钱箱)、cutpage(1打印后切纸)
    /// </summary>
    public class EvmetorBalanceFatory
    {
        /// <summary>
        /// PC秤设置文件
        /// </summary>
        public static string iniPath = Path.Combine(Application.StartupPath, "scale.ini");

        private readonly EvmetorBalanceBase _balance;

        public EvmetorBalanceFatory()
        {
            string model = IniFileHelper.GetLocalSysParam("scale", "model", "", iniPath);
            Type type = string.IsNullOrWhiteSpace(model) ? null : typeof(EvmetorBalanceBase).Assembly.GetType("EVMETOR.Balance." + model.Trim(), false, true);
            if (type != null && typeof(EvmetorBalanceBase).IsAssignableFrom(type) && !type.IsAbstract)
            {
                _balance = (EvmetorBalanceBase)Activator.CreateInstance(type);
                string port = IniFileHelper.GetLocalSysParam("scale", "port", "", iniPath);
                if (!string.IsNullOrWhiteSpace(port)) _balance.PortName = port.Trim();
                int baud = IniFileHelper.GetLocalSysParam("scale", "baudrate", "", iniPath).TryInt(0);
                if (baud > 0) _balance.BitRate = baud;
            }
            IsPCPrinter = _balance != null && IniFileHelper.GetLocalSysParam("scale", "printer", "0", iniPath).IsTrue();
            IsPCCashBox = _balance != null && IniFileHelper.GetLocalSysParam("scale", "cashbox", "0", iniPath).IsTrue();
            IsCutPage = IniFileHelper.GetLocalSysParam("scale", "cutpage", "1", iniPath).IsTrue();
        }

        /// <summary>
        /// 当前型号(未设置或型号无效时为null)
        /// </summary>
        public EvmetorBalanceBase Balance
        {
            get { return _balance; }
        }

        /// <summary>
        /// 小票由秤的打印机打印
        /// </summary>
        public bool IsPCPrinter { get; private set; }

        /// <summary>
        /// 使用秤的钱箱
        /// </summary>
        public bool IsPCCashBox { get; private set; }

        /// <summary>
        /// 小票头部图片(设置项headbmp)
        /// </summary>
        public static string HeadBmpImgPath
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "headbmp", "", iniPath); }
        }

        /// <summary>
        /// 小票尾部图片(设置项footbmp)
        /// </summary>
        public static string FootBmpImgPath
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "footbmp", "", iniPath); }
        }

        /// <summary>
        /// 打印后切纸
        /// </summary>
        public static bool IsCutPage { get; set; }

        /// <summary>
        /// 摄像头拍照等待的最长毫秒数(AI秤设置)
        /// </summary>
        public static double CameraWaitMax { get; set; }

        /// <summary>
        /// AI秤写日志
        /// </summary>
        public static bool IsLogAI { get; set; }

        /// <summary>
        /// 摄像头拍照时查看照片的间隔毫秒数(AI秤设置)
        /// </summary>
        public static double CameraWaitInterval { get; set; }

        public void Init()
        {
            if (_balance != null) _balance.Init();
        }

        public EVMETORWeightData GetWeight()
        {
            return _balance == null ? new EVMETORWeightData { _msg = "未设置PC秤" } : _balance.GetPCScaleWeight();
        }

        public int SetZero()
        {
            return _balance == null ? -1 : _balance.SetZero();
        }

        public int SetTare()
        {
            return _balance == null ? -1 : _balance.SetTare();
        }

        public int ClearTare()
        {
            return _balance == null ? -1 : _balance.ClearTare();
        }

        public void Print(List<EVMETORPrintString> listPrt)
        {
            if (_balance == null || listPrt == null || listPrt.Count == 0) return;
            _balance.Print(listPrt);
            if (IsCutPage) _balance.CutPage();
        }

        public void OpenCashBox()
        {
            if (_balance != null && IsPCCashBox) _balance.OpenCashBox();
        }

        public void PCScaleClose()
        {
            if (_balance != null) _balance.Close();
        }
    }
}
