namespace EVMETOR.Client.Common
{
    /// <summary>
    /// Z7话机配置信息
    /// </summary>
    public class Z7Info
    {
        /// <summary>
        /// 服务器IP
        /// </summary>
        public string IpAddress { get; set; }
        /// <summary>
        /// 端口
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// 话机的登陆号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// 密钥的字符串
        /// </summary>
        public string Key { get; set; }
    }
}
