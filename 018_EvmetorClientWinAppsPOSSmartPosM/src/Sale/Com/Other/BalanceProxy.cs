using System;
using System.Collections.Generic;
using System.IO.Ports;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Base;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Helper;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.PricingScale.Scale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.PricingScale.Scale;
using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.SystemParm;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.Other
{
    /// <summary>
    /// 计价秤：按类型取驱动，秤的名称列表，串口设置（系统参数 Pricingscale*），取一次重量
    /// </summary>
    public static class BalanceProxy
    {
        /// <summary>是否启用取重</summary>
        public static bool IsOpen;
        public static string PrinterPort = "COM1";
        public static int BaudRate = 9600;
        public static byte ByteSize = 8;
        public static byte StopBits = 1;
        public static char Cparity = 'N';

        private static readonly Dictionary<BalanceType, Func<BalanceBase>> drivers = new Dictionary<BalanceType, Func<BalanceBase>>
        {
            { BalanceType.DS788DIGI, () => new DS788DIGI() },
            { BalanceType.DS781DIGI, () => new DS781DIGI() },
            { BalanceType.DIGI5800, () => new DIGI5800() },
            { BalanceType.ACSAa5a, () => new ACSAa5a() },
            { BalanceType.ACSAa5a30, () => new ACSAa5a30KG() },
            { BalanceType.ACS15Ab, () => new ACS15Ab() },
            { BalanceType.ACSSY, () => new ACSSY() },
            { BalanceType.DIBALG100, () => new DIBALG100() },
            { BalanceType.DS1X, () => new DS1X() },
            { BalanceType.DS2X, () => new DS2X() },
            { BalanceType.ECOASIA, () => new ECOASIA() },
            { BalanceType.HBFH, () => new HBFH() },
            { BalanceType.OS2CX, () => new OS2CX() },
            { BalanceType.PS1XD, () => new PS1XD() },
            { BalanceType.PS1X, () => new PS1X() },
            { BalanceType.ACSJJ, () => new ACSJJ() },
            { BalanceType.BizerXC100, () => new BizerXC100Scale() },
            { BalanceType.JSCAHW15D, () => new JSCAHW15D() },
            { BalanceType.ACSATP15, () => new ACSATP15() },
            { BalanceType.FoxIII, () => new Fox_III() },
            { BalanceType.TTL10B_PC15, () => new TTL10B_PC15() },
            { BalanceType.TCS_1530, () => new TCS_1530() },
            { BalanceType.SF_15H, () => new SF_15H() },
            { BalanceType.LF_ACS_C2, () => new LF_ACS_C2() },
            { BalanceType.ZS_COM01, () => new ZS_COM01() },
            { BalanceType.OS2X, () => new OS2X() },
            { BalanceType.SISSZKYT_ACS373, () => new SISSZKYT_ACS373() },
        };

        /// <summary>
        /// 读取计价秤的系统参数
        /// </summary>
        public static void InitFace()
        {
            IsOpen = SystemParmProxy.GetValue("PricingscaleGetWgt", "N").Equals("Y");
            PrinterPort = SystemParmProxy.GetValue("PricingscalePort", "COM1");
            BaudRate = int.Parse(SystemParmProxy.GetValue("PricingscaleBaudRate", "9600"));
            ByteSize = byte.Parse(SystemParmProxy.GetValue("PricingscaleByteSize", "8"));
            StopBits = byte.Parse(SystemParmProxy.GetValue("PricingscaleStopBits", "1"));
            Cparity = char.Parse(SystemParmProxy.GetValue("PricingscaleCparity", "N"));
        }

        /// <summary>
        /// 按类型取秤的驱动；无取重或没有驱动的类型返回null
        /// </summary>
        public static BalanceBase GetBll(BalanceType type)
        {
            Func<BalanceBase> create;
            return drivers.TryGetValue(type, out create) ? create() : null;
        }

        /// <summary>
        /// 秤的名称（设置界面的下拉列表），第一项为无取重
        /// </summary>
        public static List<string> GetName()
        {
            List<string> names = new List<string> { nameof(BalanceType.NONE) };
            foreach (Func<BalanceBase> create in drivers.Values)
            {
                names.Add(create().GetName());
            }
            return names;
        }

        /// <summary>
        /// 按秤的名称取类型；名称不认识时为无取重
        /// </summary>
        public static BalanceType GetEnums(string name)
        {
            foreach (KeyValuePair<BalanceType, Func<BalanceBase>> d in drivers)
            {
                if (d.Value().GetName() == name) return d.Key;
            }
            return BalanceType.NONE;
        }

        /// <summary>
        /// 本机的串口
        /// </summary>
        public static string[] GetListPost()
        {
            return SerialPort.GetPortNames();
        }

        /// <summary>
        /// 响应时间（毫秒）
        /// </summary>
        public static string[] GetResponseTimes()
        {
            return new string[] { "100", "200", "300", "500", "1000" };
        }

        /// <summary>
        /// 按当前串口设置打开秤取一次重量
        /// </summary>
        public static bool GetData(BalanceType type, out decimal wgt, out bool durableFlag)
        {
            wgt = 0;
            durableFlag = false;
            BalanceBase balance = GetBll(type);
            if (balance == null) return false;
            try
            {
                SerialPortFixer.Execute(PrinterPort);
                balance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                string msg = string.Empty;
                return balance.GetData(ref wgt, ref msg, ref durableFlag);
            }
            finally
            {
                balance.Close();
            }
        }
    }
}
