namespace EVMETOR.Middleware.Models.Sys
{
    public class protocolrecord
    {
        /// <summary>
        /// 接收协议人
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// APP点单那边打开协议文档的链接
        /// </summary>
        public string YSLink { get; set; }
        /// <summary>
        /// APP点单那边打开协议文档的版本
        /// </summary>
        public string YSVerision { get; set; }
        /// <summary>
        /// APP点单那边打开协议文档的版本
        /// </summary>
        public string YSVerision2 { get; set; }
    }
}
