using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using FrmChild = EVMETOR.FOOD.Base.FrmChild;

namespace EVMETOR.Renbenor.Client.POS.FrmBase
{
    /// <summary>
    /// The till's plain look-up dialog: a search box (Enter searches), the rows found, OK or a
    /// double-click takes the current row (Pick), Esc cancels (IsCancel stays true).
    /// </summary>
    public abstract class FrmLookup : FrmChild
    {
        protected TextBox txtFind;
        protected DataGridView dgvList;

        protected FrmLookup(string title)
        {
            lbTitle.Text = title;
            Text = title;
            ClientSize = new Size(640, 420);
            txtFind = new TextBox { Dock = DockStyle.Top };
            dgvList = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false
            };
            plMain.Controls.Add(dgvList);
            plMain.Controls.Add(txtFind);
            txtFind.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { Find(); e.Handled = true; } };
            dgvList.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) btnOK_Click(btnOK, EventArgs.Empty); };
            Load += (s, e) => Find();
        }

        /// <summary>The rows matching the search text (all of them for an empty text).</summary>
        protected abstract DataTable Query(string text);

        /// <summary>Takes the chosen row; false keeps the dialog open.</summary>
        protected abstract bool Pick(DataRow row);

        protected void Find()
        {
            dgvList.DataSource = Query(txtFind.Text.Trim());
        }

        protected override void btnOK_Click(object sender, EventArgs e)
        {
            DataRowView view = dgvList.CurrentRow == null ? null : dgvList.CurrentRow.DataBoundItem as DataRowView;
            if (view == null || !Pick(view.Row))
            {
                return;
            }
            base.btnOK_Click(sender, e);
        }
    }
}
