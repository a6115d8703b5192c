namespace Evmetor.Client.WinApps.POS.Common
{
    /// <summary>
    /// 运行期全局参数：登录握手时取得的推送服务器，和称的选项
    /// </summary>
    public static class GParam
    {
        /// <summary>
        /// 推送服务器（RabbitMQ，host:port）
        /// </summary>
        public static string RabbitPushServer { get; set; } = string.Empty;

        /// <summary>
        /// 推送服务器用户名
        /// </summary>
        public static string PushServerUserName { get; set; } = string.Empty;

        /// <summary>
        /// 推送服务器密码
        /// </summary>
        public static string PushServerPassword { get; set; } = string.Empty;

        /// <summary>
        /// DIBAL G100 称是否持久保存下发的数据
        /// </summary>
        public static bool G100_use_durableFlag { get; set; }
    }
}
