/*
 * Two amount bases, original (0) or sale (1), for the low-consumer rule.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.DeskArea
{
    public enum LowConsumerType
    {
        OriginaAmount = 0,
        SaleAmount = 1
    }
}
