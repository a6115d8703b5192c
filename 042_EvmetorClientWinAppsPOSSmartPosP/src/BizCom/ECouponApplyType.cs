/*
 * Byte-sized item scope of an e-coupon: unlimited (0), some items usable (1), or some items not
 * usable (2).
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ECouponApplyType : byte
    {
        Unlimited = 0,
        PartOfItemAble = 1,
        PartOfItemEnable = 2,
        /// <summary>
        /// 不限商品、部分商品可用、部分商品不可用（Unlimited、PartOfItemAble、PartOfItemEnable 的另一名称）
        /// </summary>
        None = Unlimited,
        CanUse = PartOfItemAble,
        CanNotUse = PartOfItemEnable,
        /// <summary>
        /// Part and Rest alias 1 and 2 as well, so three names reach each non-zero value.
        /// </summary>
        Part = PartOfItemAble,
        Rest = PartOfItemEnable
    }
}
