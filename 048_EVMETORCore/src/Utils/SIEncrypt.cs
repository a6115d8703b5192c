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
    }
}
