using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.ExControls;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 按 DataColumnParm 列表设置表格的列
    /// </summary>
    public static class GridControl
    {
        public static void SetDataGridViewColumns(DataGridView grid, List<object> columns, string frmId, int tableId)
        {
            if (columns.Count <= 0) throw new ArgumentNullException("还没有初始化列表！");
            grid.Columns.Clear();
            grid.AutoGenerateColumns = false;
            foreach (DataColumnParm d in columns)
            {
                DataGridViewColumn column = d.ColumnCtl == ColumnControl.CheckBox ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                column.Name = d.ColumnName;
                column.DataPropertyName = d.ColumnName;
                column.HeaderText = d.HeadText;
                column.Visible = d.IsVisiable;
                column.ReadOnly = d.IsReadonly;
                column.Width = d.Width;
                column.DefaultCellStyle.Alignment = d.Direction == AlignmentMethod.Left ? DataGridViewContentAlignment.MiddleLeft : d.Direction == AlignmentMethod.Right ? DataGridViewContentAlignment.MiddleRight : DataGridViewContentAlignment.MiddleCenter;
                column.DefaultCellStyle.Format = d.GlobalFormatString;
                column.Tag = d;
                grid.Columns.Add(column);
            }
        }
    }
}
