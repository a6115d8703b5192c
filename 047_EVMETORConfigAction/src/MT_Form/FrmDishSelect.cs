using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ConfigAction.BLL;

namespace EVMETOR.ConfigAction.MT_Form
{
    /// <summary>
    /// 选择线下菜品:列出本地菜品(ch_dishno, vch_dishname, vch_spec),确定或双击时以Yes关闭,CurrentRow为所选行
    /// </summary>
    public class FrmDishSelect : Form
    {
        private readonly DataGridView dgvDish = new DataGridView();
        private readonly TextBox txtFilter = new TextBox();

        /// <summary>
        /// 选中的菜品行
        /// </summary>
        public DataRowView CurrentRow { get; private set; }

        public FrmDishSelect()
        {
            Text = "选择菜品";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 420);

            txtFilter.Dock = DockStyle.Top;
            txtFilter.TextChanged += (s, e) => LoadDishes();

            dgvDish.Dock = DockStyle.Fill;
            dgvDish.ReadOnly = true;
            dgvDish.AllowUserToAddRows = false;
            dgvDish.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDish.MultiSelect = false;
            dgvDish.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };

            var panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft };
            var btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };
            var btnOk = new Button { Text = "确定" };
            btnOk.Click += (s, e) => Choose();
            panel.Controls.Add(btnCancel);
            panel.Controls.Add(btnOk);

            Controls.Add(dgvDish);
            Controls.Add(txtFilter);
            Controls.Add(panel);
            CancelButton = btnCancel;
            Load += (s, e) => LoadDishes();
        }

        private void LoadDishes()
        {
            dgvDish.DataSource = BindingDataService.Instance.GetLocalDishes(0, "", txtFilter.Text.Trim());
        }

        private void Choose()
        {
            if (dgvDish.CurrentRow == null)
            {
                return;
            }
            CurrentRow = dgvDish.CurrentRow.DataBoundItem as DataRowView;
            DialogResult = DialogResult.Yes;
        }
    }
}
