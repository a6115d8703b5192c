/*
 * A deposit belongs to a normal bill (0) or a booking bill (1), per the EnumRemark labels.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum DepositBillType
    {
        [EnumRemark("普通单据")]
        Bill,
        [EnumRemark("预订单据")]
        SubBill
    }
}
