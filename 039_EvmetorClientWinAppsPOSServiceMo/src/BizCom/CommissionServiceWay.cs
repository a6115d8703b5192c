/*
 * Byte-backed commission method; each member's Description attribute holds its display text.
 */
using System.ComponentModel;

namespace Evmetor.Client.WinApps.POS.ServiceMode.BizCom
{
    /// <summary>
    /// 提成方式
    /// </summary>
    public enum CommissionServiceWay : byte
    {
        [Description("无提成")]
        None = 0,
        /// <summary>
        /// 定额
        /// </summary>
        [Description("定额")]
        Amt,
        /// <summary>
        /// Members without explicit values number on from None = 0, so Amt is 1, AfterDisCount is 2
        /// and BeforeDisCount is 3.
        /// </summary>
        [Description("折后比例提成")]
        AfterDisCount,
        [Description("折前比例提成")]
        BeforeDisCount
    }
}
