namespace EVMETOR.Core.Utils
{
    /// <summary>
    /// 与PB程序兼容的加解密(由加密锁SDK完成)
    /// </summary>
    public static class SIEncrypt
    {
        public static string pbEncrypt(string str)
        {
            return ServerUtils.pbEncrypt(str);
        }

        public static string pbDecrypt(string str)
        {
            return ServerUtils.pbDecrypt(str);
        }

        /// <summary>
        /// 解密会员账户金额(空值为0)
        /// </summary>
        public static decimal MdecryptForVip(string sourceValue)
        {
            if (string.IsNullOrWhiteSpace(sourceValue))
            {
                return 0M;
            }
            return ServerUtils.AmountDecrypt(sourceValue);
        }

        /// <summary>
        /// 加密(经加密锁SDK)
        /// </summary>
        public static string PriradexEncrypt(string sourceValue)
        {
            return ServerUtils.PriradexEncrypt(sourceValue);
        }

        /// <summary>
        /// 解密(经加密锁SDK)
        /// </summary>
        public static string PriradexDecrypt(string sourceValue)
        {
            return ServerUtils.PriradexDecrypt(sourceValue);
        }
    }
}
