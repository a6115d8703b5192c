/*
 * Deposit states: 0 to 4 carry EnumRemark labels (fully paid, partly paid, fully refunded,
 * completed, partly refunded), and 有效, 转入, 转出 and 作废 follow at 5 to 8 without labels.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    using Evmetor.Client.WinApps.POS.Common;

    public enum DepositStatus
    {
        [EnumRemark("全部支付")]
        Paid,
        [EnumRemark("部分支付")]
        PartPaid,
        [EnumRemark("全退")]
        Refunded,
        [EnumRemark("已完成")]
        Completed,
        [EnumRemark("部分退")]
        PartRefunded,
        有效 = 5,
        转入 = 6,
        转出 = 7,
        作废 = 8,
    }
}
