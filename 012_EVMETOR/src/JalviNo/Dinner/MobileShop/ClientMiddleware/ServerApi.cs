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
        /// 读加密锁的锁号和授权码；授权码须经加密锁 SDK 读出，本机没有，为空
        /// </summary>
        public static void doGetLockInfo(out string lockSerialNum, out string softChipList)
        {
            lockSerialNum = ServerUtils.GetDogId();
            softChipList = string.Empty;
        }

        /// <summary>
        /// 核对移动设备的注册码(由加密锁授权)；本机没有加密锁授权，一律不通过
        /// </summary>
        public static bool checkRegCode(int type, string strRegPad, string lockSerialNo, out int regNum)
        {
            regNum = 0;
            return false;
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
