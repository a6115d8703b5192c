/*
 * Base for embeddable settings forms, with a caption banner and a back button that closes the
 * form.
 */
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common
{
    public partial class FrmSetBase : Evmetor.Client.WinApps.POS.SmartPos.Modules.FrmBaseChild
    {
        public FrmSetBase()
        {
            // These are set before InitializeComponent so the form can be placed inside another
            // form's controls.
            this.TopLevel = false;
            this.FormBorderStyle = FormBorderStyle.None;
            this.WindowState = FormWindowState.Maximized;

            InitializeComponent();
        }

        public Boolean IsDataChanged { get; set; }

        public String Caption { get { return lblCaption.Text; } set { lblCaption.Text = value; } }

        private void btnBack_click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
