namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// General API result. Data2 is only used when a call returns a second value, and both fields
    /// need casting.
    /// </summary>
    public class XiaoXiangApiResult
    {
        /// <summary>
        /// 请求状态
        /// </summary>
        public bool State { get; set; }
        /// <summary>
        /// 提示信息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// 请求错误代码
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public object Data { get; set; }
        /// <summary>
        /// 返回值2（有些接口需要返回2个值）
        /// </summary>
        public object Data2 { get; set; }
    }
}
