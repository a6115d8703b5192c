/*
 * Declares byte-sized status and type codes for mobile orders and payments. Some members are
 * aliases that share another member's value, for example Finish with CheckOut and Cash with
 * Offline, so comparisons cannot tell them apart.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalDAL.Mobile
{
    /// <summary>
    /// 付款状态
    /// </summary>
    public enum PayStatus : byte
    {
        NoPay = 0,

        Pay = 1,
        未支付 = 2,
        已支付 = 3,

    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum MOrderStatus : byte
    {
        Unanswered = 0,

        CheckOut = 1,

        Refusal = 2,

        Receipt = 3,

        Refund = 4,

        UserCanceled = 5,

        AutoCanceled = 6,
        拒绝订单 = 7,
        服务器已接单 = 8,
        已结账 = 9,
        厨房已确认 = 10,
        已退款 = 11,
        新建 = 12,
        挂账 = 13,
        outbiz_cancel = 14,
        /// <summary>
        /// Aliases of CheckOut and Refund, so converting the byte value back to a name may give
        /// either member.
        /// </summary>
        Finish = CheckOut,
        Returned = Refund,
    }

    /// <summary>
    /// 付款类型
    /// </summary>
    public enum PayType : byte
    {
        Empty = 0,

        Offline = 1,

        AliPay = 4,

        Weixin = 7,

        ZalreNo_Wx = 8,

        ZalreNo_Ali = 9,
        阿里 = 10,
        Other = 11,
        AlreadyPay = 12,
        TuidanyuanJia = 13,
        /// <summary>
        /// Xianjin and Cash both equal Offline (1), and the last three aliases reuse the values 9,
        /// 8 and 7.
        /// </summary>
        Xianjin = Offline,
        Cash = Offline,
        GoeasyAliPay = ZalreNo_Ali,
        GoeasyWxPay = ZalreNo_Wx,
        WeChat = Weixin,
    }
}
