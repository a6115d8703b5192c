/*
 * Staff roles numbered 0 to 2, with the EnumRemark labels waiter, marketer and salesperson.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum OperType
    {
        [EnumRemark("服务员")]
        Waiter,
        [EnumRemark("营销员")]
        Marker,
        [EnumRemark("推销员")]
        Saleter
    }
}
