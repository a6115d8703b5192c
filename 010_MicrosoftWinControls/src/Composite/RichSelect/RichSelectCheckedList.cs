using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.WinControls.Composite.BaseBlock;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls.Composite.RichSelect
{
    /// <summary>
    /// 已选列表：收集添加的数据，按“移除”时删去勾选的行，并以被移除的数据为 sender 触发 AfterRemove
    /// </summary>
    public class RichSelectCheckedList : BlockBase
    {
        private DataGridViewEx m_grid;
        private Button btnRemove;

        /// <summary>
        /// 移除后触发，sender 为被移除的数据列表
        /// </summary>
        public EventHandler AfterRemove;

        /// <summary>
        /// 已选数据增减后触发
        /// </summary>
        public EventHandler DataChanged;

        public RichSelectCheckedList()
        {
            m_grid = RichSelectList.CreateCheckGrid();
            this.bd.Controls.Add(m_grid);
            btnRemove = new Button();
            btnRemove.Text = "移除";
            btnRemove.Dock = DockStyle.Right;
            btnRemove.Width = 60;
            btnRemove.Click += new EventHandler(btnRemove_click);
            this.hd.Controls.Add(btnRemove);
            this.lblTitle.Text = "已选列表";
        }

        public DataGridViewEx Grid
        {
            get { return m_grid; }
        }

        public void AddItems<T>(List<T> _rows)
        {
            if (_rows == null || _rows.Count == 0) return;
            m_grid.AddItems<T>(_rows);
            if (DataChanged != null)
            {
                DataChanged(this, EventArgs.Empty);
            }
        }

        private void btnRemove_click(object sender, EventArgs e)
        {
            List<object> rows = m_grid.GetCheckedList<object>(true, false);
            if (rows.Count == 0) return;
            foreach (object row in rows)
            {
                m_grid.RemoveItem(m_grid.GetDataList<object>().IndexOf(row));
            }
            if (AfterRemove != null)
            {
                AfterRemove(rows, e);
            }
            if (DataChanged != null)
            {
                DataChanged(this, e);
            }
        }
    }
}
