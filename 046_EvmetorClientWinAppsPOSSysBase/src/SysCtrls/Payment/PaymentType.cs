namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 支付方式分组（Payments.PaymentType，PayModeData.Group）：0 常规，1 其他，2 优惠券，4 移动支付，5 自助，余下的 3 为银联
    /// </summary>
    public enum PaymentType
    {
        Unionpay = 3
    }
}
