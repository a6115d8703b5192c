/*
 * Builds the top strip of the main window from a logo, a version label, the operator field, a
 * clock label and the button panel. The constructor passes the main form to the operator field and
 * the button panel, fills both labels, then starts a one-second timer that rewrites the clock.
 */
using Microsoft.WinControls.Common;
using System;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.Common;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SysBase.Com;
using Microsoft.WinControls;
using Evmetor.Client.WinApps.POS.SmartPos.Properties;
using Evmetor.Client.WinApps.POS.SysBase.ComDialogs;
using Microsoft.Common;
using Evmetor.Client.WinApps.POS.SmartPos.Index;
namespace Evmetor.Client.WinApps.POS.SmartPos.Controls.Left {
    /// <summary>
    /// 顶部栏
    /// </summary>
    public partial class TopBanner : UserControl {
        private FrmIndex mainForm;

        /// <summary>
        /// 构造函数
        /// </summary>
        public TopBanner(FrmIndex _mainForm) {
            InitializeComponent();

            this.mainForm = _mainForm;
            this.fldAccount.mainForm = _mainForm;

            this.actionPanel.mainForm = _mainForm;

            // Set the clock now, because the timer's first tick comes one second after Start.
            this.txtToday.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            this.txtVersion.Text = SysConfig.Version;
            this.currentDateTimer.Start();
        }

        //标题区域
        private void currentDateTimer_Tick(object sender, EventArgs e) {
            this.txtToday.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
