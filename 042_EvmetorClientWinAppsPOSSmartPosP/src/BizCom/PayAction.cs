/*
 * Payment row kinds with values 0 to 21 and no gaps; after Refund, every name except
 * SingleDiscount, Member and Increment aliases an earlier value.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum PayAction
    {
        Pay = 0,
        Round = 1,
        Change = 2,
        Free = 3,
        ODD = 4,
        /// <summary>
        /// 应收缴款
        /// </summary>
        YingShouJiaoKuan = 5,
        /// <summary>
        /// 应收返款
        /// </summary>
        YingShouFanKuan = 6,
        SplitFund = 7,
        Payment = 8,
        Charge = 9,
        在线付款 = 10,
        普通付款 = 11,
        /// <summary>
        /// WipeZero (12) is separate from ODD (4), which 抹零 and lowercase pay both alias.
        /// </summary>
        WipeZero = 12,
        TurnOver = 13,
        Give = 14,
        BankPay = 15,
        CouponPay = 16,
        SinceForward = 17,
        /// <summary>
        /// 退款
        /// </summary>
        Refund = 18,
        退款 = Refund,
        /// <summary>
        /// 收款（Pay 的另一名称）
        /// </summary>
        Collect = Pay,
        /// <summary>
        /// 服务费、抹零的抵消行（整单退时冲回，不原路退）
        /// </summary>
        pay = ODD,
        /// <summary>
        /// 原路退回的支付行：付款本身
        /// </summary>
        refund = Pay,
        抹零 = ODD,
        REAL_CHANGE = Change,
        Collectionc = Pay,
        Common = Pay,
        OnlinePayMobile = 在线付款,
        onLine = 在线付款,
        /// <summary>
        /// onLineBack shares 10 with 在线付款, OnlinePayMobile and onLine, so a back row cannot be told
        /// apart by value.
        /// </summary>
        onLineBack = 在线付款,
        HM = Payment,
        ChangePay = Change,
        /// <summary>
        /// 单品折扣（会员电子券、积分兑换的单品折扣）
        /// </summary>
        SingleDiscount = 19,
        /// <summary>
        /// 会员优惠
        /// </summary>
        Member = 20,
        /// <summary>
        /// 补款
        /// </summary>
        Increment = 21,
        Coupon = CouponPay,
        /// <summary>
        /// Decrement aliases Refund (18), while Increment has its own value, 21.
        /// </summary>
        Decrement = Refund,
    }
}
