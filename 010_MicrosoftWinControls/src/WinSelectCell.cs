using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.WinControls.Default.SelectControl;
using Microsoft.WinControls.Default.DataGrid;

namespace Microsoft.WinControls
{
    /// <summary>
    /// WinSelectCell
    /// </summary>
    public class WinSelectCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Cell that reads its value from the bound row object through the column's ValueMember
        /// instead of from stored cell values.
        /// </summary>
        public WinSelectCell()
        {

        }

        /// <summary>
        /// 返回的值类型
        /// </summary>
        public override Type ValueType
        {
            // Follows the runtime type of the bound property value, so it becomes object whenever
            // the row is unbound or the value is null.
            get
            {
                object ot = GetCellData();
                if (null != ot)
                    return ot.GetType();
                else
                    return typeof(object);

            }
        }
        public override Type EditType
        {
            get
            {
                // Return the type of the editing control that WinSelectCell uses.
                return typeof(WinSelectCellEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// 编辑后格式化值
        /// </summary>
        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        /// <summary>
        /// Row being edited, captured when editing starts so the change event can report it; stays
        /// -1 until the first edit.
        /// </summary>
        int m_rowIndex = -1;
        /// <summary>
        /// 数据发生改变
        /// </summary>
        /// <param name="_sender"></param>
        /// <param name="_data"></param>
        /// <param name="_text"></param>
        /// <param name="_value"></param>
        /// <param name="_tag"></param>
        public void col_selectControlDataChanged(object _sender, object _data, string _text, object _value, object _tag)
        {
            // Throws if the cell sits in any other column type, since the result is dereferenced
            // without a check.
            DatGridViewWinSelectColumnEx newColumn = this.OwningColumn as DatGridViewWinSelectColumnEx;
            if (null != newColumn.CellValueChanged)
            {
                DataGridViewCellEventArgs _e = new DataGridViewCellEventArgs(this.ColumnIndex, m_rowIndex);
                newColumn.CellValueChanged(this.DataGridView, _e);
            }
        }

        /// <summary>
        /// 重写编辑所调用的方法
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="initialFormattedValue"></param>
        /// <param name="dataGridViewCellStyle"></param>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Stored before the base call so a change raised during setup already carries the
            // right row.
            m_rowIndex = rowIndex;
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // Assumes the grid is a DataGridViewEx; under a plain DataGridView this cast gives
            // null and the next check throws.
            DataGridViewEx view = this.DataGridView as DataGridViewEx;
            DataGridViewCellEventArgs _e = new DataGridViewCellEventArgs(this.OwningColumn.Index, this.OwningRow.Index);
            if (null != view.BeforeShowCellEditControl)
                view.BeforeShowCellEditControl(this, _e);

            DatGridViewWinSelectColumnEx col = this.OwningColumn as DatGridViewWinSelectColumnEx;

            // The grid has already created and hosted the editing control by now, so it is reached
            // through EditingControl.
            WinSelectCellEditingControl winSelect = this.DataGridView.EditingControl as WinSelectCellEditingControl;
            winSelect.Dock = DockStyle.None;
            winSelect.BorderStyle = BorderStyle.FixedSingle;

            winSelect.TextBox.ForeColor = Color.Red;
            winSelect.TextBox.Location = new Point(3, 3);
            winSelect.Config = col.DialogConfig;
            winSelect.Binder.DisplayMember = col.DisplayMember;
            winSelect.Binder.ValueMemeber = col.ValueMember;
            // The editing control works on the whole bound row object, not on the cell value.
            winSelect.Data = this.OwningRow.DataBoundItem;
            winSelect.SelectForm = col.Dialog;
            // Runs only after config, binder members, data and dialog are all set, so the refresh
            // sees the complete setup.
            winSelect.RefreshData();
            if (null != view.AfterShowCellEditControl)
                view.AfterShowCellEditControl(this, _e);
            // The editing control is reused between cells, so a handler left by a cell is rebound to
            // the cell now editing; one set by the host in AfterShowCellEditControl is kept.
            if (null == winSelect.ValueChanged || winSelect.ValueChanged.Target is WinSelectCell)
                winSelect.ValueChanged = new SelectControlDataChangedHandler(col_selectControlDataChanged);

        }

        /// <summary>
        /// 获取单元格数据
        /// </summary>
        /// <returns></returns>
        protected object GetCellData()
        {
            object rowData = this.OwningRow.DataBoundItem;
            // Looked up through the grid's column collection by index; a null grid or a row with
            // no bound item gives null.
            DatGridViewWinSelectColumnEx col = this.DataGridView.Columns[this.ColumnIndex] as DatGridViewWinSelectColumnEx;
            if (null != col && null != rowData && !string.IsNullOrEmpty(col.ValueMember))
            {
               return Microsoft.Common.Entity.GetProperty(rowData, col.ValueMember);
            }
            return null;
        }
    }

    /// <summary>
    /// Wins the select cell editing control.
    /// </summary>
    class WinSelectCellEditingControl : WinSelect, IDataGridViewEditingControl
    {

        // Implements the IDataGridViewEditingControl interface.
        private DataGridView dataGridView;
        /// <summary>
        /// Stores what the grid assigns; the cell keeps its own row index in m_rowIndex.
        /// </summary>
        private int rowIndex;
        private bool valueChanged = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="WinSelectCellEditingControl"/> class.
        /// </summary>
        public WinSelectCellEditingControl()
        {
        }


        /// <summary>
        /// Gets or sets the editing control formatted value.
        /// </summary>
        /// <value>The editing control formatted value.</value>
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Value;
            }
            set
            {
                this.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the editing control row.
        /// </summary>
        /// <value>The index of the editing control row.</value>
        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [reposition editing control on value change].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [reposition editing control on value change]; otherwise, <c>false</c>.
        /// </value>
        public bool RepositionEditingControlOnValueChange
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the editing control data grid view.
        /// </summary>
        /// <value>The editing control data grid view.</value>
        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [editing control value changed].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [editing control value changed]; otherwise, <c>false</c>.
        /// </value>
        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        /// <summary>
        /// Gets the editing panel cursor.
        /// </summary>
        /// <value>The editing panel cursor.</value>
        public Cursor EditingPanelCursor
        {
            get
            {
                return base.Cursor;
            }
        }


        /// <param name="key"></param>
        /// <param name="dataGridViewWantsInputKey"></param>
        /// <returns></returns>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Let the select control handle the keys listed.
            switch (key & Keys.KeyCode)
            {
                // Navigation keys stay with the control so the grid does not move to another cell
                // while it is being edited.
                case Keys.Left:
                case Keys.Up:
                case Keys.Down:
                case Keys.Right:
                case Keys.Home:
                case Keys.End:
                case Keys.PageDown:
                case Keys.PageUp:
                    return true;
                default:
                    // Every other key goes to the control only when the grid does not claim it.
                    return !dataGridViewWantsInputKey;
            }
        }
        /// <summary>
        /// Gets the editing control formatted value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Applies the cell style to editing control.
        /// </summary>
        /// <param name="dataGridViewCellStyle">The data grid view cell style.</param>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Only the font is taken from the cell style; colours are set when editing starts.
            this.Font = dataGridViewCellStyle.Font;
        }



        /// <summary>
        /// Prepares the editing control for edit.
        /// </summary>
        /// <param name="selectAll">if set to <c>true</c> [select all].</param>
        public void PrepareEditingControlForEdit(bool selectAll)
        {

        }
    }
}
