using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Composite.RichSelect
{
    /// <summary>
    /// 待选列表：表格首列为复选框，按“添加”时触发 AddClick
    /// </summary>
    public class RichSelectList : BlockBase
    {
        private DataGridViewEx m_grid;
        private Button btnAdd;

        /// <summary>
        /// 按下“添加”后触发
        /// </summary>
        public EventHandler AddClick;

        public RichSelectList()
        {
            m_grid = CreateCheckGrid();
            this.bd.Controls.Add(m_grid);
            btnAdd = new Button();
            btnAdd.Text = "添加";
            btnAdd.Dock = DockStyle.Right;
            btnAdd.Width = 60;
            btnAdd.Click += new EventHandler(btnAdd_click);
            this.hd.Controls.Add(btnAdd);
            this.lblTitle.Text = "待选列表";
        }

        public DataGridViewEx Grid
        {
            get { return m_grid; }
        }

        /// <summary>
        /// 重新启用这些数据所在的行（从已选列表移除后）
        /// </summary>
        public void RefreshStatus(List<object> _rows)
        {
            if (_rows == null) return;
            m_grid.SetRowsEnable(_rows, true);
        }

        /// <summary>
        /// 首列为复选框的表格，数据列按绑定的数据生成
        /// </summary>
        internal static DataGridViewEx CreateCheckGrid()
        {
            DataGridViewEx grid = new DataGridViewEx();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            DataGridViewCheckBoxColumn colChecked = new DataGridViewCheckBoxColumn();
            colChecked.Name = "colChecked";
            colChecked.HeaderText = "";
            colChecked.Width = 30;
            grid.Columns.Add(colChecked);
            return grid;
        }

        private void btnAdd_click(object sender, EventArgs e)
        {
            if (AddClick != null)
            {
                AddClick(this, e);
            }
        }
    }
}
