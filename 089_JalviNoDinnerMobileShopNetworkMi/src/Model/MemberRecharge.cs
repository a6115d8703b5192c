using System;

namespace JalviNo.Dinner.MobileShop.NetworkMiddleware.Model
{
    /// <summary>
    /// 会员充值模型
    /// </summary>
    public class MemberRecharge
    {
        /// <summary>
        /// 设备Id
        /// </summary>
        public string uuid { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public string rechargeAmount { get; set; }

        /// <summary>
        /// 会员号
        /// </summary>
        public String memberNo { get; set; }

        /// <summary>
        /// 充值方案
        /// </summary>
        public string planid { get; set; }

        /// <summary>
        /// 支付方式
        /// </summary>
        public string paymode { get; set; }

        /// <summary>
        /// 支付方式代码
        /// </summary>
        public string payCode { get; set; }

        /// <summary>
        /// 操作员编码
        /// </summary>
        public string operId { get; set; }
     }
}
