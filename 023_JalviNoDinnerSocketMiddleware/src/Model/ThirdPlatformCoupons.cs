using System.Collections.Generic;

namespace JalviNo.Dinner.SocketMiddleware.Model
{
    /// <summary>
    /// 第三方平台代金券:结账(CheckOutSum)时一并付来的美团券与抖音券
    /// </summary>
    public class ThirdPlatformCoupons
    {
        public List<MeiTuanCoupon> MeiTuanCoupon { get; set; }

        public List<TikTokCoupon> tiktoktickets { get; set; }
    }

    /// <summary>
    /// 美团代金券:券码、购买价、结算价、抵扣金额
    /// </summary>
    public class MeiTuanCoupon
    {
        public string code { get; set; }
        public string buyPrice { get; set; }
        public string settlePrice { get; set; }
        public string realamount { get; set; }
    }

    /// <summary>
    /// 抖音代金券:抵扣金额
    /// </summary>
    public class TikTokCoupon
    {
        public string Amount { get; set; }
    }
}
