/*
 * Refund states: Empty is -99, None 0 and Refund 1; Refunded and NoRefund alias 1 and 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum RefundState
    {
        Empty = -99,
        None = 0,
        Refund = 1,
        Refunded = Refund,
        NoRefund = None,
    }
}
