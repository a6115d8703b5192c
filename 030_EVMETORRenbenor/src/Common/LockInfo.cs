// Stand-in for the dongle check (the hardware key read through the native IssPos.dll, which
// cannot be had here). It stays in force and ALWAYS REFUSES: CheckLock never returns 0 (pass),
// no dongle is ever found and no registration or delay code is ever accepted.
using System;
using System.Text;

namespace EVMETOR.Renbenor.Common
{
    /// <summary>
    /// 加密狗信息 (stand-in: no dongle is present, every check refuses)
    /// </summary>
    public static class LockInfo
    {
        /// <summary>CheckLock result: no dongle found.</summary>
        public const int NoDongle = 1;

        public static string LockNo { get; private set; } = string.Empty;
        public static string SerisNo { get; private set; } = string.Empty;
        public static string UserNo { get; private set; } = string.Empty;
        public static string UserNum { get; private set; } = string.Empty;
        public static string RegDate { get; private set; } = string.Empty;
        public static string Region { get; private set; } = string.Empty;
        public static string AngetsName { get; private set; } = string.Empty;
        public static bool IsDemo { get { return false; } }
        public static bool IsPrintUerNo { get { return false; } }

        /// <summary>
        /// 检查加密狗: 0 = pass, 2 = unregistered, other = failure. Always refuses here.
        /// </summary>
        public static int CheckLock(bool isConnected)
        {
            return NoDongle;
        }

        public static bool GetDongleInfo()
        {
            return false;
        }

        /// <summary>注册文件/注册号: &gt; 0 = accepted; always refused here.</summary>
        public static int URF(int type, string registerNo)
        {
            return 0 - NoDongle;
        }

        /// <summary>延期码: 0 = accepted; always refused here.</summary>
        public static int URD(string delayCode)
        {
            return NoDongle;
        }

        public static string GetWebInfo(string webPass)
        {
            return string.Empty;
        }

        public static int checkSX3500(int port, long baud)
        {
            return LockFunc.checkSX3500(port, baud);
        }

        public static string DesEncrypt(string source)
        {
            if (string.IsNullOrEmpty(source)) return string.Empty;
            StringBuilder sb = new StringBuilder(200);
            return LockFunc.desEncrypt(source, sb, 200) ? sb.ToString() : string.Empty;
        }

        public static string DesDerypt(string source)
        {
            if (string.IsNullOrEmpty(source)) return string.Empty;
            StringBuilder sb = new StringBuilder(200);
            return LockFunc.desDerypt(source, sb, 200) ? sb.ToString() : string.Empty;
        }
    }
}
