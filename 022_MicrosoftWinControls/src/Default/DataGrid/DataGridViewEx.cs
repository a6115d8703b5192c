using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Common;
using Microsoft.Common.Extensoin;
using Microsoft.WinControls.Common;

namespace Microsoft.WinControls.Default.DataGrid
{
    /// <summary>
    /// Grid of the touch screens: its cells are painted by CellDrawTool (cross headers, custom
    /// borders, tree icons, disabled masks); in list-view mode the bound items are laid out one per
    /// cell; rows of a tree collapse and expand; pages move by whole rows.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        #region Fields

        private IList m_source;
        private int m_listColumnCount;
        private readonly List<DataGridViewColumn> m_crossColumns = new List<DataGridViewColumn>();
        private readonly HashSet<DataGridViewRow> m_disabledRows = new HashSet<DataGridViewRow>();
        private GridListViewItemParameters m_listViewItemParameters = new GridListViewItemParameters();
        private bool m_currentRowOffsetHeightVisible;
        private DateTime m_lastClick = DateTime.MinValue;

        #endregion

        public DataGridViewEx()
        {
            DoubleBuffered = true;
            DisableFont = Font;
        }

        #region Paint settings

        public TextRenderingHint TextQuality { get; set; } = TextRenderingHint.AntiAliasGridFit;

        /// <summary>Top-level header layout: plain columns and DataGridViewCrossColumn spans.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<DataGridViewColumn> CrossColumns { get { return m_crossColumns; } }

        public int ColumnHeaderRowCount { get; set; } = 1;
        public Image HeaderBackgroundImage { get; set; }
        public Color HeaderHorizontalBorderColor { get; set; } = Color.Empty;
        public Color HeaderVerticalBorderColor { get; set; } = Color.Empty;
        public bool IsDrawCellOutBorder { get; set; }
        public Color CellBorderColor { get; set; } = Color.Gainsboro;
        public int CellBorderWidth { get; set; } = 1;
        public Color SelectedCellBorderColor { get; set; } = Color.Gainsboro;
        public int SelectedCellBorderWidth { get; set; } = 1;
        public bool CustomCellBorderVisible { get; set; }
        public int CellBorderIndent { get; set; }
        public float[] CellBorderPattern { get; set; }
        public Color RepairBottomLineColor { get; set; } = Color.Empty;
        public int RepairBottomLineOffsetY { get; set; }
        public bool IsRepairBorder { get; set; }
        public bool IsIgnoreCurrentCellBackground { get; set; }

        /// <summary>The current cell is painted like the others.</summary>
        public bool HideSelection { get; set; }
        public int MinRowHeight { get; set; } = 22;

        /// <summary>Paints with the standard grid instead of CellDrawTool.</summary>
        public bool IgnoreCustomDraw { get; set; }

        /// <summary>A row cut by the bottom edge is left blank.</summary>
        public bool IsIgnoreHalfRow { get; set; }

        public string RowStateIconFieldName { get; set; }
        public ImageList RowStateIconList { get; set; }
        public int RowStateIconOffsetX { get; set; }
        public int RowStateIconOffsetY { get; set; }

        public GridViewMode ViewMode { get; set; } = GridViewMode.Default;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridListViewItemParameters ListViewItemParameters
        {
            get { return m_listViewItemParameters; }
            set { m_listViewItemParameters = value ?? new GridListViewItemParameters(); }
        }

        public Color DisableBackColor { get; set; } = Color.FromArgb(240, 240, 240);

        /// <summary>单元格背景色（默认单元格样式的背景色）</summary>
        public Color CellBackColor { get { return DefaultCellStyle.BackColor; } set { DefaultCellStyle.BackColor = value; } }
        public Color DisableForeColor { get; set; } = Color.Gray;
        public Font DisableFont { get; set; }
        public int DisableBorderWidth { get; set; } = 1;
        public int DisableCircleScale { get; set; } = 8;

        public int CurrentRowOffsetHeight { get; set; }

        /// <summary>The current row is drawn CurrentRowOffsetHeight taller.</summary>
        public bool CurrentRowOffsetHeightVisible
        {
            get { return m_currentRowOffsetHeightVisible; }
            set
            {
                if (m_currentRowOffsetHeightVisible == value) return;
                m_currentRowOffsetHeightVisible = value;
                CurrentRowOffsetVisibleChanged?.Invoke(this, EventArgs.Empty);
                Invalidate();
            }
        }

        public event EventHandler CurrentRowOffsetVisibleChanged;

        public Microsoft.WinControls.BeforeDrawDefaultNumericSpinnerHandler BeforeDrawDefaultNumericSpinner { get; set; }
        public GetDefaultCellContentHandler GetDefaultCellContentHandler { get; set; }
        public GetCellBorderColorHandler GetCellBorderColorHandler { get; set; }
        public GetCellItemContentHandler GetCellItemContentHandler { get; set; }

        #endregion

        #region Tree

        public ListTreeViewConfig TreeConfig { get; set; } = new ListTreeViewConfig();

        /// <summary>Expand and collapse clicks are ignored.</summary>
        public bool IsIgnoreEc { get; set; }

        /// <summary>Called after a row was expanded or collapsed (sender: the row's data).</summary>
        public EventHandler AfterEc;

        public bool ValidateTreeConfig()
        {
            return TreeConfig != null
                && !string.IsNullOrEmpty(TreeConfig.EcIconPropertyName)
                && !string.IsNullOrEmpty(TreeConfig.StatusPropertyName)
                && !string.IsNullOrEmpty(TreeConfig.ChildListName);
        }

        /// <summary>True when the row's status value reads as the collapsed value.</summary>
        public bool GetRowEcStatus(int _rowIndex)
        {
            if (!ValidateTreeConfig() || _rowIndex < 0 || _rowIndex >= Rows.Count) return false;
            object value = Entity.GetProperty(Rows[_rowIndex].DataBoundItem, TreeConfig.StatusPropertyName) ?? "";
            string collapsed = TreeConfig.CollapsedValue == null ? "" : TreeConfig.CollapsedValue.ToString();
            return value.ToString() == collapsed;
        }

        /// <summary>Collapses an expanded row or expands a collapsed one; its child rows hide or show.</summary>
        public void ChangeEcStatus(int _rowIndex)
        {
            if (!ValidateTreeConfig()) return;
            object data = Rows[_rowIndex].DataBoundItem;
            object child = Entity.GetProperty(data, TreeConfig.ChildListName);
            if (child == null || child.GetCount() == 0) return;
            bool collapse = !GetRowEcStatus(_rowIndex);
            Entity.SetProperty(data, TreeConfig.StatusPropertyName, collapse ? TreeConfig.CollapsedValue : TreeConfig.ExpandedValue);
            CurrencyManager cm = BindingContext != null && DataSource != null ? (CurrencyManager)BindingContext[DataSource, DataMember] : null;
            cm?.SuspendBinding();
            SetChildRowsVisible(data, !collapse);
            cm?.ResumeBinding();
            InvalidateRow(_rowIndex);
            AfterEc?.Invoke(data, EventArgs.Empty);
        }

        private void SetChildRowsVisible(object _parent, bool _visible)
        {
            foreach (DataGridViewRow row in Rows)
            {
                object data = row.DataBoundItem;
                if (data == null || !ReferenceEquals(Entity.GetProperty(data, TreeConfig.ParentPropertyName), _parent)) continue;
                if (row.Index == CurrentCell?.RowIndex && !_visible) CurrentCell = null;
                row.Visible = _visible;
                // A collapsed child keeps its own children hidden when its parent opens again.
                if (!_visible || !GetRowEcStatus(row.Index)) SetChildRowsVisible(data, _visible);
            }
        }

        #endregion

        #region Enable

        public CellDisableMode DisableMode { get; set; } = CellDisableMode.Default;

        public bool GetRowEnable(int _rowIndex)
        {
            return _rowIndex < 0 || _rowIndex >= Rows.Count || !m_disabledRows.Contains(Rows[_rowIndex]);
        }

        public void SetRowEnable(int _rowIndex, bool _enable)
        {
            if (_enable) m_disabledRows.Remove(Rows[_rowIndex]);
            else m_disabledRows.Add(Rows[_rowIndex]);
            InvalidateRow(_rowIndex);
        }

        /// <summary>Disables or enables the rows bound to the given items.</summary>
        public void SetRowsEnable(IEnumerable _items, bool _enable)
        {
            List<object> items = _items.Cast<object>().ToList();
            foreach (DataGridViewRow row in Rows)
            {
                if (row.DataBoundItem != null && items.Contains(row.DataBoundItem)) SetRowEnable(row.Index, _enable);
            }
        }

        /// <summary>
        /// The bound items of the rows whose first check-box cell is ticked (true or "1"); disabled
        /// rows only with _includeDisabled; the ticks are cleared with _clearChecked.
        /// </summary>
        public List<T> GetCheckedList<T>(bool _includeDisabled, bool _clearChecked)
        {
            List<T> result = new List<T>();
            DataGridViewColumn column = Columns.OfType<DataGridViewCheckBoxColumn>().FirstOrDefault();
            if (column == null) return result;
            if (IsCurrentCellDirty) CommitEdit(DataGridViewDataErrorContexts.Commit);
            foreach (DataGridViewRow row in Rows)
            {
                DataGridViewCell cell = row.Cells[column.Index];
                string value = Convert.ToString(cell.Value);
                if (value != "1" && !value.Equals(bool.TrueString, StringComparison.OrdinalIgnoreCase)) continue;
                if (!_includeDisabled && !GetRowEnable(row.Index)) continue;
                if (row.DataBoundItem is T) result.Add((T)row.DataBoundItem);
                if (_clearChecked) cell.Value = false;
            }
            return result;
        }

        /// <summary>Disables or enables one cell; the tip is written over a disabled cell.</summary>
        public void SetCellEnable(DataGridViewCell _cell, bool _enable, string _tip = null)
        {
            _cell.SetEnable(_enable);
            _cell.ToolTipText = _enable ? "" : (_tip ?? "");
            if (_cell.RowIndex >= 0 && _cell.ColumnIndex >= 0) InvalidateCell(_cell);
        }

        #endregion

        #region Binding

        /// <summary>Binds the list, one item a row.</summary>
        public void SetBindSource(object _list)
        {
            m_source = _list as IList;
            ViewMode = GridViewMode.Default;
            m_disabledRows.Clear();
            DataSource = null;
            DataSource = _list;
        }

        /// <summary>Lays the items out one per cell, _columnCount cells a row.</summary>
        public void SetListViewSource(IList _list, int _columnCount)
        {
            m_source = _list;
            m_listColumnCount = _columnCount;
            ViewMode = GridViewMode.ListView;
            m_disabledRows.Clear();
            DataSource = null;
            Rows.Clear();
            if (_list == null || _columnCount <= 0 || Columns.Count < _columnCount) return;
            int rowCount = (_list.Count + _columnCount - 1) / _columnCount;
            for (int r = 0; r < rowCount; r++)
            {
                int ix = Rows.Add();
                Rows[ix].Height = ListViewItemParameters.Height;
                for (int c = 0; c < _columnCount; c++)
                {
                    int i = r * _columnCount + c;
                    Rows[ix].Cells[c].Value = i < _list.Count ? _list[i] : null;
                }
            }
        }

        /// <summary>The bound items, in their order.</summary>
        public List<T> GetDataList<T>()
        {
            return m_source == null ? new List<T>() : m_source.OfType<T>().ToList();
        }

        public void AddItem(object _item)
        {
            if (m_source == null) m_source = new ArrayList();
            m_source.Add(_item);
            Rebind();
        }

        /// <summary>Binds a typed list (the generic form callers write).</summary>
        public void SetBindSource<T>(List<T> _list)
        {
            SetBindSource((object)_list);
        }

        /// <summary>Lays a typed list out one item per cell (the generic form callers write).</summary>
        public void SetListViewSource<T>(List<T> _list, int _columnCount)
        {
            SetListViewSource((IList)_list, _columnCount);
        }

        /// <summary>
        /// In VirtualMode the grid keeps no cell values: a list-view cell reads its item from the bound
        /// list. A column with a DataPropertyName that Mono left unbound (bound before the list had an
        /// item type, e.g. an empty BindingSource, .NET rebinds it when the type changes) reads that
        /// property of its row's bound item.
        /// </summary>
        protected override void OnCellValueNeeded(DataGridViewCellValueEventArgs e)
        {
            base.OnCellValueNeeded(e);
            if (ViewMode == GridViewMode.ListView && m_source != null && e.ColumnIndex < m_listColumnCount)
            {
                int i = e.RowIndex * m_listColumnCount + e.ColumnIndex;
                e.Value = i < m_source.Count ? m_source[i] : null;
            }
            else if (e.Value == null && e.ColumnIndex >= 0 && e.RowIndex >= 0 && e.RowIndex < Rows.Count
                && !string.IsNullOrEmpty(Columns[e.ColumnIndex].DataPropertyName) && !Columns[e.ColumnIndex].IsDataBound)
            {
                object item = Rows[e.RowIndex].DataBoundItem;
                PropertyDescriptor property = item == null ? null : TypeDescriptor.GetProperties(item).Find(Columns[e.ColumnIndex].DataPropertyName, true);
                if (property != null)
                    e.Value = property.GetValue(item);
            }
        }

        /// <summary>Adds the item; its row becomes current and/or is scrolled into view.</summary>
        public void AddItem(object _item, bool _isSetCurrent, bool _isScrollToItem)
        {
            AddItem(_item);
            int ix = Rows.Count - 1;
            if (ix < 0) return;
            if (_isSetCurrent && Columns.Count > 0 && Rows[ix].Visible) CurrentCell = Rows[ix].Cells[0];
            if (_isScrollToItem && Rows[ix].Visible) FirstDisplayedScrollingRowIndex = ix;
        }

        /// <summary>As AddItem(item, current, scroll); the new row is _offsetHeight pixels taller.</summary>
        public void AddItem(object _item, bool _isSetCurrent, bool _isScrollToItem, int _offsetHeight)
        {
            AddItem(_item, _isSetCurrent, _isScrollToItem);
            if (Rows.Count > 0) Rows[Rows.Count - 1].Height += _offsetHeight;
        }

        public void AddItems<T>(IEnumerable<T> _items)
        {
            if (m_source == null) m_source = new List<T>();
            foreach (T item in _items) m_source.Add(item);
            Rebind();
        }

        public void RemoveItem(int _index)
        {
            if (m_source == null || _index < 0 || _index >= m_source.Count) return;
            m_source.RemoveAt(_index);
            Rebind();
        }

        public void ClearData()
        {
            m_source?.Clear();
            Rebind();
        }

        private void Rebind()
        {
            if (ViewMode == GridViewMode.ListView) SetListViewSource(m_source, Columns.Count);
            else SetBindSource(m_source);
        }

        #endregion

        #region Paging

        /// <summary>A page up is possible while rows lie above the first shown one.</summary>
        public bool IsCanPageUp()
        {
            return Rows.Count > 0 && FirstDisplayedScrollingRowIndex > FirstVisibleIndex();
        }

        /// <summary>A page down is possible while visible rows lie below the fully shown ones.</summary>
        public bool IsCanPageDown()
        {
            int first = FirstDisplayedScrollingRowIndex;
            if (first < 0) return false;
            int below = 0;
            for (int ix = first; ix >= 0; ix = Rows.GetNextRow(ix, DataGridViewElementStates.Visible)) below++;
            return below > DisplayedRowCount(false);
        }

        /// <summary>Scrolls up by _height pixels of rows (one screen when 0).</summary>
        public void PageUp(int _height = 0)
        {
            FixPageUp(RowsIn(_height, false));
        }

        /// <summary>Scrolls down by _height pixels of rows (one screen when 0).</summary>
        public void PageDown(int _height = 0)
        {
            FixPageDown(RowsIn(_height, true));
        }

        /// <summary>Scrolls up by _rowCount rows; tells whether the grid moved.</summary>
        public bool FixPageUp(int _rowCount)
        {
            int first = FirstDisplayedScrollingRowIndex;
            int ix = first;
            for (int n = 0; n < Math.Max(1, _rowCount) && ix >= 0; n++)
            {
                int prev = Rows.GetPreviousRow(ix, DataGridViewElementStates.Visible);
                if (prev < 0) break;
                ix = prev;
            }
            if (ix >= 0) FirstDisplayedScrollingRowIndex = ix;
            return ix != first;
        }

        /// <summary>Scrolls down by _rowCount rows; tells whether the grid moved.</summary>
        public bool FixPageDown(int _rowCount)
        {
            if (!IsCanPageDown()) return false;
            int first = FirstDisplayedScrollingRowIndex;
            int ix = first;
            for (int n = 0; n < Math.Max(1, _rowCount) && ix >= 0; n++)
            {
                int next = Rows.GetNextRow(ix, DataGridViewElementStates.Visible);
                if (next < 0) break;
                ix = next;
            }
            if (ix >= 0) FirstDisplayedScrollingRowIndex = ix;
            return ix != first;
        }

        private int FirstVisibleIndex()
        {
            return Rows.GetFirstRow(DataGridViewElementStates.Visible);
        }

        private int RowsIn(int _height, bool _down)
        {
            int height = _height > 0 ? _height : DisplayRectangle.Height - (ColumnHeadersVisible ? ColumnHeadersHeight : 0);
            int ix = FirstDisplayedScrollingRowIndex, count = 0, sum = 0;
            if (ix < 0) return 1;
            if (!_down) ix = Rows.GetPreviousRow(ix, DataGridViewElementStates.Visible);
            while (ix >= 0)
            {
                sum += Rows[ix].Height;
                if (sum > height) break;
                count++;
                ix = _down ? Rows.GetNextRow(ix, DataGridViewElementStates.Visible) : Rows.GetPreviousRow(ix, DataGridViewElementStates.Visible);
            }
            return Math.Max(1, count);
        }

        #endregion

        #region Click

        /// <summary>Milliseconds in which a second click on the grid is ignored (0: none).</summary>
        public int ClickSpeedSpan { get; set; }

        public bool IsSetFocusWhenClick { get; set; } = true;

        /// <summary>Key presses stop at the grid (the arrow keys don't move the current cell).</summary>
        public bool SuppressKeyPress { get; set; }

        /// <summary>Raised when a cell is pressed; _button is the cell's hosted button, if any.</summary>
        public event CustomDataGridViewCellMouseEventHandler AfterCellMouseDownClick;

        /// <summary>Called when a button hosted in a cell is clicked.</summary>
        public CellButtonClickHandler BeforeButtonClick;

        /// <summary>Called after a button hosted in a cell was clicked.</summary>
        public CellButtonClickHandler AfterButtonClick;

        /// <summary>Called when the current cell moves to another row (sender: the grid).</summary>
        public EventHandler CustomCurrentRowChanged;
        private int m_lastCurrentRowIndex = -1;

        protected override void OnCurrentCellChanged(EventArgs e)
        {
            base.OnCurrentCellChanged(e);
            int ix = CurrentCell == null ? -1 : CurrentCell.RowIndex;
            if (ix == m_lastCurrentRowIndex) return;
            m_lastCurrentRowIndex = ix;
            CustomCurrentRowChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnCellMouseDown(DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left)
            {
                base.OnCellMouseDown(e);
                return;
            }
            if (ClickSpeedSpan > 0 && (DateTime.Now - m_lastClick).TotalMilliseconds < ClickSpeedSpan) return;
            m_lastClick = DateTime.Now;
            if (IsSetFocusWhenClick && !Focused) Focus();
            DataGridViewCell cell = Rows[e.RowIndex].Cells[e.ColumnIndex];
            // A disabled row or cell can't be chosen.
            if (!GetRowEnable(e.RowIndex) || !cell.GetEnable()) return;
            int lastRowIndex = CurrentCell == null ? -1 : CurrentCell.RowIndex;
            base.OnCellMouseDown(e);
            if (cell.Visible) CurrentCell = cell;
            if (!IsIgnoreEc && ValidateTreeConfig() && Columns[e.ColumnIndex].Name == TreeConfig.EcIconPropertyName)
            {
                ChangeEcStatus(e.RowIndex);
            }
            // A press on a hot area that the cell's painting left (a rich label's button) is a
            // click on a button named after the area's action.
            HotArea area = RichItemTool.GetHotArea(cell.GetHotAreas(), e.X, e.Y);
            if (area == null || !area.Enable)
            {
                AfterCellMouseDownClick?.Invoke(this, e, null);
                return;
            }
            using (Button button = new Button() { Name = area.Action, Text = (area.Config as RichLabelItem)?.Text })
            {
                BeforeButtonClick?.Invoke(cell, button, lastRowIndex);
                AfterCellMouseDownClick?.Invoke(this, e, button);
                AfterButtonClick?.Invoke(cell, button, lastRowIndex);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (SuppressKeyPress)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        #endregion

        #region Layout of the newer designers

        /// <summary>Name of the bound items' key property.</summary>
        public string PrimaryKeyField { get; set; }

        /// <summary>Name of the check-box column of a multi-select grid.</summary>
        public string CheckColumnName { get; set; }

        public int CellOffsetHeight { get; set; }
        public bool IsApplyCustomMutilSelect { get; set; }
        public bool IsRefreshVisibleRangeWhenEc { get; set; } = true;
        public bool IsDefaultCell { get; set; }

        /// <summary>The pointer turns to a hand over the rows.</summary>
        public bool IsChangeCursorWhenMouseMove { get; set; }

        /// <summary>While set, the grid is not repainted.</summary>
        public bool IsSuspending { get; set; }

        /// <summary>First visible row kept by ResetVisibleRange.</summary>
        public int SuspendFirstVisibleIndex { get; set; }

        public int FirstVisibleRowIndex { get { return FirstDisplayedScrollingRowIndex; } }
        public int EndVisibleRowIndex { get { return FirstDisplayedScrollingRowIndex < 0 ? -1 : FirstDisplayedScrollingRowIndex + DisplayedRowCount(false) - 1; } }

        /// <summary>The first visible cell of the top row shown; Mono's grid returns only a cell that was set.</summary>
        public new DataGridViewCell FirstDisplayedCell
        {
            get
            {
                int row = FirstDisplayedScrollingRowIndex;
                DataGridViewColumn column = Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                return base.FirstDisplayedCell ?? (row >= 0 && row < Rows.Count && column != null ? Rows[row].Cells[column.Index] : null);
            }
            set { base.FirstDisplayedCell = value; }
        }

        /// <summary>Builds the grid's columns from CrossColumns: a plain column as it is, a cross
        /// column by its leaf columns, left to right.</summary>
        public void CreateStyleColumns()
        {
            Columns.Clear();
            foreach (DataGridViewColumn c in m_crossColumns) AddLeafColumns(c);
        }

        private void AddLeafColumns(DataGridViewColumn _column)
        {
            DataGridViewCrossColumn cross = _column as DataGridViewCrossColumn;
            if (cross == null)
            {
                Columns.Add(_column);
                return;
            }
            foreach (DataGridViewColumn c in cross.Columns) AddLeafColumns(c);
        }

        /// <summary>Scrolls row _firstIndex (when given) to the top, keeps it in
        /// SuspendFirstVisibleIndex, and repaints.</summary>
        public void ResetVisibleRange(int _height = 0, int _firstIndex = -1, bool _isSelectFirst = false, bool _isRefresh = true)
        {
            if (_firstIndex >= 0 && _firstIndex < Rows.Count && Rows[_firstIndex].Visible)
                FirstDisplayedScrollingRowIndex = _firstIndex;
            SuspendFirstVisibleIndex = Math.Max(FirstDisplayedScrollingRowIndex, 0);
            if (_isSelectFirst && FirstDisplayedScrollingRowIndex >= 0 && Columns.Count > 0)
                CurrentCell = Rows[FirstDisplayedScrollingRowIndex].Cells[0];
            if (_isRefresh) Invalidate();
        }

        public int GetLastVisibleRowIndex()
        {
            return EndVisibleRowIndex;
        }

        public int GetFirstVisibleRowIndex()
        {
            return FirstVisibleRowIndex;
        }

        private Action m_pendingVisibleRange;

        /// <summary>The bound list is rebuilt: the grid stops following it (and repainting) until
        /// ResumeBinding.</summary>
        public void SuspendNewBinding()
        {
            IsSuspending = true;
            BindingSource bs = DataSource as BindingSource;
            if (bs != null) bs.RaiseListChangedEvents = false;
        }

        /// <summary>ResetVisibleRange for a list rebuilt under SuspendNewBinding; applied once the
        /// binding resumes.</summary>
        public void ResetNewVisibleRange(int _height, int _firstIndex, bool _isSelectFirst, bool _isRefresh)
        {
            m_pendingVisibleRange = () => ResetVisibleRange(_height, _firstIndex, _isSelectFirst, _isRefresh);
            if (!IsSuspending) ResumeBinding(false);
        }

        /// <summary>The grid follows its bound list again; _isRefresh rereads the rebuilt list.</summary>
        public void ResumeBinding(bool _isRefresh)
        {
            BindingSource bs = DataSource as BindingSource;
            if (bs != null)
            {
                bs.RaiseListChangedEvents = true;
                if (_isRefresh) bs.ResetBindings(false);
            }
            IsSuspending = false;
            Action range = m_pendingVisibleRange;
            m_pendingVisibleRange = null;
            range?.Invoke();
            Invalidate();
        }

        /// <summary>Number of rows, from _from on in the given direction, that fill _height pixels
        /// (at least one).</summary>
        private int RowsInHeight(int _from, int _step, int _height)
        {
            int count = 0, used = 0;
            for (int i = _from; i >= 0 && i < Rows.Count; i += _step)
            {
                if (!Rows[i].Visible) continue;
                used += Rows[i].Height;
                if (used > _height && count > 0) break;
                count++;
            }
            return Math.Max(count, 1);
        }

        /// <summary>Scrolls up by the rows that fill _height pixels (0: one row).</summary>
        public void SkipUp(int _height = 0)
        {
            int first = FirstDisplayedScrollingRowIndex;
            if (first <= 0) return;
            FirstDisplayedScrollingRowIndex = Math.Max(0, first - RowsInHeight(first - 1, -1, _height));
        }

        /// <summary>Scrolls down by the rows that fill _height pixels (0: one row).</summary>
        public void SkipDown(int _height = 0)
        {
            int first = FirstDisplayedScrollingRowIndex;
            if (first < 0 || EndVisibleRowIndex >= Rows.Count - 1) return;
            FirstDisplayedScrollingRowIndex = Math.Min(Rows.Count - 1, first + RowsInHeight(first, 1, _height));
        }

        /// <summary>Scrolls so that the last row sits at the bottom of _height pixels.</summary>
        public void ScrollRowIntoBottom(int _height)
        {
            if (Rows.Count == 0) return;
            int top = Rows.Count - RowsInHeight(Rows.Count - 1, -1, _height - (ColumnHeadersVisible ? ColumnHeadersHeight : 0));
            FirstDisplayedScrollingRowIndex = Math.Max(0, top);
        }

        /// <summary>Height of every visible row and the column header row (counted hidden too: its callers take their margins off it), plus _offset pixels.</summary>
        public int GetFitHeight(int _offset = 0)
        {
            int height = ColumnHeadersHeight;
            foreach (DataGridViewRow row in Rows)
            {
                if (row.Visible) height += row.Height;
            }
            return height + _offset;
        }

        /// <summary>Repaints once the current message (a scroll) is handled.</summary>
        public void AsyncRefresh()
        {
            if (IsHandleCreated) BeginInvoke(new Action(Invalidate));
            else Invalidate();
        }

        protected override void OnCellMouseEnter(DataGridViewCellEventArgs e)
        {
            if (IsChangeCursorWhenMouseMove) Cursor = e.RowIndex >= 0 ? Cursors.Hand : Cursors.Default;
            base.OnCellMouseEnter(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (IsSuspending) return;
            base.OnPaint(e);
        }

        #endregion

        #region Cell editing

        /// <summary>Called with the cell before its editing control is filled (sender: the cell).</summary>
        public DataGridViewCellEventHandler BeforeShowCellEditControl;

        /// <summary>Called with the cell after its editing control is filled (sender: the cell).</summary>
        public DataGridViewCellEventHandler AfterShowCellEditControl;

        #endregion

        #region Paint

        /// <summary>A cell of a row cut by the bottom edge is hidden when IsIgnoreHalfRow is set.</summary>
        public bool IsHide(DataGridViewCellPaintingEventArgs e)
        {
            if (!IsIgnoreHalfRow || e.RowIndex < 0) return false;
            return GetRowDisplayRectangle(e.RowIndex, true).Height < Rows[e.RowIndex].Height;
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            if (e.Handled || IgnoreCustomDraw) return;
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex < 0) return;
                CellDrawTool.DrawColumnHeaderCell(this, e);
            }
            else if (e.ColumnIndex == -1)
            {
                CellDrawTool.DrawRowHeaderCell(this, e);
            }
            else
            {
                CellDrawTool.DrawDataCell(this, e);
            }
            e.Handled = true;
        }

        #endregion
    }
}
