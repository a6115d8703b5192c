using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Core;
using EVMETOR.Core.Utils;
using EVMETOR.Balance.AIBalance;
using EVMETOR.Balance.AIBalance.Evomotion;
using EVMETOR.Balance.AIBalance.Yoyo;

namespace EVMETOR.Balance
{
    /// <summary>
    /// PC秤的入口:按设置文件(程序目录下scale.ini的[scale]节)创建所选型号,转发称重、打印等操作。
    /// 设置项: model(型号类名,如EvmetorZQ)、port、baudrate、printer(1使用秤的打印机)、cashbox(1使用秤的钱箱)、cutpage(1打印后切纸)
    /// AI识别: ai(识别厂商:进化动力、由由科技)、vendor、product、deviceid、ailink(识别结果的最低可信度)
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

        /// <summary>
        /// AI秤共用的摄像头
        /// </summary>
        public static Utils.Camera AICamera { get; set; }

        /// <summary>
        /// AI秤上次看到的净重(用于判断上称、下称)
        /// </summary>
        public static decimal AILastWeightNet { get; set; }

        /// <summary>
        /// 最近一次读到的重量(GetWeight更新)
        /// </summary>
        public static EVMETORWeightData WeightData { get; set; } = new EVMETORWeightData();

        /// <summary>
        /// AI识别结果的最低可信度(设置项ailink,0时用0.3)
        /// </summary>
        public static decimal AIlink
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "ailink", "0", iniPath).TryDec(); }
        }

        /// <summary>
        /// AI识别模块的厂商名(设置项vendor)
        /// </summary>
        public static string Vendor
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "vendor", "", iniPath); }
        }

        /// <summary>
        /// AI识别模块的产品名(设置项product)
        /// </summary>
        public static string Product
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "product", "", iniPath); }
        }

        /// <summary>
        /// AI识别服务里本机的设备ID(设置项deviceid)
        /// </summary>
        public static string DeviceID
        {
            get { return IniFileHelper.GetLocalSysParam("scale", "deviceid", "", iniPath); }
        }

        /// <summary>
        /// 门店名称与联系人(由程序设置,AI识别服务登记门店时用)
        /// </summary>
        public static string BranchName { get; set; }

        public static string BranchContactName { get; set; }

        public static string BranchContactPhone { get; set; }

        /// <summary>
        /// 要同步到AI识别服务的商品(由程序设置)
        /// </summary>
        public static List<ItemInfo> SyncItems { get; set; }

        public static List<ItemInfo> GetSyncItem()
        {
            return SyncItems == null ? new List<ItemInfo>() : new List<ItemInfo>(SyncItems);
        }

        /// <summary>
        /// 打开AI识别的设置窗口(设置项ai:进化动力、由由科技);缺少识别所需文件时只提示
        /// </summary>
        public void SetSettings()
        {
            string ai = IniFileHelper.GetLocalSysParam("scale", "ai", "", iniPath).Trim();
            if (ai != "进化动力" && ai != "由由科技")
            {
                MessageBox.Show("未设置AI识别");
                return;
            }
            string msg = AIBalanceBase.CheckFiles(ai);
            if (!string.IsNullOrEmpty(msg))
            {
                MessageBox.Show(msg);
                return;
            }
            using (Form frm = ai == "进化动力" ? (Form)new EvomotionAISet() : new YoyoAISet())
                frm.ShowDialog();
        }

        public void Init()
        {
            if (_balance != null) _balance.Init();
        }

        public EVMETORWeightData GetWeight()
        {
            EVMETORWeightData data = _balance == null ? new EVMETORWeightData { _msg = "未设置PC秤" } : _balance.GetPCScaleWeight();
            if (data != null) WeightData = data;
            return data;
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
