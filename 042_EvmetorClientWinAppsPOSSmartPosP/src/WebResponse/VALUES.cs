namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.WebResponse
{
    /// <summary>
    /// Result codes compared with ApiResponse.Code.
    /// </summary>
    public class VALUES
    {
        /// <summary>
        /// 成功
        /// </summary>
        public const int SUCCESS = 0;

        /// <summary>
        /// 失败
        /// </summary>
        public const int FAILED = 1;

    }
}
