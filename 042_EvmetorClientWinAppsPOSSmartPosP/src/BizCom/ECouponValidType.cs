/*
 * Byte-sized validity rule: Custom (0) or FixedDate (1); LimitTime, TimeSpan, Relative and
 * DayCount all alias Custom.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ECouponValidType : byte
    {
        Custom = 0,
        FixedDate = 1,
        /// <summary>
        /// 领取后若干天有效（Custom 的另一名称）
        /// </summary>
        LimitTime = Custom,
        TimeSpan = Custom,
        Relative = Custom,
        DayCount = Custom
    }
}
