/*
 * Why a discount applies; None (0) is the default, then Member through Reward are 1 to 4.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum DiscountReason
    {
        None,
        Member,
        Promotion,
        Manual,
        Reward
    }

}
