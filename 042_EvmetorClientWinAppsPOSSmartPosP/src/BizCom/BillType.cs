/*
 * Bill kinds numbered 0 to 2: dine-in, takeaway and self-take.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum BillType
    {
        DineIn = 0,
        Takeaway = 1,
        SelfTake = 2
    }
}
