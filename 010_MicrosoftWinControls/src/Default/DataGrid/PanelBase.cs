/*
 * Base panel for data grid filter views. ShowData, ClearSelected and GetValue are empty virtual
 * hooks for subclasses to fill. SetCurrentItem marks one label with the system highlight colour
 * and gives every other child label the panel's back colour.
 */
using System.Drawing;

using System.Windows.Forms;

namespace Microsoft.WinControls.Default.DataGrid
{
    public partial class PanelBase : UserControl
    {
        public PanelBase()
        {
            InitializeComponent();
        }

        #region private
        /// <summary>
        /// The loop casts every child control to Label, so the panel must hold only labels when
        /// this runs.
        /// </summary>
        private void SetCurrentItem(Label _curItem)
        {
            foreach (Label item in this.Controls)
            {
                if (item != _curItem)
                {
                    item.BackColor = this.BackColor;
                }
            }
            _curItem.BackColor = SystemColors.Highlight;
        }
        #endregion

        #region public
        public virtual void ShowData(ColumnFilterConfig _cfg)
        {

        }
        public virtual void ClearSelected()
        {

        }
        public virtual void GetValue()
        {

        }
        #endregion
    }
}
