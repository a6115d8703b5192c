namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// 线上会员营销返回
    /// </summary>
    public class XiaoxiangOnlineApiResult
    {
        /// <summary>
        /// 返回代码:1000.操作成功;1010.验证失败;2000.未知系统错误;
        /// </summary>
        public string return_code { get; set; }
        /// <summary>
        /// 返回消息：成功描述/错误描述
        /// </summary>
        public string return_msg { get; set; }
    }
}
