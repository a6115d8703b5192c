using System;

namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 电子秤的公共设置与日志
    /// </summary>
    public static class BalanceFatory
    {
        /// <summary>
        /// 使用新版计价秤Api(EVMETOR.Balance)而不是下面的串口秤
        /// </summary>
        public static bool ISUseSacleApi;

        /// <summary>
        /// 设定的串口秤及其串口参数
        /// </summary>
        public static BalanceType Balance = BalanceType.NONE;
        public static string PrinterPort = "COM1";
        public static int BaudRate = 2400;
        public static byte ByteSize = 8;
        public static byte StopBits = 1;
        public static char Cparity = 'E';

        /// <summary>
        /// 界面显示重量(设了秤)
        /// </summary>
        public static bool IsDisplayWgt;

        private static BalanceBase Create(BalanceType type)
        {
            switch (type)
            {
                case BalanceType.ACSAa5a: return new ACSAa5a();
                case BalanceType.ACSAa5a30: return new ACSAa5a_30();
                case BalanceType.ACS15Ab: return new ACS15Ab();
                case BalanceType.ACSSY: return new ACSSY();
                case BalanceType.ECOASIA: return new ECOASIA();
                case BalanceType.HBFH: return new HBFH();
                case BalanceType.OS2CX: return new OS2CX();
                case BalanceType.PS1XD: return new PS1XD();
                case BalanceType.PS1X: return new PS1X();
                case BalanceType.ACSJJ: return new ACSJJ();
                case BalanceType.YS_C_138: return new YS_C_138();
                case BalanceType.XK3190_A12E: return new XK3190_A12E();
                case BalanceType.ACS6WAN: return new ACS6WAN();
                default: return null;
            }
        }

        /// <summary>
        /// 设置里保存的秤名(秤自己的名称或类型名)对应的类型,没有时为 NONE
        /// </summary>
        public static BalanceType GetEnums(string name)
        {
            name = (name ?? string.Empty).Trim();
            foreach (BalanceType type in Enum.GetValues(typeof(BalanceType)))
            {
                BalanceBase scale = Create(type);
                if ((scale != null && scale.GetName() == name) || string.Equals(type.ToString(), name, StringComparison.OrdinalIgnoreCase))
                {
                    return type;
                }
            }
            return BalanceType.NONE;
        }

        /// <summary>
        /// 按上面的串口参数打开秤读一次重量;没有该秤的驱动、串口打不开或秤没给出重量时为 false
        /// </summary>
        public static bool GetData(BalanceType type, out decimal weight)
        {
            weight = 0;
            BalanceBase scale = Create(type);
            if (scale == null)
            {
                return false;
            }
            try
            {
                scale.Open(PrinterPort, BaudRate, Cparity, ByteSize, StopBits);
                string msg = string.Empty;
                bool read = scale.GetData(ref weight, ref msg);
                if (!read && !string.IsNullOrEmpty(msg))
                {
                    WriteBalanceLog(msg);
                }
                return read;
            }
            catch (Exception ex)
            {
                WriteBalanceLog(ex.Message);
                return false;
            }
            finally
            {
                scale.Close();
            }
        }

        /// <summary>
        /// 读数线程式的秤(真普1254)的读数;它的驱动不在本源码中,所以读不到重量(false, 0)。
        /// 第一个参数调用方传 false,其含义源码未示。
        /// </summary>
        public static bool GetWanData(bool flag, BalanceType type, out decimal weight)
        {
            return GetData(type, out weight);
        }

        /// <summary>
        /// 顶尖OS2CX读数间隔(毫秒),未设置(0)时由秤取默认值
        /// </summary>
        public static int DingJian_OS2CX_ReadDataRate { get; set; }

        /// <summary>
        /// 写入称重日志
        /// </summary>
        public static void WriteBalanceLog(string msg)
        {
            Config.Log("[电子秤] " + msg);
        }

        /// <summary>
        /// 记录秤返回的原始重量数据
        /// </summary>
        public static void WritrBalanceWeighValue(string balanceName, string value)
        {
            Config.Log(string.Format("[电子秤] {0} 读数:{1}", balanceName, value));
        }
    }
}
