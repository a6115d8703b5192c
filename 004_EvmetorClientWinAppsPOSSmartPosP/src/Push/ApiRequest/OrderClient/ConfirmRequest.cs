namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// Order confirmation; dish lines, memos and member data travel as JSON strings, not typed
    /// objects.
    /// </summary>
    public class ConfirmRequest : BaseApiRequest
    {
        public ConfirmRequest() { }

        /// <summary>
        /// 订单账单表
        /// </summary>
        public string midDishDetailJson { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string midMemosJson { get; set; }

        /// <summary>
        /// 会员信息
        /// </summary>
        public string memberJson { get; set; }

        /// <summary>
        /// 就餐人数
        /// </summary>
        public int int_people { get; set; }

        /// <summary>
        /// Operator code, sent as a plain string with no check here.
        /// </summary>
        public string empno { get; set; }

        /// <summary>
        /// 一键点上传的账单号
        /// </summary>
        public string uid { get; set; }
        /// <summary>
        /// 会员注册的电话号码
        /// </summary>
        public string phoneno { get; set; }
        /// <summary>
        /// 会员的微信openid
        /// </summary>
        public string openid { get; set; }
    }
}
