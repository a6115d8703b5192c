using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.BLL;

namespace EVMETOR.FOOD.Client.FormCommon
{
    /// <summary>
    /// 列设置: the operator's own column layout of a form's list (order, caption, width, shown,
    /// printed), kept per operator, form and table 1 in t_sys_columns, where
    /// FrmBase.SetDataGridViewColumns reads it back. 恢复默认 removes the operator's layout.
    /// </summary>
    public class FrmSet : Form
    {
        private const int TableId = 1;
        private readonly string _frmId;
        private readonly string _frmName;
        private readonly DataGridView _grid = new DataGridView
        {
            Dock = DockStyle.Fill,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            MultiSelect = false
        };

        public FrmSet(bool readOnly, List<object> columns, List<object> defaultColumns, string frmId, string frmName)
        {
            _frmId = frmId;
            _frmName = frmName;
            this.Text = "列设置 - " + frmName;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(520, 420);

            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_id", HeaderText = "字段", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_name", HeaderText = "列名", ReadOnly = readOnly });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "col_width", HeaderText = "宽度", ReadOnly = readOnly });
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "col_visible", HeaderText = "显示", ReadOnly = readOnly });
            _grid.Columns.Add(new DataGridViewCheckBoxColumn { Name = "col_print", HeaderText = "打印", ReadOnly = readOnly });
            foreach (DataColumnParm col in columns ?? new List<object>())
                _grid.Rows.Add(col.ColumnName, col.HeadText, col.Width, col.IsVisiable, col.IsPrint);

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(NewButton("取消", (s, e) => this.Close()));
            buttons.Controls.Add(NewButton("确定", (s, e) => Save()));
            buttons.Controls.Add(NewButton("恢复默认", (s, e) => Reset()));
            buttons.Controls.Add(NewButton("下移", (s, e) => MoveRow(1)));
            buttons.Controls.Add(NewButton("上移", (s, e) => MoveRow(-1)));
            buttons.Enabled = !readOnly;
            this.Controls.Add(_grid);
            this.Controls.Add(buttons);
        }

        private static Button NewButton(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void MoveRow(int step)
        {
            if (_grid.CurrentRow == null)
                return;
            int from = _grid.CurrentRow.Index;
            int to = from + step;
            if (to < 0 || to >= _grid.Rows.Count)
                return;
            DataGridViewRow row = _grid.Rows[from];
            _grid.Rows.RemoveAt(from);
            _grid.Rows.Insert(to, row);
            _grid.CurrentCell = _grid.Rows[to].Cells[0];
        }

        private void Save()
        {
            _grid.EndEdit();
            List<DataGridViewRow> rows = _grid.Rows.Cast<DataGridViewRow>().ToList();
            int width;
            if (rows.Any(r => !int.TryParse(Convert.ToString(r.Cells["col_width"].Value), out width) || width < 0))
            {
                MsgBox.Show("宽度必须为不小于0的整数！");
                return;
            }
            Func<string, string> list = name => string.Join(",", rows.Select(r => Convert.ToString(r.Cells[name].Value).Replace(",", "，")));
            Func<string, string> flags = name => string.Join(",", rows.Select(r => true.Equals(r.Cells[name].Value) ? "Y" : "N"));
            SYSColumnsBll bll = new SYSColumnsBll();
            DeleteOwnLayout(bll);
            t_sys_columns model = new t_sys_columns();
            model.oper_id = GOper.OperId;
            model.frm_id = _frmId;
            model.frm_name = _frmName;
            model.table_id = TableId;
            model.col_id = list("col_id");
            model.col_name = list("col_name");
            model.col_defname = model.col_name;
            model.col_width = list("col_width");
            model.col_visible = flags("col_visible");
            model.col_print = flags("col_print");
            model.col_order = string.Join(",", rows.Select((r, i) => (i + 1).ToString()));
            model.col_format = string.Join(",", rows.Select(r => "N"));
            bll.Insert(model);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Reset()
        {
            DeleteOwnLayout(new SYSColumnsBll());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>The operator's saved row of this form, if any, is removed (a default row stays).</summary>
        private void DeleteOwnLayout(SYSColumnsBll bll)
        {
            DataTable saved = bll.SelectTableColumn(GOper.OperId, _frmId, TableId);
            foreach (DataRow row in saved.Rows)
            {
                if (Convert.ToString(row["oper_id"]) == GOper.OperId)
                    bll.Delete(bll.DataRowToIEntity(row));
            }
        }
    }
}
