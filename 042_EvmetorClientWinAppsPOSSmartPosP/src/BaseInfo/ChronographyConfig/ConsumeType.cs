/*
 * Five consumption kinds numbered 0 to 4, with no display text attached.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.ChronographyConfig
{
    public enum ConsumeType
    {
        LowestConsume = 0,
        HighestConsume = 1,
        TimePeriod = 2,
        Duration = 3,
        OnePrice = 4
    }
}
