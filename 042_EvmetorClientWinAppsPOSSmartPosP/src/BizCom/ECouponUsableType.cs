/*
 * Byte-sized usable-time rule: unlimited (0) or appointed dates (1); None and AllDayWeek alias 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum ECouponUsableType : byte
    {
        Unlimited = 0,
        AppointDate = 1,
        /// <summary>
        /// 不限时段（Unlimited 的另一名称）
        /// </summary>
        None = Unlimited,
        AllDayWeek = Unlimited
    }
}
