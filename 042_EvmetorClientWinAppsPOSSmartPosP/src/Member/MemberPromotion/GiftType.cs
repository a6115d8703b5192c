/*
 * Gift kinds: Amount is 0 and the default, Rate 1, Define 2.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberPromotion
{
    /// <summary>
    /// 赞送类型
    /// </summary>
    public enum GiftType
    {
        Amount,
        Rate,
        Define = 2,
    }
}
