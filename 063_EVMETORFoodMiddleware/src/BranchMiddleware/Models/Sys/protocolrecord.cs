namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Sys
{
    /// <summary>
    /// Holds per-operator agreement numbers. All fields are strings and start null.
    /// </summary>
    public class protocolrecord
    {

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperId { get; set; }
        /// <summary>
        /// APP协议编号
        /// </summary>
        public string YSLink { get; set; }
        /// <summary>
        /// 电子协议编号
        /// </summary>
        public string YSVerision { get; set; }

        /// <summary>
        /// 电子协议2编号
        /// </summary>
        public string YSVerision2 { get; set; }
    }
}
