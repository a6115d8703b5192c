using EVMETOR.Core.Utils;

namespace JalviNo.Dinner.MobileShop.ClientMiddleware
{
    /// <summary>
    /// 移动POS服务端的加密锁接口：锁状态和密码解密经 048 的 ServerUtils（加密锁 SDK，本机无锁时一律拒绝）
    /// </summary>
    public static class ServerApi
    {
        /// <summary>
        /// 当前锁是否是演示锁
        /// </summary>
        public static bool IsDemoForNORVANIX()
        {
            return ServerUtils.IsDemoNew();
        }

        /// <summary>
        /// 当前锁是否是注册锁
        /// </summary>
        public static bool IsRegistedForNORVANIX()
        {
            return ServerUtils.IsRegistedNew();
        }

        /// <summary>
        /// 用加密锁解密（操作员密码）
        /// </summary>
        public static string PriradexDecrypt(string source)
        {
            return ServerUtils.PriradexDecrypt(source);
        }

        /// <summary>
        /// 向授权服务登记设备；授权服务在本机没有，一律拒绝（不登记）
        /// </summary>
        public static bool AddDevice(string deviceId, string deviceType, string deviceName, string version)
        {
            return false;
        }
    }
}
