/*
 * Hosts a check-box-list editor inside a DataGridView cell and writes the user's choices back to
 * the row's bound object. When editing starts, InitializeEditingControl copies the owning column's
 * binding settings onto the editing control, gives it a data source and builds it. Only after that
 * does it subscribe chkList_afterChecked, and it holds the IsProcessing flag on the shared
 * GridParameter up while it works. Each later check writes the list's text and value into the row
 * item, unless the column has a mark member. It then calls the column's CellValueChanged delegate
 * and starts a timer whose tick clears IsProcessing again. The cell's value and value type are
 * read from the bound item through GetCellData.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Common;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Microsoft.WinControls.Default.CheckBoxList;

namespace Microsoft.WinControls
{
    /// <summary>
    /// The Cell Type to be used in the MoreSelector column
    /// </summary>
    public class CheckBoxListCellExCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Started after each handled check. Its tick clears IsProcessing, so further AfterChecked
        /// events that arrive before the tick are ignored. No Interval is set, so the Windows Forms
        /// default applies.
        /// </summary>
        private Timer timerProcessing;
        private IContainer components;
        /// <summary>
        /// The last list that raised AfterChecked, kept so the timer tick clears IsProcessing on
        /// that same list's GridParameter.
        /// </summary>
        private CheckBoxListEx chkList;

        public CheckBoxListCellExCell()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            components = new Container();
            timerProcessing = new Timer(components);
            timerProcessing.Tick += new EventHandler(this.timerProcessing_Tick);
        }

        /// <summary>
        /// The grid creates and hosts a control of this type when the cell enters edit mode.
        /// </summary>
        public override Type EditType
        {
            get
            {
                return typeof(CheckBoxListCellExCellEditingControl);
            }
        }

        /// <summary>
        /// Follows the current bound value, e.g. a string in the ValueMember property gives
        /// typeof(string). With no bound item, no column of this type or an empty ValueMember, it
        /// falls back to object.
        /// </summary>
        public override Type ValueType
        {
            get
            {
                object v = GetCellData();
                if (v != null) return v.GetType();
                else return typeof(object);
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
        /// Returns the raw bound value from GetCellData, not any text held by the editor.
        /// </summary>
        public object EditedFormattedValue
        {
            get
            {
                return GetCellData();
            }
        }

        /// <summary>
        /// The sender may be the list itself or one of its CheckBox children; in the second case
        /// the list is taken from the CheckBox's Parent.
        /// </summary>
        public void chkList_afterChecked(object _sender, EventArgs e)
        {
            chkList = _sender as CheckBoxListEx;
            CheckBoxListEx chkListEx = chkList;
            if (chkListEx == null)
            {
                chkList = (_sender as CheckBox).Parent as CheckBoxListEx;
                chkListEx = chkList;
            }
            // Checks raised during editor setup, or within the timer window of a previous check,
            // are dropped here.
            if (chkListEx.GridParameter.IsProcessing) return;

            chkListEx.GridParameter.IsProcessing = true;

            DataGridViewCheckBoxListColumnEx col = chkListEx.GridParameter.Column as DataGridViewCheckBoxListColumnEx;
            DataGridViewRow row = chkListEx.GridParameter.Row;
            object data = chkListEx.GridParameter.Row.DataBoundItem;

            // When the column names a mark member, the row item's display and value fields are not
            // written; only the notification below is raised.
            if (string.IsNullOrEmpty(col.DataSourceMarkMember))
            {
                if (!string.IsNullOrEmpty(col.DisplayMember))
                {
                    string v = chkListEx.GetText();
                    // A null list text is stored as an empty string.
                    if (v == null) v = "";
                    Entity.SetComplexProperty(data, col.DisplayMember, v);
                }

                if (!string.IsNullOrEmpty(col.ValueMember))
                {
                    string v = chkListEx.GetValue();
                    if (v == null) v = "";
                    Entity.SetComplexProperty(data, col.ValueMember, v);
                }
            }
            if (col.CellValueChanged != null)
            {
                // The args carry the column and row indexes, so the handler can locate this cell;
                // the grid is passed as sender.
                DataGridViewCellEventArgs e1 = new DataGridViewCellEventArgs(col.Index, row.Index);
                col.CellValueChanged(this.DataGridView, e1);
            }

            // IsProcessing stays true until the first tick, which debounces rapid AfterChecked
            // events.
            timerProcessing.Start();
        }

        private void timerProcessing_Tick(object sender, EventArgs e)
        {
            // Stopping on the first tick makes the timer fire once per start.
            timerProcessing.Stop();
            chkList.GridParameter.IsProcessing = false;
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            DataGridViewEx gv = this.DataGridView as DataGridViewEx;
            DataGridViewCheckBoxListColumnEx col = this.OwningColumn as DataGridViewCheckBoxListColumnEx;
            DataGridViewRow row = this.DataGridView.Rows[rowIndex];
            object item = this.OwningRow.DataBoundItem;

            /// 初始化控件
            CheckBoxListCellExCellEditingControl ctrl = this.DataGridView.EditingControl as CheckBoxListCellExCellEditingControl;
            ctrl.BackColor = System.Drawing.Color.White;
            ctrl.GridParameter = new GridParameterData();
            ctrl.GridParameter.Row = row;
            ctrl.GridParameter.Column = col;

            // Raised during setup so any AfterChecked fired while the list is filled and created
            // is ignored by chkList_afterChecked.
            ctrl.GridParameter.IsProcessing = true;

            /// 设置绑定属性
            ctrl.DisplayMember = col.DataSourceDisplayMember;
            ctrl.ValueMember = col.DataSourceValueMember;

            /// 数据源标记（是否启用）字段
            ctrl.StatusMember = col.DataSourceMarkMember;
            ctrl.StatusTrueValue = col.DataSourceMarkTrueValue;
            ctrl.StatusFalseValue = col.DataSourceMarkFalseValue;

            ctrl.DisabledMember = col.DataSourceDisabledMember;
            ctrl.DisabledValue = col.DataSourceDisabledValue;

            // Removing before the add below leaves a single subscription when the grid reuses one
            // editing control for several cells.
            ctrl.AfterChecked -= new EventHandler(this.chkList_afterChecked);
            Entity.SetProperty(ctrl, "GridView", this.DataGridView);

            DataGridViewCellEventArgs e2 = new DataGridViewCellEventArgs(col.Index, row.Index);
            // The grid owner may assign ctrl.DataSource in this hook; the column's DataSource is
            // then only used if none was set.
            if (gv.BeforeShowCellEditControl != null) gv.BeforeShowCellEditControl(this, e2);

            // 自定义
            if (ctrl.DataSource == null && col.DataSource != null)
            {
                this.SetDataSource(col, ctrl);
            }
            // Create runs only after the members, status and disabled settings and the data source
            // are in place.
            ctrl.Create();

            // 记录控件的数据源
            row.Cells[col.Index].Tag = ctrl.DataSource;

            if (gv.AfterShowCellEditControl != null) gv.AfterShowCellEditControl(this, e2);

            // Subscribed last, so setup itself never reaches the write-back handler.
            ctrl.AfterChecked += new EventHandler(this.chkList_afterChecked);

            ctrl.GridParameter.IsProcessing = false;
        }

        /// <summary>
        /// Unsubscribes before the base detaches, so a reused editor no longer writes into this
        /// cell's row.
        /// </summary>
        public override void DetachEditingControl()
        {
            CheckBoxListCellExCellEditingControl ctrl = null;
            if (this.DataGridView != null) ctrl = this.DataGridView.EditingControl as CheckBoxListCellExCellEditingControl;
            if (ctrl != null) ctrl.AfterChecked -= new EventHandler(this.chkList_afterChecked);
            base.DetachEditingControl();
        }

        /// <summary>
        /// Reads the value at the column's ValueMember path on the row's bound item. It gives null
        /// when the column is not of this type, the row is unbound or ValueMember is empty.
        /// </summary>
        protected object GetCellData()
        {
            object data = this.OwningRow.DataBoundItem;
            DataGridViewCheckBoxListColumnEx col = this.DataGridView.Columns[this.ColumnIndex] as DataGridViewCheckBoxListColumnEx;
            if (col != null && data != null && !string.IsNullOrEmpty(col.ValueMember))
            {
                return Entity.GetComplexValue<object>(data, col.ValueMember);
            }
            return null;
        }

        /// <summary>
        /// A data source whose type name lowercases to "string" is not assigned, so the editor gets
        /// no data source from a plain string.
        /// </summary>
        private void SetDataSource(DataGridViewCheckBoxListColumnEx _dc, CheckBoxListCellExCellEditingControl _cell)
        {
            if (_dc.DataSource.GetType().Name.ToLower() != "string")
            {
                _cell.DataSource = _dc.DataSource;
            }
        }
    }
}
