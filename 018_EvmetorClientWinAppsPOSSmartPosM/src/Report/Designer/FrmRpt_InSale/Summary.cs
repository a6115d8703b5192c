/*
 * Wraps a TransferReport that fills this control. It is created in the constructor, so ShowData
 * can forward shift data as soon as the control exists. Clicks from a control named btnSearch are
 * passed on through the ButtonSearchClick handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Reports;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public partial class Summary : UserControl
    {
        private FrmMain mainForm;

        /// <summary>
        /// Public delegate field that callers assign or combine; buttons_click raises it only for
        /// btnSearch and skips it when nothing is attached.
        /// </summary>
        public EventHandler ButtonSearchClick;

        public Summary(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            report = new TransferReport(_mainForm) { Dock = DockStyle.Fill };
            this.Controls.Add(report);
        }

        private TransferReport report;

        public void ShowData(TransferShiftData _data)
        {
            report.ShowData(_data);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitFace();
        }

        public void InitFace()
        {
            
        }

        private void buttons_click(object sender, EventArgs e)
        {
            // The sender's Name alone picks the action, and SetEnabled runs after every click
            // whatever the name.
            string name = (sender as Control).Name;
            if (name == "btnSearch" && ButtonSearchClick != null)
            {
                ButtonSearchClick(sender, e);
            }

            SetEnabled();
        }

        public void SetEnabled()
        {
            
        }
    }
}
