using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public partial class Main : UserControl
    {
        private FrmMain mainForm;
        private Detail detail;
        private ExOperate exOperate;
        private Summary summary;

        public Main(FrmMain _mainForm)
        {
            // Must run first, because InitFace adds panels into the banner containers created
            // here.
            InitializeComponent();
            mainForm = _mainForm;
            InitFace();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void InitFace()
        {

            // Summary.InitFace runs again from Summary's own OnLoad, so it must tolerate a second
            // call.
            summary = new Summary(mainForm);
            // Fill makes the panel take the banner's client area inside its padding.
            summary.Dock = DockStyle.Fill;
            this.bannerSummary.Controls.Add(summary);
            summary.InitFace();

            detail = new Detail(mainForm);
            detail.Dock = DockStyle.Fill;
            this.bannerDetail.Controls.Add(detail);
            detail.InitFace();

            exOperate = new ExOperate(mainForm);
            exOperate.Dock = DockStyle.Fill;
            this.bannerExOperate.Controls.Add(exOperate);
            exOperate.InitFace();
        }

        public void SetEnabled()
        {

        }
    }
}
