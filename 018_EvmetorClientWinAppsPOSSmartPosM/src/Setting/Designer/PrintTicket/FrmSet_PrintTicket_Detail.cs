/*
 * A user control that keeps its parent print-ticket form and builds rows of receipt-field
 * checkboxes with width selectors.
 */
using System;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket
{
    public partial class FrmSet_PrintTicket_Detail : UserControl
    {
        private FrmSet_PrintTicket mainForm;

        public FrmSet_PrintTicket_Detail(FrmSet_PrintTicket _mainForm)
        {
            mainForm = _mainForm;
            InitializeComponent();
        }

        /// <summary>
        /// Most field checkboxes use CheckedChanged to reach this handler, and the member-code box
        /// uses CheckStateChanged.
        /// </summary>
        private void checkbox_checkedchanged(object sender, EventArgs e)
        {
        }
    }
}
