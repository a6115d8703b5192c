/*
 * Only two values exist, Precent (0) and Amount (1), and the other six names all alias one of
 * them.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum DiscountMode
    {
        Precent,
        Amount,
        Discount = Precent,
        ByMoney = Amount,
        DiscountAmount = Amount,
        ValueMode = Amount,
        Proportion = Precent,
        LasterMode = Precent,
    }
}
