/*
 * Call result codes. FAILED equals the Code of 1 that the ApiResponse constructor sets by default.
 */
namespace Evmetor.Client.WinApps.POS.ServiceMode.Common
{
    public class VALUES
    {
        /// <summary>
        /// 调用成功
        /// </summary>
        public const int SUCCESS = 0;
        public const int FAILED = 1;
    }
}
