/*
 * Premium basis: fixed per desk (1), sale money (2), or people count (3); no member holds 0.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Premium
{
    public enum PremiumValueType
    {
        DeskFixed = 1,
        SaleMoney = 2,
        PeopleCount = 3
    }
}
