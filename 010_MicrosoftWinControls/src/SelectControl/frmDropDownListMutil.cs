/*
 * A multi-select drop-down list dialog derived from SelectDialogBase. After the designer builds
 * the toolbar, prompt and work panels, the constructor creates a FrmDropDownListMutilProcessor
 * bound to this form. The designer wires the event handlers below, and all of them except the load
 * handler have empty bodies here.
 */
using System;
using System.Windows.Forms;
using Microsoft.WinControls.Common;
using Microsoft.WinControls;

namespace Microsoft.WinControls.Default.SelectControl
{
    public partial class FrmDropDownListMutil : SelectDialogBase
    {

        private FrmDropDownListMutilProcessor processor = null;


        public FrmDropDownListMutil()
        {
            InitializeComponent();
            // Created after InitializeComponent, so the processor receives a form whose designer
            // controls already exist.
            processor = new FrmDropDownListMutilProcessor(this);
        }

        private void frmList_load(object sender, EventArgs e)
        {
            // Manual positioning lets a Location set by the caller take effect instead of a
            // computed start position.
            this.StartPosition = FormStartPosition.Manual;
        }

        private void frmList_visibleChanged(object sender, EventArgs e)
        {
        }

        private void timerLoader_tick(object sender, EventArgs e)
        {
        }



        private void toolbar_itemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void dg_doubleClick(object sender, EventArgs e)
        {
        }

        private void dg_click(object sender, EventArgs e)
        {
        }

        private void dg_keyDown(object sender, KeyEventArgs e)
        {
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

   
        private void dataChanged_callback(object _src, string _action, object _data, object _tag)
        {
        }

    }
}
