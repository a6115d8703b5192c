using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public partial class Summary : UserControl
    {
        private FrmMain mainForm;

        public EventHandler ButtonSearchClick;

        public Summary(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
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
            // Sender must be a Control or this throws. The button is matched by Name, so renaming
            // it stops the search event.
            string name = (sender as Control).Name;
            if (name == "btnSearch" && ButtonSearchClick != null)
            {
                ButtonSearchClick(sender, e);
            }

            // Runs after every click, whether or not a search handler is attached.
            SetEnabled();
        }

        public void SetEnabled()
        {
            
        }
    }
}
