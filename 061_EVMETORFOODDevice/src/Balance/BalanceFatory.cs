using System;
using System.Collections.Generic;

namespace EVMETOR.FOOD.Device.Balance
{
    /// <summary>
    /// 串口电子秤：当前秤的类型与串口设置，按类型取驱动，取重、去皮
    /// </summary>
    public static class BalanceFatory
    {
        /// <summary>是否开启串口重量采集</summary>
        public static bool IsOpen;
        /// <summary>当前秤类型</summary>
        public static BalanceType Balance = BalanceType.None;
        public static string PrinterPort = "COM1";
        public static int BaudRate = 2400;
        public static byte ByteSize = 8;
        public static byte StopBits = 1;
        public static char Cparity = 'E';
        public static bool Isps1xdCom;
        public static bool Isps1xdTest;

        private static readonly Dictionary<BalanceType, Func<BalanceBase>> drivers = new Dictionary<BalanceType, Func<BalanceBase>>
        {
            { BalanceType.None, () => new BNONE() },
            { BalanceType.A27E, () => new A27E() },
            { BalanceType.ACS15Ab, () => new ACS15Ab() },
            { BalanceType.ACS30AB, () => new ACS30AB() },
            { BalanceType.ACSAa5a, () => new ACSAa5a() },
            { BalanceType.ACSJJ, () => new ACSJJ() },
            { BalanceType.ACSSY, () => new ACSSY() },
            { BalanceType.ACS_150, () => new ACS_150() },
            { BalanceType.ACS_40D_XB, () => new ACS_40D_XB() },
            { BalanceType.ACS_FB_KVI, () => new ACS_FB_KVI() },
            { BalanceType.ACS_L, () => new ACS_L() },
            { BalanceType.DIBALG100, () => new DIBALG100() },
            { BalanceType.DIGI5800, () => new DIGI5800() },
            { BalanceType.DS2X, () => new DS2X() },
            { BalanceType.HBFH, () => new HBFH() },
            { BalanceType.JSCAHW15D, () => new JSCAHW15D() },
            { BalanceType.MS1300, () => new MS1300() },
            { BalanceType.MS1500, () => new MS1500() },
            { BalanceType.OS2X, () => new OS2X() },
            { BalanceType.PR_PLUS, () => new PR_PLUS() },
            { BalanceType.PR_PLUSOLD, () => new PR_PLUSOLD() },
            { BalanceType.PS1X, () => new PS1X() },
            { BalanceType.PS1XD, () => new PS1XD() },
            { BalanceType.TCS_15, () => new TCS_15() },
            { BalanceType.XK3190, () => new XK3190() },
        };

        /// <summary>
        /// 按类型取秤的驱动；没有驱动的类型返回null
        /// </summary>
        public static BalanceBase GetBll(BalanceType type)
        {
            Func<BalanceBase> create;
            return drivers.TryGetValue(type, out create) ? create() : null;
        }

        /// <summary>
        /// 所有秤的名称（设置界面的下拉列表）
        /// </summary>
        public static string[] GetListName()
        {
            List<string> names = new List<string>();
            foreach (Func<BalanceBase> create in drivers.Values)
            {
                string name = create().GetName();
                if (!names.Contains(name)) names.Add(name);
            }
            return names.ToArray();
        }

        /// <summary>
        /// 按秤的名称取类型；名称不认识时为None
        /// </summary>
        public static BalanceType GetEnums(string name)
        {
            foreach (KeyValuePair<BalanceType, Func<BalanceBase>> d in drivers)
            {
                if (d.Value().GetName() == name) return d.Key;
            }
            return BalanceType.None;
        }

        /// <summary>
        /// 打开当前串口设置取一次重量
        /// </summary>
        public static bool GetData(BalanceType type, ref decimal value)
        {
            BalanceBase balance = Open(type);
            if (balance == null) return false;
            try
            {
                string msg = string.Empty;
                return balance.GetData(ref value, ref msg);
            }
            finally
            {
                balance.Close();
            }
        }

        /// <summary>
        /// 打开当前串口设置去皮
        /// </summary>
        public static bool SetWieght(BalanceType type, ref string msg)
        {
            BalanceBase balance = Open(type);
            if (balance == null)
            {
                msg = "没有对应的秤！";
                return false;
            }
            try
            {
                bool ok = balance.SetWeight();
                msg = ok ? "去皮成功！" : "去皮失败！";
                return ok;
            }
            finally
            {
                balance.Close();
            }
        }

        private static BalanceBase Open(BalanceType type)
        {
            BalanceBase balance = GetBll(type);
            if (balance == null) return null;
            balance.Isps1xdCom = Isps1xdCom;
            balance.Isps1xdTest = Isps1xdTest;
            balance.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
            return balance;
        }
    }
}
