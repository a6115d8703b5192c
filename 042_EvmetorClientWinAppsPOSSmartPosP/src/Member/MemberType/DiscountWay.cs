/*
 * Member discount methods stored in one byte: VIP rate 0, VIP price 1, unit price 2.
 */
using Evmetor.Client.WinApps.POS.Common;

namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.MemberType
{
    /// <summary>
    /// 折扣方式
    /// </summary>
    public enum DiscountWay : byte
    {
        VipRate = 0,
        VipPrice = 1,
        Unitprice = 2,
    }

}
