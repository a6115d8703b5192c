namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 自定义支付（支付页以外的支付列表，可无订单）：同 FrmNewCustom
    /// </summary>
    public class FrmCustom : FrmNewCustom
    {
    }
}
