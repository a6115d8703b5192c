/*
 * Sale operation phases numbered 0 to 2: none, operating and accounting.
 */
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    public enum SaleOperateState
    {
        None,
        Operating,
        Accounting
    }
}
