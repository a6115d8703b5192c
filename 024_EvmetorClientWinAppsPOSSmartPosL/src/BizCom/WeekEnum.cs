/*
 * Weekday bit flags stored in a byte, from Sunday 1 to Saturday 64; AllWeek is 127, all seven bits
 * set.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom {
    public enum WeekEnum : byte {
        AllWeek = 127,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
