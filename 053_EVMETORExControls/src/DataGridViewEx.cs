/*
 * Extends the WinForms DataGridView with columns declared up front, a drawn totals footer and a
 * paging bar that raises an event so the caller can load a page. Callers fill ListColumn through
 * the Add overloads, call SetDataGridViewColumns to build grid columns from those descriptions,
 * set DtSource and then call DataBind. DataBind adds computed columns, sums totals, binds the
 * table and attaches the footer and paging panels. Those panels sit in a wrapper Panel that
 * ChangeParent puts in the grid's place when EndInit runs, with the grid docked inside it. Paging
 * state (PageIndex, PageCount, TotalCount, SortName, Direction) is shared by the paging buttons,
 * the Sort override and the row numbers painted into column 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using Microsoft.WinControls.Default.Buttons;
using Microsoft.Win32;
using EVMETOR.Renbenor.Util;
using EVMETOR.ExControls.Properties;

#region 自定义DataGridViewEx
namespace EVMETOR.ExControls
{
    /// <summary>
    /// Implements ISupportInitialize so that the designer's EndInit call, made once the grid sits
    /// in its parent, can swap the grid into its wrapper panel.
    /// </summary>
    public class DataGridViewEx : DataGridView, ISupportInitialize
    {
        /// <summary>
        /// 显示的列表字段列表
        /// 在主程序中初始化，直接给对象赋值即可。
        /// </summary>
        public virtual List<Object> ListColumn
        {
            set { this.listColumn = value; }
            get { return this.listColumn; }
        }
        /// <summary>
        /// SetDataGridViewColumns, DataBind and FooterDataRefresh cast every item to DataColumnParm
        /// in their foreach loops, so an item of another type throws there; Cell_Enter checks the
        /// type instead. The order of grid columns follows this list, shifted by one when the row
        /// number column is present.
        /// </summary>
        private List<Object> listColumn = new List<object>();

        /// <summary>
        /// Where the Add overloads put a new column; a grid that keeps its columns in a list of
        /// its own puts them there.
        /// </summary>
        protected virtual void AddColumnParm(DataColumnParm d)
        {
            this.listColumn.Add(d);
        }

        /// <summary>
        /// 修改或添加的字段列表
        /// 在主程序中初始化，直接给对象赋值即可。
        /// </summary>
        public virtual List<Object> DefaultColumn
        {
            set { this._defaultColumn = value; }
            get { return this._defaultColumn; }
        }
        private List<Object> _defaultColumn = new List<object >();

        /// <summary>
        /// 是否显示行序号
        /// </summary>
        public virtual bool RowNoVisible
        {
            set { this.rowNoVisible = value; }
            get { return this.rowNoVisible; }
        }

        /// <summary>
        /// When true, SetDataGridViewColumns inserts the rownum column at index 0 and
        /// OnCellPainting writes numbers into column 0. Cell_Enter also shifts its ListColumn index
        /// by one on this flag.
        /// </summary>
        private bool rowNoVisible = true;

        /// <summary>
        /// 行序号列宽度
        /// </summary>
        public virtual int RowNoWidth
        {
            set { this.rowNoWidth = value; }
            get { return this.rowNoWidth; }
        }
        /// <summary>
        /// SetDataGridViewColumns uses this only when it is above zero; 0 or a negative value falls
        /// back to 40.
        /// </summary>
        private int rowNoWidth = 40;

        /// <summary>
        /// 编辑框的背景颜色
        /// </summary>
        public virtual Color Editcolor
        {
            set { this._editcolor = value; }
            get { return this._editcolor; }
        }

        private Color _editcolor = Color.Snow;

        //是否Enter定位下一格
        private bool _enterToNextCell;

        [DefaultValue(true)]
        [Description("是否Enter定位下一格")]
        public virtual bool EnterToNextCell
        {
            get { return _enterToNextCell; }
            set
            {
                if (_enterToNextCell != value)
                {
                    Invalidate();
                }
                _enterToNextCell = value;
            }
        }

        /// <summary>
        /// Gap in pixels that AdjustFooterPanelToGrid adds below the grid's height when it places
        /// FooterPanel.
        /// </summary>
        private int summaryRowSpace;

        [Browsable(true)]
        [Category("Summary")]
        public virtual int SummaryRowSpace
        {
            get { return summaryRowSpace; }
            set { summaryRowSpace = value; }
        }

        //是否用户自定义keydown事件
        private bool _userKeyDowns;

        [DefaultValue(true)]
        [Description("是否用户自定义keydown事件")]
        public virtual bool UserKeyDowns
        {
            get { return _userKeyDowns; }
            set
            {
                if (_userKeyDowns != value)
                {
                    Invalidate();
                }
                _userKeyDowns = value;
            }
        }

        //自定义的DataTable类型数据源
        [Browsable(true)]
        [Description("自定义的DataTable类型数据源")]
        [Category("扩展")]
        private DataTable _dtSource;

        public virtual DataTable DtSource
        {
            get { return _dtSource; }
            set { _dtSource = value; }
        }

        //是否正在载入数据
        private bool _isDataLoading;

        /// <summary>
        /// While true, the Paint handler draws a loading message instead of refreshing the footer,
        /// and OnFrameChanged keeps invalidating the grid.
        /// </summary>
        public bool IsDataLoading
        {
            get { return _isDataLoading; }
            set { _isDataLoading = value; }
        }

        /// <summary>
        /// ThisPage by default, so a header click sorts only the rows now bound. AllPage raises
        /// PagingEvent first so the caller can reload, and Disabled makes Sort return without doing
        /// anything.
        /// </summary>
        private PageSortMode _pageSortMode = PageSortMode.ThisPage;

        /// <summary>
        /// These are replaced by new controls on every PagingPanelRefresh. SetPagingControlStatus
        /// dereferences them, so it can only run after a refresh has created them.
        /// </summary>
        private ButtonEx btnFirst;
        private ButtonEx btnPre;
        private ButtonEx btnNext;
        private ButtonEx btnEnd;
        private TextBox txtCurrPage;
        /// <summary>
        /// Wrapper that ChangeParent puts in the grid's place; it holds the grid and
        /// footerPanelContainer.
        /// </summary>
        private Panel panel;
        private Panel spacePanel;
        /// <summary>
        /// DataBind docks this to the bottom of panel; it holds FooterPanel and PagingPanel.
        /// </summary>
        private Panel footerPanelContainer;
        private IContainer components;

        /// <summary>
        /// Sets the defaults and wires the events. The three panels are created here, but
        /// ChangeParent and DataBind attach them to the form later.
        /// </summary>
        public DataGridViewEx()
        {
            //用户自定义KEYDOWN(更改Enter健的功能),如果启用系统的keydown事件，必须设为ture
            _userKeyDowns = false;

            _enterToNextCell = true;

            panel = new Panel();
            spacePanel = new Panel();
            footerPanelContainer = new Panel();

            //缺省属性
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            RowHeadersVisible = false;
            EnableHeadersVisualStyles = false;
            BorderStyle = SIGListVar.DgvBorderStyle;
            BackgroundColor = SIGListVar.DgvBackColor;
            AlternatingRowsDefaultCellStyle.BackColor = SIGListVar.DgvRowColor;
            ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(231, 234, 237);
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            AllowUserToResizeRows = false;

            //事件
            DataError += new DataGridViewDataErrorEventHandler(DataGridViewList_DataError);
            // The Paint and Resize handlers keep the footer and paging bar redrawn and sized with
            // the grid, because their drawing is not retained by the panels.
            this.Paint += new System.Windows.Forms.PaintEventHandler(DataGridViewEx_Paint);
            this.Resize += new EventHandler(DataGridViewEx_Resize);
            this.HorizontalScrollBar.VisibleChanged += 
                    new EventHandler(HorizontalScrollBar_VisibleChanged);
            this.HorizontalScrollBar.Scroll += new ScrollEventHandler(HorizontalScrollBar_Scroll);

            this.CellEnter += new DataGridViewCellEventHandler(Cell_Enter);

        }

        /// <summary>
        /// Every key goes to the base handling unchanged, so Enter keeps the standard grid
        /// behaviour here.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Columns built by SetDataGridViewColumns carry a DataColumnParm in Tag, and their errors
        /// pass here without a message. Only untagged columns, such as rownum or columns added
        /// another way, show the message box. An error for a column index outside the grid returns
        /// at once.
        /// </summary>
        public void DataGridViewList_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = false;
            bool isSpecial = false;
            if (e.ColumnIndex <0 || e.ColumnIndex >= this.ColumnCount) return;
            if (this.Columns[e.ColumnIndex].Tag == null)
            {
                isSpecial = true;
            }

            if (isSpecial)
            {
                if (this.CurrentCell.ColumnIndex < 0)
                {
                    return;
                }
                MessageBox.Show("[" + this.Columns[e.ColumnIndex].HeaderText + "]输入的数值的格式或范围不对！\n请按照系统要求的正确数字格式或数值范围输入，或按ESC键取消！");
            }
        }

        /// <summary>
        /// Rebuilds every grid column from ListColumn and clears any columns added directly to the
        /// grid. It must run before DataBind and again after ListColumn changes. It returns without
        /// effect in design mode and throws when ListColumn is empty.
        /// </summary>
        public void SetDataGridViewColumns()
        {
            if (this.DesignMode) return;
            if (this.ListColumn.Count <= 0)
            {
                throw (new ArgumentNullException("还没有初始化列表！"));
            }
            this.Columns.Clear();
            // Keeps the bound DataTable from adding its own columns beside the ones built here
            // when DataSource is set.
            this.AutoGenerateColumns = false;

            //手动添加行号列(如果是，在第一列插入)
            if (this.RowNoVisible)
            {
                // The row number column is added first, so it has index 0; OnCellPainting and
                // Cell_Enter rely on that position.
                this.Columns.Add("rownum", "行号");
                //是否设置了行号宽度，如果有，则用此宽度做行号的宽度，如果没有，则用40
                this.Columns["rownum"].Width = this.rowNoWidth > 0 ? this.rowNoWidth : 40;
                this.Columns["rownum"].ReadOnly = true;
                this.Columns["rownum"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            }
            //设置列表头
            foreach (DataColumnParm d in ListColumn)
            {
                // A combo column needs DtData set. DtData also needs at least two columns unless
                // DisplayName is given.
                if (d.ColumnCtl == ColumnControl.CombBox)
                {
                    DataGridViewComboBoxColumn dcb = new DataGridViewComboBoxColumn();
                    dcb.Name = d.ColumnName;
                    dcb.DataPropertyName = d.ColumnName;
                    dcb.HeaderText = d.HeadText;
                    dcb.Visible = d.IsVisiable;
                    dcb.ReadOnly = d.IsReadonly;
                    // Math.Max keeps the width at or above MinimumWidth, so a hidden column given
                    // width 0 gets MinimumWidth instead.
                    dcb.Width = Math.Max(d.Width, dcb.MinimumWidth);
                    dcb.ValueMember = d.ColumnName;//这里指定Value的绑定列 Value保存的是ID
                    // This overwrites the DataPropertyName set above: the cell binds to the
                    // DtSource column named like DtData's first column. Example: with DtData
                    // columns (Id, Name) and ColumnName Id, ValueMember and DataPropertyName are
                    // both Id and the cell displays Name.
                    dcb.DataPropertyName = d.DtData.Columns[0].ColumnName;//这里指定绑定的数据列
                    dcb.DisplayMember = string.IsNullOrEmpty(d.DisplayName) ? d.DtData.Columns[1].ColumnName : d.DisplayName;//这里指定Display的绑定列 Display保存的是名称
                    dcb.DataSource = d.DtData;
                    // DisplayStyle Nothing hides the drop-down button on cells that are not being
                    // edited.
                    dcb.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                    dcb.Tag = d; //放入自定义的列类型
                    this.Columns.Add(dcb);
                }
                else if (d.ColumnCtl == ColumnControl.CheckBox)
                {
                    DataGridViewCheckBoxColumn dcb = new DataGridViewCheckBoxColumn();
                    dcb.Name = d.ColumnName;
                    dcb.DataPropertyName = d.ColumnName;
                    dcb.HeaderText = d.HeadText;
                    dcb.Visible = d.IsVisiable;
                    dcb.ReadOnly = d.IsReadonly;
                    dcb.Width = Math.Max(d.Width, dcb.MinimumWidth);
                    // The check box stores the strings "1" and "0", so the bound DtSource column
                    // has to hold those strings to show checked or unchecked.
                    dcb.ValueType = typeof(System.String);
                    dcb.TrueValue = "1";
                    dcb.FalseValue = "0";
                    dcb.Tag = d; //放入自定义的列类型
                    this.Columns.Add(dcb);
                }
                else
                {
                    DataGridViewTextBoxColumn dc = new DataGridViewTextBoxColumn();
                    dc.HeaderText = d.HeadText;
                    dc.Name = d.ColumnName;
                    dc.DataPropertyName = d.ColumnName;
                    dc.Visible = d.IsVisiable;
                    dc.ReadOnly = d.IsReadonly;
                    dc.Width = Math.Max(d.Width, dc.MinimumWidth); // Mono refuses a width under MinimumWidth (a hidden column is set 0)
                    // Alignment and display format are applied only to text box columns; combo and
                    // check box columns skip them.
                    dc.DefaultCellStyle.Alignment = GetAlignment(d.Direction);
                    // The Tag links each grid column to its DataColumnParm; DataError, DataBind
                    // and FooterPanelRefresh read it back.
                    dc.Tag = d; //放入自定义的列类型
                    dc.DefaultCellStyle.Format = d.GlobalFormatString;
                    this.Columns.Add(dc);
                }
            }

        }

        /// <summary>
        /// 数据绑定
        /// </summary>
        public void DataBind()
        {
            if (this.DesignMode) return;
            if (DtSource == null)
            {
                throw (new ArgumentNullException("数据源DtSource未被设置！"));
            }
            if (DtSource.Rows.Count >= 0)
            {
                object result;
                foreach (DataColumnParm d in ListColumn)
                {
                    //如果是列是新增列，而且数据源没有包含此列，那么增加此列
                    if (d.IsNewColumn && !DtSource.Columns.Contains(d.ColumnName))
                    {
                        // The computed column is typed decimal and gets CalculateType as its
                        // DataColumn expression, so each row's value is derived from other columns
                        // and the column is read-only. Example: "Qty*Price" fills each row from
                        // those two columns.
                        DtSource.Columns.Add(d.ColumnName, typeof(decimal), d.CalculateType);
                    }
                    //数据源计算合计
                    if (d.IsSum)
                    {
                        if (DtSource.Rows.Count > 0)
                        {
                            // With paging on, no sum is computed here, and SumDec keeps whatever
                            // value it already has.
                            if (!this.AllowPaging)
                            {
                                // Compute returns DBNull when the column has no non-null values,
                                // and that becomes 0 below. Example: the values 10.5, null and 4
                                // give 14.5.
                                result = DtSource.Compute("Sum(" + d.ColumnName + ")", "");
                                if ((result is System.DBNull))
                                {
                                    d.SumDec = 0.00M;
                                }
                                else
                                {
                                    d.SumDec = Convert.ToDecimal(result);
                                }
                            }
                        }
                        if (this.Columns.Contains(d.ColumnName))
                        {
                            // Storing the same DataColumnParm in the grid column's Tag lets
                            // FooterPanelRefresh read the SumDec just computed.
                            this.Columns[d.ColumnName].Tag = d; //放入自定义的列类型
                        }
                    }
                }
            }
            // Binding comes after the computed columns are added, so their grid columns find data.
            this.DataSource = this.DtSource;

            // Bringing the grid to the front of panel's z-order makes it the last control docked.
            // Its Fill then takes only the space left after the bottom-docked footer container.
            this.BringToFront();
            //页面展示
            if (this.AllowPaging || this.FooterVisible)
            {
                //先设置占位容器的宽高
                if(this.AllowPaging && this.FooterVisible)
                {
                    // When both bars show, the container needs two rows. With the default
                    // FooterHeight of 20 it is 40 pixels high, otherwise 20.
                    footerPanelContainer.Height = this.FooterHeight * 2;
                }else{
                    footerPanelContainer.Height = this.FooterHeight;
                }
                footerPanelContainer.Dock = DockStyle.Bottom;
                footerPanelContainer.BackColor = this.FooterColor;
                panel.Controls.Add(footerPanelContainer);
            }
            // The Contains checks keep repeated DataBind calls from adding FooterPanel or
            // PagingPanel a second time.
            if (this.FooterVisible && !footerPanelContainer.Controls.Contains(this.FooterPanel))
            {
                //添加FooterPanel
                this.FooterPanel.Dock = DockStyle.Fill;
                this.FooterPanel.BackColor = this.FooterColor;
                footerPanelContainer.Controls.Add(this.FooterPanel);
            }
            if (this.AllowPaging && !footerPanelContainer.Controls.Contains(this.PagingPanel))
            {
                //添加PagingPanel
                this.PagingPanel.Dock = DockStyle.Bottom;
                this.PagingPanel.BackColor = this.FooterColor;
                footerPanelContainer.Controls.Add(this.PagingPanel);
            }
            // Recreates the paging controls from the current page values on every bind.
            this.PagingPanelRefresh(true);
            // AcceptChanges marks every row unchanged, so GetChanges afterwards reports only edits
            // made after this bind.
            DtSource.AcceptChanges();
        }

        /// <summary>
        /// Right and Center map to their middle alignments; every other AlignmentMethod value falls
        /// back to MiddleLeft.
        /// </summary>
        private DataGridViewContentAlignment GetAlignment(AlignmentMethod direction)
        {
            if (direction == AlignmentMethod.Right)
            {
                return DataGridViewContentAlignment.MiddleRight;
            }

            if (direction == AlignmentMethod.Center)
            {
                return DataGridViewContentAlignment.MiddleCenter;
            }

            return DataGridViewContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// 排序字段名
        /// </summary>
        [System.ComponentModel.Description("排序字段名")]
        public string SortName
        {
            set;
            get;
        }

        /// <summary>
        /// 排序方向
        /// </summary>
        public string Direction
        {
            set;
            get;
        }

        //排序方式
        public PageSortMode PageSortMode
        {
            set { this._pageSortMode = value; }
            get { return this._pageSortMode; }
        }

        /// <summary>
        /// 是否需要在重新检索数据后重新排序
        /// </summary>
        public bool NeedReSort
        {
            set;
            get;
        }

        /// <summary>
        /// 重写Sort方法实现分页排序
        /// </summary>
        /// <param name="dataGridViewColumn"></param>
        /// <param name="direction"></param>
        public override void Sort(DataGridViewColumn dataGridViewColumn, ListSortDirection direction)
        {
            if (this.PageSortMode == PageSortMode.Disabled)
            {
                return;
            }

            //设置排序字段
            if (dataGridViewColumn == null
                && string.IsNullOrEmpty(this.SortName))
            {
                return;
            }
            else if (dataGridViewColumn != null)
            {
                this.SortName = dataGridViewColumn.Name;
                //设置排列方向
                this.Direction = direction == ListSortDirection.Ascending ? "asc" : "desc";
            }

            if (this._pageSortMode == PageSortMode.ThisPage)
            {
                //在当前页的排序处理
                base.Sort(dataGridViewColumn, direction);
            }
            else if (this.PageSortMode == PageSortMode.AllPage)
            {
                //在所有页的排序处理
                //先重新按条件查询数据
                //设选择是的当前页
                if (this.AllowPaging && this.PagingEvent != null && !this.NeedReSort)
                {
                    this.PagingEvent(new PagingEventArg(this._PageIndex, this.SortName, this.Direction));
                }

                //开始排序
                for (int i = 0; i < this.Columns.Count; i++)
                {
                    if (dataGridViewColumn != null)
                    {
                        if (this.Columns[i] != null
                            && this.Columns[i].Name == dataGridViewColumn.Name)
                        {
                            base.Sort(this.Columns[i], direction);
                            return;
                        }
                    }
                    else if (this.Columns[i] != null
                            && this.Columns[i].Name == this.SortName)
                    {
                        base.Sort(this.Columns[i], direction);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Direction = AlignmentMethod.Left;
            this.AddColumnParm(d);
        }
        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            d.Direction = AlignmentMethod.Left;
            this.AddColumnParm(d);
        }
        /// <summary>
        /// 增加一列的值，列对应的值为合计数据
        /// </summary>
        /// <param name="columnName">列名称</param>
        /// <param name="headerText">列的中文标识符</param>
        /// <param name="isSum">是否计算合计</param>
        public void Add(string columnName, string headerText, bool isSum)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            // Sum columns added by this overload are always right-aligned.
            d.Direction = AlignmentMethod.Right;
            d.IsSum = isSum;
            this.AddColumnParm(d);
        }
        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width, GlobalFormatType globalFormatType)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            // This overload leaves Direction at DataColumnParm's default.
            d.GlobalFormat = globalFormatType;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, bool isStatus, string statusText)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.IsStatus = isStatus;
            d.StatusText = statusText;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, bool isvisiable, bool isreadonly)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.IsVisiable = isvisiable;
            d.IsReadonly = isreadonly;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width, ColumnControl columnCtl)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            d.ColumnCtl = columnCtl;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（统一为文本框类型）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width, ColumnControl columnCtl, DataTable dtData)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            d.ColumnCtl = columnCtl;
            // DtData is the lookup table that SetDataGridViewColumns needs for a CombBox column.
            d.DtData = dtData;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（ 可修改对齐方向）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, bool isvisiable, bool isreadonly, int width, AlignmentMethod direction)
        {

            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.IsVisiable = isvisiable;
            d.IsReadonly = isreadonly;
            d.Width = width;
            d.Direction = direction;
            this.AddColumnParm(d);
        }
        /// <summary>
        /// 增加一列的值，列对应的值为合计数据（ 可修改对齐方向）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        /// <param name="isSum">是否计算合计</param>
        public void Add(string columnName, string headerText, bool isvisiable, bool isreadonly, int width, AlignmentMethod direction, bool isSum)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.IsVisiable = isvisiable;
            d.IsReadonly = isreadonly;
            d.Width = width;
            d.Direction = direction;
            d.IsSum = isSum;
            this.AddColumnParm(d);
        }
        /// <summary>
        /// 增加一列的值（ 可修改对齐方向）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width, AlignmentMethod direction,
            bool isSum, string strFormat)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            d.Direction = direction;
            d.IsSum = isSum;
            d.GlobalFormatString = strFormat;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（ 可修改对齐方向）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headerText">列的中文标识符 对应DataGridView上的列样式</param>
        public void Add(string columnName, string headerText, int width, AlignmentMethod direction,
            bool isSum = false, GlobalFormatType colFormatType = GlobalFormatType.None, PriceGrantType grantType = PriceGrantType.None)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headerText;
            d.Width = width;
            d.Direction = direction;
            d.IsSum = isSum;
            d.GlobalFormat = colFormatType;
            d.PriceGrant = grantType;
            this.AddColumnParm(d);
        }
        // Column forms the report forms of both lines call: the same column settings, with isSum,
        // the price right and the visibility in the places they pass them.
        public void Add(string columnName, string headerText, int width, AlignmentMethod direction)
        {
            // Goes through the five-argument overload, then the six-argument one, then the
            // seven-argument one above. The result is the same as calling with isSum false,
            // GlobalFormatType.None and PriceGrantType.None.
            Add(columnName, headerText, width, direction, false);
        }

        public void Add(string columnName, string headerText, int width, AlignmentMethod direction, bool isSum)
        {
            Add(columnName, headerText, width, direction, isSum, GlobalFormatType.None);
        }

        public void Add(string columnName, string headerText, int width, AlignmentMethod direction,
            bool isSum, GlobalFormatType globalFormatType)
        {
            Add(columnName, headerText, width, direction, isSum, globalFormatType, PriceGrantType.None);
        }

        public void Add(string columnName, string headerText, int width, AlignmentMethod direction,
            bool isSum, GlobalFormatType globalFormatType, PriceGrantType priceGrantType, bool isVisiable)
        {
            // Passes false as the read-only flag. The DataColumnParm constructor takes visibility
            // before read-only, which differs from the argument order of the next overload.
            AddColumnParm(new DataColumnParm(columnName, headerText, width, direction, isSum, globalFormatType,
                priceGrantType, isVisiable, false));
        }

        public void Add(string columnName, string headerText, bool isVisiable, bool isReadonly, int width,
            AlignmentMethod direction, bool isSum, GlobalFormatType globalFormatType, PriceGrantType priceGrantType)
        {
            AddColumnParm(new DataColumnParm(columnName, headerText, width, direction, isSum, globalFormatType,
                priceGrantType, isVisiable, isReadonly));
        }

        /// <summary>
        /// 增加一列的值（可设置是否新建列(在数据库无此列))）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headText">列的中文标识符 对应DataGridView上的列样式</param>
        /// <param name="isNewColumn">是否是新建的列</param>
        /// <param name="calculateType">计算列时，计算值所需要相关列1</param>
        public void Add(string columnName, string headText, bool isvisiable, int width, AlignmentMethod direction, bool isNewColumn, string calculateType)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headText;
            d.IsVisiable = isvisiable;
            d.Width = width;
            d.Direction = direction;
            // With isNewColumn true, DataBind adds this column to DtSource as a decimal expression
            // column if DtSource lacks it.
            d.IsNewColumn = isNewColumn;
            d.CalculateType = calculateType;
            this.AddColumnParm(d);
        }

        /// <summary>
        /// 增加一列的值（可设置是否新建列(在数据库无此列))）
        /// </summary>
        /// <param name="columnName">列名称,在Datatable中一定有这个列名的列</param>
        /// <param name="headText">列的中文标识符 对应DataGridView上的列样式</param>
        /// <param name="isNewColumn">是否是新建的列</param>
        /// <param name="calculateType">计算列时，计算值所需要相关列1</param>
        public void Add(string columnName, string headText, bool isvisiable, int width, AlignmentMethod direction, bool isNewColumn, string calculateType, bool isSum)
        {
            DataColumnParm d = new DataColumnParm();
            d.ColumnName = columnName;
            d.HeadText = headText;
            d.IsVisiable = isvisiable;
            d.Width = width;
            d.Direction = direction;
            d.IsNewColumn = isNewColumn;
            d.CalculateType = calculateType;
            d.IsSum = isSum;
            this.AddColumnParm(d);
        }


        //页脚功能
        //列表的下端是否显示合计行,true显示，false不显示
        private bool _footerVisible;

        /// <summary>
        /// DataBind, FooterDataRefresh and FooterPanelRefresh read this, so a change takes effect
        /// at their next call.
        /// </summary>
        public bool FooterVisible
        {
            set { _footerVisible = value; }
            get { return _footerVisible; }
        }

        //是否启用分页功能，true启用 false不启用
        private bool _allowPaging;

        /// <summary>
        /// Turns on the paging bar and page-based row numbers, and turns off the local sums in
        /// DataBind and FooterDataRefresh.
        /// </summary>
        public bool AllowPaging
        {
            set { _allowPaging = value; }
            get { return _allowPaging; }
        }

        //每页记录数
        private int _PageSize = 20;

        public int PageSize
        {
            set { _PageSize = value; }
            get { return _PageSize; }
        }

        //当前页码
        private int _PageIndex = 1;

        /// <summary>
        /// One-based. SetPagingControlStatus clamps it to 1..PageCount, or to 0 when PageCount is
        /// 0; the public setter does not clamp.
        /// </summary>
        public int PageIndex
        {
            set { _PageIndex = value; }
            get { return _PageIndex; }
        }

        //页数
        private int _PageCount;

        /// <summary>
        /// The caller supplies this; nothing here derives it from TotalCount and PageSize.
        /// </summary>
        public int PageCount
        {
            set { _PageCount = value; }
            get { return _PageCount; }
        }

        //记录总数
        private int _TotalCount;

        public int TotalCount
        {
            set { _TotalCount = value; }
            get { return _TotalCount; }
        }

        public delegate void PagingEventHandler(PagingEventArg e);

        /// <summary>
        /// Raised with the target page, SortName and Direction by each paging button, by Enter in
        /// the page box and by AllPage sorting. It runs before the grid rebinds, so DtSource can be
        /// reloaded inside it before DataBind runs.
        /// </summary>
        public event PagingEventHandler PagingEvent;

        /// <summary>
        /// Public panels that the totals and paging drawing target; DataBind docks them into
        /// footerPanelContainer.
        /// </summary>
        public System.Windows.Forms.Panel FooterPanel = new System.Windows.Forms.Panel();
        public System.Windows.Forms.Panel PagingPanel = new System.Windows.Forms.Panel();

        /// <summary>
        /// Height of the totals row. The paging bar uses this plus 2, and the container uses this
        /// or twice this.
        /// </summary>
        public int FooterHeight = 20;
        public Color FooterColor = Color.FromArgb(231, 234, 237);

        /// <summary>
        /// Recomputes the sums of IsSum columns when paging is off, then redraws the footer. The
        /// sum runs over the table behind the view, so the view's filter and sort do not change it.
        /// An empty view sets those sums to 0 without computing.
        /// </summary>
        public void FooterDataRefresh(DataView sourceDV)
        {
            if(!this.FooterVisible)
            {
                return;
            }
            if (sourceDV.Count > 0)
            {
                object result;
                foreach (DataColumnParm d in ListColumn)
                {
                    //数据源计算合计
                    if (d.IsSum && !this.AllowPaging)
                    {
                        result = sourceDV.Table.Compute("Sum(" + d.ColumnName + ")", "");
                        if (result is DBNull)
                        {
                            d.SumDec = 0.00M;
                        }
                        else
                        {
                            d.SumDec = Convert.ToDecimal(result);
                        }
                    }
                }
            }
            else
            {
                foreach (DataColumnParm d in ListColumn)
                {
                    //数据源计算合计
                    if (d.IsSum && !this.AllowPaging)
                    {
                         d.SumDec = 0.00M;
                    }
                }
            }
            
            FooterPanelRefresh(false);
        }

        /// <summary>
        /// Draws the totals row directly onto FooterPanel with CreateGraphics. That drawing is not
        /// kept, so the grid's Paint handler calls this on every paint. Each visible column gets a
        /// cell at its display rectangle. The first visible column shows 合计, and tagged IsSum
        /// columns show SumDec with two decimals, for example 1234.5 as 1234.50.
        /// </summary>
        public void FooterPanelRefresh(bool ScrollBarVisibleChange)
        {
            //页脚表示合计
            this.DrawPaingPanelTopLine();
            if (this.FooterVisible)
            {
                this.FooterPanel.Visible = true;
            }
            else
            {
                this.FooterPanel.Visible = false;
                return;
            }
            // While the horizontal scroll bar is showing, the size is reset only when the caller
            // passes true, as Resize and Paint do.
            if (this.HorizontalScrollBar.Visible)
            {
                if (ScrollBarVisibleChange)
                {
                    this.FooterPanel.Width = this.Width;
                    this.FooterPanel.Height = this.FooterHeight;
                }
            }
            else
            {
                this.FooterPanel.Width = this.Width;
                this.FooterPanel.Height = this.FooterHeight;
            }
            
            int i = 0;
            this.FooterPanel.Controls.Clear();
            Graphics g = FooterPanel.CreateGraphics();
            g.Clear(FooterColor);
            SolidBrush gridLaneBrush = new SolidBrush(GridColor);
            SolidBrush footerLaneBrush = new SolidBrush(FooterColor);
            Pen linePen = new Pen(gridLaneBrush);
            this.FooterPanel.Controls.Clear();
            Label footerLabel = new Label();
            footerLabel.AutoSize = false;
            this.FooterPanel.Controls.Add(footerLabel);
            footerLabel.Visible = false;
            g.DrawLine(linePen, new Point(0, 0), new Point(FooterPanel.Width, 0));
            foreach (DataGridViewColumn d in this.Columns)
            {
                if (d.Visible)
                {
                    // With false, GetColumnDisplayRectangle returns the column's visible area in
                    // grid coordinates, so footer cells follow horizontal scrolling; a column
                    // scrolled out of view gives an empty rectangle.
                    Rectangle rect = this.GetColumnDisplayRectangle(d.Index, false);
                    // Each cell is shifted right by one pixel and placed at y 2, just under the
                    // top line drawn at y 0.
                    rect.X = rect.X + 1;
                    rect.Height = this.FooterHeight;
                    rect.Y = 2;
                    // i counts only visible columns, so the label goes in the first visible column
                    // even when earlier columns are hidden.
                    if (i == 0)
                    {
                        this.DrawText(g, footerLaneBrush, linePen, rect, StringAlignment.Center, "合计");
                    }
                    else
                    {
                        if (d.Tag != null)
                        {
                            DataColumnParm column = (DataColumnParm)d.Tag;
                            if (column.IsSum)
                            {
                                this.DrawText(g, footerLaneBrush, linePen, rect, StringAlignment.Far, column.SumDec.ToString("0.00"));
                            }
                        }
                    }
                    
                    i++;
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// Rebuilds the paging bar from the current TotalCount, PageSize, PageCount and PageIndex.
        /// It lays out a record count label, the first, previous, next and last buttons, a page box
        /// and a Go button from left to right, 2 pixels apart. It ends with SetPagingControlStatus,
        /// which needs the buttons just created.
        /// </summary>
        public void PagingPanelRefresh(bool ScrollBarVisibleChange)
        {
            if (this.AllowPaging)
            {
                this.PagingPanel.Visible = true;
            }
            else
            {
                this.PagingPanel.Visible = false;
                return;
            }
            if (this.HorizontalScrollBar.Visible)
            {
                if (ScrollBarVisibleChange)
                {
                    this.PagingPanel.Width = this.Width;
                    this.PagingPanel.Height = this.FooterHeight+2;
                }
            }
            else
            {
                this.PagingPanel.Width = this.Width;
                this.PagingPanel.Height = this.FooterHeight+2;
            }
            // All paging controls are recreated on every refresh; the old ones are disposed (a
            // control only removed keeps its window). btnFirst through txtCurrPage always point to
            // the latest set of controls.
            while (this.PagingPanel.Controls.Count > 0)
                this.PagingPanel.Controls[0].Dispose();
            this.DrawPaingPanelTopLine();
            this.PagingPanel.BorderStyle = BorderStyle.None;
            Label lblRecordNumber = new Label();
            // The label shows the total, page size and page count exactly as the caller last set
            // them.
            lblRecordNumber.Text = string.Format("共{0}条记录,每页{1}条,共{2}页", this._TotalCount, this._PageSize, this._PageCount);
            lblRecordNumber.Top = this.PagingPanel.Top + 1;
            // Centers the group using the label's width at this point, and a new Label is 100
            // pixels wide before AutoSize is set. Example: a grid 800 wide gives (800-100-320)/2 =
            // 190. A narrow grid that makes the result negative pins the label at 0.
            if ((this.Width - lblRecordNumber.Width - 320) / 2 < 0)
            {
                lblRecordNumber.Left = 0;
            }
            else
            {
                lblRecordNumber.Left = (this.Width - lblRecordNumber.Width - 320) / 2;
            }
            lblRecordNumber.AutoSize = true;
            this.PagingPanel.Controls.Add(lblRecordNumber);
            //首页
            this.btnFirst = new ButtonEx();
            btnFirst.Top = 1;
            btnFirst.Left = lblRecordNumber.Right + 2;
            btnFirst.Text = "首页";
            btnFirst.Width = 50;
            btnFirst.Height = 21;
            btnFirst.Click += new EventHandler(btnFirst_Click);
            this.PagingPanel.Controls.Add(btnFirst);
            lblRecordNumber.Top = btnFirst.Top + 4;
            //上页
            this.btnPre = new ButtonEx();
            btnPre.Top = 1;
            btnPre.Left = btnFirst.Right + 2;
            btnPre.Text = "上一页";
            btnPre.Width = 50;
            btnPre.Height = 21;
            btnPre.Click += new EventHandler(btnPre_Click);
            this.PagingPanel.Controls.Add(btnPre);
            //下页
            this.btnNext = new ButtonEx();
            btnNext.Top = 1;
            btnNext.Left = btnPre.Right + 2;
            btnNext.Text = "下一页";
            btnNext.Width = 50;
            btnNext.Height = 21;
            btnNext.Click += new EventHandler(btnNext_Click);
            this.PagingPanel.Controls.Add(btnNext);
            //末页
            this.btnEnd = new ButtonEx();
            btnEnd.Top = 1;
            btnEnd.Left = btnNext.Right + 2;
            btnEnd.Text = "末页";
            btnEnd.Width = 50;
            btnEnd.Height = 21;
            btnEnd.Click += new EventHandler(btnEnd_Click);
            this.PagingPanel.Controls.Add(btnEnd);
            //当前页
            Label lblCurrPageNumber = new Label();
            lblCurrPageNumber.Top = btnEnd.Top + 4;
            lblCurrPageNumber.Left = btnEnd.Right + 2;
            lblCurrPageNumber.Text = "当前页:";
            lblCurrPageNumber.AutoSize = true;
            this.PagingPanel.Controls.Add(lblCurrPageNumber);
            this.txtCurrPage = new TextBox();
            // Multiline lets the box take the 19 pixel height set below; a single-line TextBox
            // keeps a height fixed by its font.
            txtCurrPage.Multiline = true;
            txtCurrPage.Top = 2;
            txtCurrPage.Left = lblCurrPageNumber.Right + 2;
            txtCurrPage.Width = 30;
            txtCurrPage.Height = 19;
            txtCurrPage.Text = this._PageIndex.ToString();
            // Enter in the box runs the same steps as the Go button.
            txtCurrPage.KeyDown += new KeyEventHandler(txtCurrPage_KeyDown);
            this.PagingPanel.Controls.Add(txtCurrPage);
            //页码
            Button btnGo = new ButtonEx();
            btnGo.Top = 1;
            btnGo.Left = txtCurrPage.Right + 2;
            btnGo.Text = "Go";
            btnGo.Width = 30;
            btnGo.Height = 21;
            btnGo.Click += new EventHandler(btnGo_Click);
            this.PagingPanel.Controls.Add(btnGo);
            this.SetPagingControlStatus();
        }

        /// <summary>
        /// 设置分页区域的按钮状态
        /// </summary>
        private void SetPagingControlStatus()
        {
            if (this._PageIndex < 1)
            {
                this._PageIndex = 1;
            }
            else if (this._PageIndex > this.PageCount)
            {
                this._PageIndex = this.PageCount;
            }
            if (this.PageIndex == 1)
            {
                this.btnFirst.Enabled = false;
                this.btnPre.Enabled = false;
            }
            else
            {
                this.btnFirst.Enabled = true;
                this.btnPre.Enabled = true;
            }
            if (this.PageIndex == this.PageCount)
            {
                this.btnNext.Enabled = false;
                this.btnEnd.Enabled = false;
            }
            else
            {
                this.btnNext.Enabled = true;
                this.btnEnd.Enabled = true;
            }
            if (PageCount == 0)
            {
                this.PagingPanel.Enabled = false;
            }
            else
            {
                this.PagingPanel.Enabled = true;
            }
            // The page box always shows the clamped value, so an out-of-range entry is replaced.
            this.txtCurrPage.Text = this.PageIndex.ToString();
        }

        /// <summary>
        /// Clears PagingPanel to FooterColor and draws a grid-coloured line along its top edge.
        /// Like the footer drawing it is not kept, so it is redrawn on paint and on refresh.
        /// </summary>
        private void DrawPaingPanelTopLine()
        {
            if (this.AllowPaging)
            {
                Graphics g = PagingPanel.CreateGraphics();
                g.Clear(FooterColor);
                Pen linePen = new Pen(new SolidBrush(GridColor));
                g.DrawLine(linePen, new Point(0, 0), new Point(PagingPanel.Width, 0));
                g.Dispose();
            }
        }
        /// <summary>
        /// Every paging handler uses the same order: set the target page, raise PagingEvent so the
        /// caller can load it, clamp and update the buttons, then DataBind to rebind DtSource and
        /// rebuild the bar. The event gets the page before clamping, so 9 typed with PageCount 5 is
        /// passed as 9 and then shown as 5.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            this._PageIndex = SIString.TryInt(txtCurrPage.Text);
            if (this.AllowPaging && this.PagingEvent != null)
            {
                this.PagingEvent(new PagingEventArg(this._PageIndex,
                    this.SortName, this.Direction));
            }
            SetPagingControlStatus();
            this.DataBind();
        }
        private void txtCurrPage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this._PageIndex = SIString.TryInt(txtCurrPage.Text);
                if (this.AllowPaging && this.PagingEvent != null)
                {
                    this.PagingEvent(new PagingEventArg(this._PageIndex,
                        this.SortName, this.Direction));
                }
                SetPagingControlStatus();
                this.DataBind();
            }
        }
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this._PageIndex = this.PageCount;
            if (this.AllowPaging && this.PagingEvent != null)
            {
                this.PagingEvent(new PagingEventArg(this._PageIndex,
                    this.SortName, this.Direction));
            }
            SetPagingControlStatus();
            this.DataBind();
        }
        private void btnFirst_Click(object sender, EventArgs e)
        {
            this._PageIndex = 1;
            if (this.AllowPaging && this.PagingEvent != null)
            {
                this.PagingEvent(new PagingEventArg(this._PageIndex,
                    this.SortName, this.Direction));
            }
            SetPagingControlStatus();
            this.DataBind();
        }
        /// <summary>
        /// SetPagingControlStatus disables this button on page 1, so a click here normally starts
        /// from page 2 or above.
        /// </summary>
        private void btnPre_Click(object sender, EventArgs e)
        {
            this._PageIndex--;
            if (this.AllowPaging && this.PagingEvent != null)
            {
                this.PagingEvent(new PagingEventArg(this._PageIndex,
                    this.SortName, this.Direction));
            }
            SetPagingControlStatus();
            this.DataBind();
        }
        private void btnNext_Click(object sender, EventArgs e)
        {
            this._PageIndex++;
            if (AllowPaging && this.PagingEvent != null)
            {
                this.PagingEvent(new PagingEventArg(this._PageIndex,
                    this.SortName, this.Direction));
            }
            SetPagingControlStatus();
            this.DataBind();
        }

        /// <summary>
        /// Fills the cell rectangle with the background and draws the column separator along its
        /// right edge, from y 2 to 2 above the cell's bottom. It then draws the text vertically
        /// centered, with the given horizontal alignment, in the grid's font.
        /// </summary>
        private void DrawText(Graphics g, SolidBrush backColorBrush, Pen linePen, Rectangle rect, StringAlignment txtAlign, string strText)
        {
            //创建StringFormat对象
            StringFormat strFormat = new StringFormat();
            strFormat.Alignment = txtAlign;
            strFormat.LineAlignment = StringAlignment.Center;
            g.FillRectangle(backColorBrush, rect);
            g.DrawLine(linePen, new Point(rect.X + rect.Width - 1, 2), new Point(rect.X + rect.Width - 1, rect.Height - 2));
            //显示文本
            g.DrawString(strText, this.Font, new SolidBrush(Color.Black), rect, strFormat);
        }

        private void HorizontalScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
        }
        private void HorizontalScrollBar_VisibleChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Passing true resizes both bars to the grid's new width even while the horizontal scroll
        /// bar is visible.
        /// </summary>
        private void DataGridViewEx_Resize(object sender, EventArgs e)
        {
            FooterPanelRefresh(true);
            PagingPanelRefresh(true);
        }

        /// <summary>
        /// Redraws the footer and the paging top line after each grid paint, because both are drawn
        /// with CreateGraphics and vanish when their panels repaint. While loading, it draws the
        /// message at ((Width-100)/2, (Height-100)/2), for example (350, 200) on an 800 by 500
        /// grid.
        /// </summary>
        private void DataGridViewEx_Paint(object sender, PaintEventArgs e)
        {
            if (_isDataLoading)
            {
                Image image = Resources.control_grid_loading;

                SolidBrush myBrush = new SolidBrush(Color.Blue);
                e.Graphics.DrawString("正在加载数据，请稍等.....", new Font("宋体", 13.6f, FontStyle.Regular), myBrush, new Point((this.Width - 100) / 2, (this.Height - 100) / 2));
            }
            else
            {
                this.FooterPanelRefresh(true);
                this.DrawPaingPanelTopLine();
            }
        }

        /// <summary>
        /// Invalidating makes Paint run again and redraw the loading message; once loading ends it
        /// does nothing.
        /// </summary>
        private void OnFrameChanged(object o, EventArgs e)
        {
            if (_isDataLoading)
            {
                this.Invalidate();
            }
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            try
            {
                // Row numbers are written into column 0 on every paint, so they follow the page
                // and the current sort order. Example: PageSize 20, PageIndex 3, row index 4 gives
                // 20*2+4+1 = 45. This assumes column 0 is the "rownum" column that
                // SetDataGridViewColumns inserts when RowNoVisible is true.
                // A number already in place is not written again: each write invalidates the
                // cell, which would paint it again without end.
                if (this.rowNoVisible && e.RowIndex > -1 && e.ColumnIndex == 0)
                {
                    string rowNo;
                    if (AllowPaging)
                    {
                        //更新序号
                        rowNo = (this.PageSize
                                * (this.PageIndex - 1) + e.RowIndex + 1).ToString();
                    }
                    else
                    {
                        //更新序号
                        rowNo = (e.RowIndex + 1).ToString();
                    }
                    if (!rowNo.Equals(this.Rows[e.RowIndex].Cells[0].Value))
                    {
                        this.Rows[e.RowIndex].Cells[0].Value = rowNo;
                    }
                }
                base.OnCellPainting(e);
            }
            catch
            {

            }
        }

        /// <summary>
        /// 调整页脚的宽高
        /// </summary>
        private void AdjustFooterPanelToGrid()
        {
            if (this.FooterVisible)
            {
                this.FooterPanel.Top = this.Height + this.summaryRowSpace;
                this.FooterPanel.Left = this.Left;
                this.FooterPanel.Width = this.Width;
                this.FooterPanel.Height = this.FooterHeight;
            }
        }

        /// <summary>
        /// 将DataGridView在Parent中替换成一个panel,再把DataGridView放到这个panel里面,以便添加页脚
        /// </summary>
        private void ChangeParent()
        {
            if (this.DesignMode || this.Parent == null) return;

            this.panel.Bounds = this.Bounds;
            this.panel.BackColor = this.BackgroundColor;
            this.panel.Dock = this.Dock;
            this.panel.Anchor = this.Anchor;
            this.panel.Padding = this.Padding;
            this.panel.Margin = this.Margin;
            this.panel.Top = this.Top;
            this.panel.Left = this.Left;
            this.panel.BorderStyle = this.BorderStyle;
            this.Margin = new Padding(0);
            this.Padding = new Padding(0);
            this.Top = 0;
            this.Left = 0;
            this.Dock = DockStyle.Fill;

            // In a TableLayoutPanel, the cell position and spans are read before the grid is
            // removed, because they are lost once it leaves the table, and are then applied to
            // panel.
            if (this.Parent is TableLayoutPanel)
            {
                TableLayoutPanel parent = this.Parent as TableLayoutPanel;

                TableLayoutPanelCellPosition pos = parent.GetCellPosition(this);
                int rowSpan = parent.GetRowSpan(this);
                int columnSpan = parent.GetColumnSpan(this);
                parent.Controls.Remove(this);
                parent.Controls.Add(panel, pos.Column, pos.Row);
                parent.SetRowSpan(panel, rowSpan);
                parent.SetColumnSpan(panel, columnSpan);
            }
            else
            {
                Control parent = this.Parent;
                parent.Controls.Remove(this);
                parent.Controls.Add(panel);
            }
            // The border now belongs only to panel, so it surrounds the grid and the footer
            // together.
            this.BorderStyle = BorderStyle.None;
            panel.BringToFront();
            panel.Controls.Add(this);
        }

        #region ISupportInitialize 成员

        /// <summary>
        /// Runs only under an input language whose layout name contains 中文, apart from one excluded
        /// layout. Entering an editable, visible text box cell of a Quantity (visible only), Money,
        /// Price or Rate column then starts editing at once with the text selected. The grid column
        /// maps to ListColumn with one subtracted when the row number column exists: with it,
        /// column 3 reads ListColumn[2]; without it, column 3 reads ListColumn[3]. An index of 0 is
        /// skipped.
        /// </summary>
        private void Cell_Enter(Object obj, DataGridViewCellEventArgs e)
        {
            //在中文输入下不显示下拉列表且会丢失英文字母
            InputLanguage lan = System.Windows.Forms.InputLanguage.CurrentInputLanguage;
            if (lan != null
                && lan.LayoutName.IndexOf("中文") >= 0
                && lan.LayoutName.IndexOf("搜狗") < 0//搜狗这个拼音输入法还是可以的 
                )
            {
                //当前行有数据时并且数据焦点可获取数据可获
                if (this.Rows.Count > 0
                    && this.CurrentCell != null
                    && !this.CurrentCell.ReadOnly
                    && this.CurrentCell.Visible
                    && this.CurrentCell is System.Windows.Forms.DataGridViewTextBoxCell)
                {
                    DataGridViewTextBoxCell cell = (DataGridViewTextBoxCell)this.CurrentCell;
                    int index = cell.ColumnIndex - 1;
                    if (!RowNoVisible) //用于Hide grid Row header的情况
                    {
                        index = cell.ColumnIndex;
                    }
                    if (index > 0 //第一列为行号除外
                        && this.ListColumn[index] != null
                        && this.ListColumn[index] is DataColumnParm)
                    {
                        DataColumnParm col = (DataColumnParm)this.ListColumn[index];
                        if ((col.IsVisiable && col.GlobalFormat == GlobalFormatType.Quantity)
                           || col.GlobalFormat == GlobalFormatType.Money
                           || col.GlobalFormat == GlobalFormatType.Price
                           || col.GlobalFormat == GlobalFormatType.Rate)
                        {
                            this.BeginEdit(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        void ISupportInitialize.BeginInit()
        {
        }

        /// <summary>
        /// 窗体初始化
        /// </summary>
        void ISupportInitialize.EndInit()
        {
            //将控件嵌入panel容器里边，以容纳页脚和分页区域
            this.ChangeParent();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes components only when called from Dispose rather than from a finalizer, then
        /// lets the grid release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The EndInit call here goes through ISupportInitialize.EndInit and so into ChangeParent,
        /// which returns at once while the grid has no parent.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // DataGridViewEx
            // 
            this.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(241, 244, 247);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnHeadersHeight = 20;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.RowTemplate.Height = 23;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#endregion
