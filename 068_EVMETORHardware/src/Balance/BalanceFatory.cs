namespace EVMETOR.Hardware.Balance
{
    /// <summary>
    /// 电子秤的公共设置与日志
    /// </summary>
    public static class BalanceFatory
    {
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
