using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;

namespace EVMETOR.Renbenor.Client.FormCommon
{
    /// <summary>
    /// 编码选择：按搜索标识列出可选的记录（UCSearchCodeHelper 给出数据、列与编码/名称列），输入框过滤，
    /// 双击或确定选中；MultiSelect 时可选多行，Value 为逗号分隔的编码。
    /// </summary>
    public class FrmSearchCode : Form
    {
        private readonly SearchCodeFlag _flag;
        private readonly TextBox txtFilter = new TextBox();
        private readonly DataGridView dgv = new DataGridView();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        public FrmSearchCode(SearchCodeFlag flag, string title)
            : this(flag, title, string.Empty)
        {
        }

        public FrmSearchCode(SearchCodeFlag flag, string title, string value)
        {
            _flag = flag;
            Value = string.Empty;
            ObjName = string.Empty;
            Text = (title ?? string.Empty).Replace(":", "").Replace("：", "") + "选择";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 400);
            MinimizeBox = false;
            MaximizeBox = false;

            txtFilter.Dock = DockStyle.Top;
            txtFilter.Text = value ?? string.Empty;
            txtFilter.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) LoadData(); else if (e.KeyCode == Keys.Down) dgv.Focus(); };
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.AllowUserToDeleteRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.RowHeadersVisible = false;
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Choose(); };
            dgv.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) { e.Handled = true; Choose(); } };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            btnOk.Text = "确定(&O)";
            btnOk.Location = new Point(380, 8);
            btnOk.Click += (s, e) => Choose();
            btnCancel.Text = "取消(&C)";
            btnCancel.Location = new Point(465, 8);
            btnCancel.Click += (s, e) => Close();
            bottom.Controls.Add(btnOk);
            bottom.Controls.Add(btnCancel);
            CancelButton = btnCancel;
            Controls.Add(dgv);
            Controls.Add(txtFilter);
            Controls.Add(bottom);
            Load += (s, e) => LoadData();
        }

        /// <summary>可否多选</summary>
        public bool MultiSelect
        {
            get { return dgv.MultiSelect; }
            set { dgv.MultiSelect = value; }
        }

        /// <summary>选中的编码（多选时逗号分隔），未选为空</summary>
        public string Value { get; private set; }

        /// <summary>选中的名称（多选时逗号分隔）</summary>
        public string ObjName { get; private set; }

        /// <summary>选中的往来单位账款已冻结</summary>
        public bool IsAmtFreeze { get; private set; }

        /// <summary>选中的行</summary>
        public List<DataRow> SelectedRows { get; private set; } = new List<DataRow>();

        private void LoadData()
        {
            DataTable dt = UCSearchCodeHelper.GetData(_flag, txtFilter.Text.Trim());
            dgv.DataSource = dt;
            List<DataColumnParm> cols = UCSearchCodeHelper.GetColumnsList(_flag);
            if (cols == null || cols.Count == 0)
                return;
            foreach (DataGridViewColumn c in dgv.Columns)
            {
                DataColumnParm p = cols.FirstOrDefault(x => string.Equals(x.ColumnName, c.DataPropertyName, StringComparison.OrdinalIgnoreCase));
                c.Visible = p != null && p.IsVisiable;
                if (p != null)
                {
                    c.HeaderText = p.HeadText;
                    if (p.Width > 0) c.Width = p.Width;
                }
            }
        }

        private void Choose()
        {
            ListItem key = UCSearchCodeHelper.GetKey(_flag);
            List<DataRow> rows = dgv.SelectedRows.Cast<DataGridViewRow>().OrderBy(r => r.Index)
                .Select(r => ((DataRowView)r.DataBoundItem).Row).ToList();
            if (rows.Count == 0 || key == null)
                return;
            SelectedRows = rows;
            Value = string.Join(",", rows.Select(r => SIString.TryStr(r[key.ID]).Trim()));
            ObjName = string.Join(",", rows.Select(r => r.Table.Columns.Contains(key.Name) ? SIString.TryStr(r[key.Name]).Trim() : string.Empty));
            IsAmtFreeze = rows[0].Table.Columns.Contains("pay_flag") && SIString.TryStr(rows[0]["pay_flag"]).Trim() == "1";
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
