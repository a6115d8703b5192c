using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVMETOR.Renbenor.Client.POS.FrmBase
{
    /// <summary>
    /// The till's plain look-up dialog: a search box (Enter searches), the rows found, OK or a
    /// double-click takes the current row (Pick), Esc or Cancel leaves IsCancel true.
    /// </summary>
    public abstract class FrmLookup : Form
    {
        protected TextBox txtFind;
        protected DataGridView dgvList;
        protected Button btnOK;
        private bool _isCancel = true;

        public bool IsCancel
        {
            get { return _isCancel; }
        }

        protected FrmLookup(string title)
        {
            Text = title;
            ClientSize = new Size(640, 420);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Panel plBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOK = new Button { Text = "确定", Location = new Point(450, 8) };
            Button btnEsc = new Button { Text = "取消", Location = new Point(540, 8), DialogResult = DialogResult.Cancel };
            plBottom.Controls.Add(btnOK);
            plBottom.Controls.Add(btnEsc);
            CancelButton = btnEsc;
            btnOK.Click += btnOK_Click;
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
            Controls.Add(dgvList);
            Controls.Add(txtFind);
            Controls.Add(plBottom);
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

        protected void btnOK_Click(object sender, EventArgs e)
        {
            DataRowView view = dgvList.CurrentRow == null ? null : dgvList.CurrentRow.DataBoundItem as DataRowView;
            if (view == null || !Pick(view.Row))
            {
                return;
            }
            _isCancel = false;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
