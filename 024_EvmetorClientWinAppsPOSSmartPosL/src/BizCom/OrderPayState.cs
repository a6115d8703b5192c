/*
 * Order payment states: UnPay 0 (the default), Pay 1, Refund 2, and Empty 99.
 */
namespace Evmetor.Client.WinApps.POS.SmartPos.LocalMode.BizCom
{
    public enum OrderPayState
    {
        UnPay = 0,
        Pay = 1,
        Refund = 2,
        Empty=99
    }

}
