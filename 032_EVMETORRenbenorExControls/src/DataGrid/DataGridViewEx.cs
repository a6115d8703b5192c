using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DataColumnParm = EVMETOR.ExControls.DataColumnParm;
using AlignmentMethod = EVMETOR.ExControls.AlignmentMethod;
using GlobalFormatType = EVMETOR.ExControls.GlobalFormatType;
using PriceGrantType = EVMETOR.ExControls.PriceGrantType;

namespace EVMETOR.Renbenor.ExControls.DataGrid
{
    /// <summary>
    /// How the Enter key moves through the grid's cells (the names the forms set).
    /// </summary>
    public enum DataGridViewRowCellEnterMode
    {
        Normal,
        NextCell,
        NextEditCell,
        EnterNextRow,
        MoveDown,
        SelectRow,
        FullRowSelect,
        DirectOperate,
        EnterKeyOnly,
        Inner,
        VirualWithEnterKey,
        None = Normal,
        Default = Normal,
        Next_Cell_In_Row = NextCell,
        PressEnterToNextColumn = NextCell
    }

    /// <summary>
    /// The column list of line A's grid: the forms read and fill it as DataColumnParm; the base
    /// grid (EVMETOR.ExControls) reads the same columns through its own ListColumn.
    /// </summary>
    public class DataColumnParmGrid : EVMETOR.ExControls.DataGridViewEx
    {
        protected List<DataColumnParm> columnParms = new List<DataColumnParm>();

        public override List<object> ListColumn
        {
            get { return columnParms == null ? null : columnParms.Cast<object>().ToList(); }
            set { columnParms = value == null ? null : value.Cast<DataColumnParm>().ToList(); }
        }

        protected override void AddColumnParm(DataColumnParm d)
        {
            columnParms.Add(d);
        }
    }

    /// <summary>
    /// The forms name this control here; it is EVMETOR.ExControls.DataGridViewEx, joined by inheritance.
    /// </summary>
    public class DataGridViewEx : DataColumnParmGrid
    {
        public DataGridViewEx()
        {
        }

        public DataGridViewEx(IContainer container)
            : this()
        {
            container.Add(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new List<DataColumnParm> ListColumn
        {
            get { return columnParms; }
            set { columnParms = value; }
        }

        /// <summary>
        /// The grid's table: line A's forms bind it through DataSource and then read it here, so
        /// a table bound that way stands for DtSource until one is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DataTable DtSource
        {
            get { return base.DtSource ?? DataSource as DataTable; }
            set { base.DtSource = value; }
        }

        /// <summary>
        /// A table bound through DataSource gets the grid's calculated columns (IsNewColumn) as
        /// expression columns, as DataBind adds them to DtSource.
        /// </summary>
        protected override void OnDataSourceChanged(EventArgs e)
        {
            DataTable dt = DataSource as DataTable;
            if (dt != null && columnParms != null)
                foreach (DataColumnParm d in columnParms)
                    if (d.IsNewColumn && !dt.Columns.Contains(d.ColumnName))
                        dt.Columns.Add(d.ColumnName, typeof(decimal), d.CalculateType);
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Enter moves on as this says (NextCell: to the next cell of the row; EnterNextRow/MoveDown:
        /// to the row below); Normal leaves Enter to the grid.
        /// </summary>
        public DataGridViewRowCellEnterMode CellEnterMode
        {
            get { return _cellEnterMode; }
            set { _cellEnterMode = value; }
        }
        private DataGridViewRowCellEnterMode _cellEnterMode = DataGridViewRowCellEnterMode.Normal;

        /// <summary>
        /// Whether the focus goes back to a cell whose value its check refused.
        /// </summary>
        [DefaultValue(true)]
        public bool BackFocusIfCheckFail { get; set; } = true;

        /// <summary>
        /// The most characters a text column takes while edited, by column name.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<string, int> InputTextBoxColumnMaxLength { get; set; } = new Dictionary<string, int>();

        protected override void OnEditingControlShowing(DataGridViewEditingControlShowingEventArgs e)
        {
            base.OnEditingControlShowing(e);
            TextBox box = e.Control as TextBox;
            int max;
            if (box != null && CurrentCell != null)
                box.MaxLength = InputTextBoxColumnMaxLength != null
                    && InputTextBoxColumnMaxLength.TryGetValue(Columns[CurrentCell.ColumnIndex].Name, out max) ? max : 32767;
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter && (!IsCurrentCellInEditMode || EndEdit()) && MoveOnEnter())
                return true;
            return base.ProcessDialogKey(keyData);
        }

        private bool MoveOnEnter()
        {
            if (CurrentCell == null)
                return false;
            int row = CurrentCell.RowIndex;
            int col = CurrentCell.ColumnIndex;
            switch (_cellEnterMode)
            {
                case DataGridViewRowCellEnterMode.NextCell:
                case DataGridViewRowCellEnterMode.NextEditCell:
                    for (int c = col + 1; c < Columns.Count; c++)
                    {
                        DataGridViewCell cell = Rows[row].Cells[c];
                        if (cell.Visible && (_cellEnterMode == DataGridViewRowCellEnterMode.NextCell || !cell.ReadOnly))
                        {
                            CurrentCell = cell;
                            return true;
                        }
                    }
                    return false;
                case DataGridViewRowCellEnterMode.EnterNextRow:
                case DataGridViewRowCellEnterMode.MoveDown:
                    if (row + 1 < Rows.Count && Rows[row + 1].Cells[col].Visible)
                    {
                        CurrentCell = Rows[row + 1].Cells[col];
                        return true;
                    }
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Sums the IsSum columns of the data again and redraws the footer.
        /// </summary>
        public void RecalculateSummary()
        {
            DataTable dt = DtSource ?? DataSource as DataTable;
            if (dt != null)
                FooterDataRefresh(dt.DefaultView);
        }

        /// <summary>
        /// Adds an empty row to the grid's table (or bound list); with focus, the first visible cell that takes
        /// input of that row becomes the current cell.
        /// </summary>
        public void AddNewRow(bool focus)
        {
            DataTable dt = DtSource ?? DataSource as DataTable;
            IBindingList list = DataSource as IBindingList;
            if (dt != null)
                dt.Rows.Add(dt.NewRow());
            else if (list != null && list.AllowNew)
                list.AddNew();
            else
                return;
            if (!focus || Rows.Count == 0)
                return;
            foreach (DataGridViewCell cell in Rows[Rows.Count - 1].Cells)
            {
                if (cell.Visible && !cell.ReadOnly)
                {
                    CurrentCell = cell;
                    break;
                }
            }
        }

        /// <summary>
        /// True when no row holds a value.
        /// </summary>
        public bool IsEmpty()
        {
            foreach (DataGridViewRow row in Rows)
                foreach (DataGridViewCell cell in row.Cells)
                    if (cell.Value != null && cell.Value != DBNull.Value && cell.Value.ToString().Trim() != "")
                        return false;
            return true;
        }
    }

    public static class DataGridViewColumnCollectionExtensions
    {
        /// <summary>
        /// Whether the grid has a column of that name.
        /// </summary>
        public static bool Exists(this DataGridViewColumnCollection columns, string columnName)
        {
            return columns.Contains(columnName);
        }
    }
}
