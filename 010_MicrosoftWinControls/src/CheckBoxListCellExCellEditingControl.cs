using System.Windows.Forms;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls
{
    /// <summary>
    /// The CheckBoxListEx that a CheckBoxListCellExCell shows while its cell is edited; its value is
    /// the text of the checked items.
    /// </summary>
    class CheckBoxListCellExCellEditingControl : CheckBoxListEx, IDataGridViewEditingControl
    {
        public CheckBoxListCellExCellEditingControl()
        {
            // A change marks the cell dirty so the grid commits it.
            AfterChecked += (s, e) =>
            {
                EditingControlValueChanged = true;
                EditingControlDataGridView?.NotifyCurrentCellDirty(true);
            };
        }

        public DataGridView EditingControlDataGridView { get; set; }

        public object EditingControlFormattedValue
        {
            get { return GetText(); }
            set { }
        }

        public int EditingControlRowIndex { get; set; }

        public bool EditingControlValueChanged { get; set; }

        public Cursor EditingPanelCursor
        {
            get { return base.Cursor; }
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            Font = dataGridViewCellStyle.Font;
        }

        public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey)
        {
            return !dataGridViewWantsInputKey;
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }
    }
}
