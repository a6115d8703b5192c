using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.PayMode;

namespace Evmetor.Client.WinApps.POS.SysBase.SysCtrls.Payment
{
    /// <summary>
    /// 自助收银的支付（支付方式分组5）：与自定义支付相同，标题为支付方式名称
    /// </summary>
    public class FrmSelfTicker : FrmNewCustom
    {
        /// <summary>支付方式</summary>
        public PayModeData payMode;

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (payMode != null)
            {
                lblTitle.Text = payMode.PayModeName;
            }
        }
    }
}
