/*
 * Shows the payment-result mask form and, when the ClosePay setting turns auto-close on, closes it
 * once after the configured number of seconds. On load the setting is read: a time under one
 * second closes the form at once, otherwise a one-shot timer is started whose callback closes the
 * form on the UI thread.
 */
using System;
using System.Timers;
using System.Windows.Forms;

using Microsoft.WinControls.Base;

using Evmetor.Client.WinApps.POS.SmartPosPro.Proxy.Setting.OtherSetting;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Payment.Main.Common
{
	/// <summary>
	/// 支付完后跳转窗体
	/// </summary>
	public partial class FrmPayWait : FlatMaskBase
    {
        OtherSettingProxy m_OtherProxy = new OtherSettingProxy("ClosePay");
        public System.Windows.Forms.Timer m_close;
        public FrmPayWait()
		{

			this.InitializeComponent();
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
            ShowData();
          
        }

        private void ShowData()
        {
            
        }

        private void InitFace()
        {
            // With auto-close on, a time under one second closes the form during load.
            if (m_OtherProxy.ClosePay.IsClosePayViewEnabled && m_OtherProxy.ClosePay.ClosePayTime < 1)
            {
                this.Close();
                return;
            }
            if (m_OtherProxy.ClosePay.IsClosePayViewEnabled)
            {
                // ClosePayTime is in seconds and the timer takes milliseconds, so a setting of 3
                // gives 3000; AutoReset false makes Elapsed fire a single time instead of every
                // interval.
                System.Timers.Timer timer = new System.Timers.Timer(m_OtherProxy.ClosePay.ClosePayTime * 1000) { AutoReset = false };
                timer.Elapsed += Elapsed;
                timer.Start();
            }
        }

        void Elapsed(object sender, ElapsedEventArgs e)
        {
            // With no synchronizing object, a System.Timers.Timer raises Elapsed on a thread-pool
            // thread, so Close is marshalled through Invoke onto the thread that owns the form.
            this.Invoke(new Action(() =>
                {
                    this.Close();
                    return;

                }));
        }
	}
}
