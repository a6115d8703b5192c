/*
 * A DataGridView column whose cell template is a WinSelectCell. It also carries the settings that
 * WinSelectCell copies into its editing control when editing begins: the display and value member
 * names, the dialog config and the dialog. It also exposes a CellValueChanged delegate that the
 * cell invokes when the selection changes.
 */
using System.Windows.Forms;
using Microsoft.WinControls.Default.SelectControl;

namespace Microsoft.WinControls
{
    public class DatGridViewWinSelectColumnEx : DataGridViewColumn
    {
        /// <summary>
        /// WinSelectCell calls this delegate with the grid as sender, passing this column's index
        /// and the row being edited. When it is null, no notification is sent.
        /// </summary>
        public DataGridViewCellEventHandler CellValueChanged;

        /// <summary>
        /// The WinSelectCell passed to the base class becomes the CellTemplate, from which the grid
        /// creates the cells of new rows.
        /// </summary>
        public DatGridViewWinSelectColumnEx()
            : base(new WinSelectCell())
        {

        }

        public override DataGridViewCell CellTemplate
        {
            get { return base.CellTemplate; }
            set
            {
                // Only a WinSelectCell or a subclass of it passes this test; a null template is
                // let through to the base class.
                if (value != null && !typeof(WinSelectCell).IsAssignableFrom(value.GetType()))
                {
                    throw new System.InvalidCastException("Must be WinSelectCell");
                }
                base.CellTemplate = value;
            }
        }

        private string displayMember;
        /// <summary>
        /// This value is copied into the editing control's binder DisplayMember when editing
        /// starts.
        /// </summary>
        public string DisplayMember
        {
            get { return this.displayMember; }
            set { this.displayMember = value; }
        }

        private string valueMember;
        /// <summary>
        /// Besides being copied into the editing control's binder, this member name is what
        /// WinSelectCell.GetCellData uses to read the cell value from the bound row. A null or
        /// empty name makes that value null.
        /// </summary>
        public string ValueMember
        {
            get { return this.valueMember; }
            set { this.valueMember = value; }
        }

        private object dialogConfig;
        public object DialogConfig
        {
            get { return this.dialogConfig; }
            set { this.dialogConfig = value; }
        }

        private SelectDialogBase dialog;
        public SelectDialogBase Dialog
        {
            get { return this.dialog; }
            set { this.dialog = value; }
        }


    }
}
