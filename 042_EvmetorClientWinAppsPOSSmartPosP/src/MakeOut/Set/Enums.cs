/*
 * Second-screen content types and order sort priorities; Custom aliases AddVegetables, both 1.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.MakeOut.Set
{
    public enum SecondScreenType
    {
        CallNum,
        Table
    }
    public enum MakeOutSortPriority
    {
        Duration,
        AddVegetables,
        Custom = AddVegetables
    }
}
