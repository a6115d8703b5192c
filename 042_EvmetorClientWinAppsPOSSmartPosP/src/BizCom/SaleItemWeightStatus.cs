/*
 * Weighing states of a sale item: none (0), waiting (1), finished (2) and confirmed (3); every
 * later name aliases 0, 1 or 2, never Confirmed.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum SaleItemWeightStatus
    {
        None = 0,
        WaitWeight = 1,
        FinishWeight = 2,
        Confirmed = 3,
        已称重未确认 = FinishWeight,
        ExistWeight = WaitWeight,
        Old = WaitWeight,
        未称 = WaitWeight,
        IsWeight = FinishWeight,
        Weight = FinishWeight,
        已称 = FinishWeight,
        Format = FinishWeight,
        Not = None,
        待称重 = WaitWeight,
    }
}
