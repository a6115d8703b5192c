/*
 * Lists DeskFixed, SaleMoney and PeopleCount as 1 to 3; the default 0 matches no member.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BaseInfo.Premium
{

    public enum PremiumValueType {
        DeskFixed = 1,
        SaleMoney = 2,
        PeopleCount = 3
    }
}
