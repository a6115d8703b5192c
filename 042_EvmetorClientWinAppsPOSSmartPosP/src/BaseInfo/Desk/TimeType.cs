/*
 * Day parts 0 to 4; All, 即将到期, Default and 全部 all share -99.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Desk
{
    public enum TimeType
    {
        All = -99,
        即将到期 = All,
        Morn = 0,
        After = 1,
        AfterTea = 2,
        Night = 3,
        LateNight = 4,
        Default = All,
        全部 = All,
    }
}
