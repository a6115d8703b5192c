/*
 * Hosts one read-only grid that the parent promotion-rule form fills with either item rows or
 * category rows. ShowData and ShowCategoryData each rebuild the grid's columns and styling for
 * their data shape before binding the list and refreshing. Because of this, the same grid switches
 * layout every time a different kind of list is shown. In each layout, columns are registered in
 * CrossColumns and CreateStyleColumns is called once the list is complete.
 */
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Category;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Item;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.SalesPromotion
{
    public partial class RegularDataItemListPanel : UserControl
    {
        private FrmPromotionRule mainForm;

        /// <summary>
        /// The parent form is kept in mainForm. InitFace runs after InitializeComponent, so the
        /// designer's grid already exists when it is called.
        /// </summary>
        public RegularDataItemListPanel(FrmPromotionRule _mainForm)
        {
            InitializeComponent();

            mainForm = _mainForm;
            this.InitFace();
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
        }

        private void dg_scroll(object sender, ScrollEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void InitFace()
        {
        }

        /// <summary>
        /// Styling must come before binding. SetGridStyle clears Columns and CrossColumns, so
        /// binding first would leave the list attached to columns that are then removed. The list
        /// object itself becomes the DataSource.
        /// </summary>
        public void ShowData(List<ItemDataView> regularData)
        {
            SetGridStyle();
            dg.DataSource = regularData;
            dg.Refresh();
        }

        /// <summary>
        /// Same order as ShowData, but with the category layout, which has one column bound to
        /// CategoryName and taller rows.
        /// </summary>
        public void ShowCategoryData(List<CategoryData> categoryData)
        {
            SetItemTypeGridStyle();
            dg.DataSource = categoryData;
            dg.Refresh();
        }

        public void SetEnabled()
        {

        }

        #region Grid的Style

        /// <summary>
        /// Builds the item layout with 30-pixel rows, a single header row, silver cell lines, and
        /// two columns bound to ItemName and SpecName. Both column collections are cleared first,
        /// so repeated calls, or a call after the category layout, do not stack duplicate columns.
        /// </summary>
        private void SetGridStyle()
        {
            // One value feeds both MinRowHeight and RowTemplate.Height further down, so changing
            // it here resizes every item row.
            int rowHeight = 30;
            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            #region 表格样式

            #region 性能优化

            // Virtual mode and the default view mode are reapplied on every restyle, as in the
            // designer, so switching layouts keeps the grid in the same mode.
            dg.ViewMode = default(GridViewMode);
            dg.VirtualMode = true;

            #endregion

            dg.SuppressKeyPress = false;

            #region 行为

            dg.ReadOnly = true;
            dg.IsIgnoreHalfRow = false;
            dg.RowHeadersVisible = false;                                           //不显示行头
            // With AutoGenerateColumns false, binding a list adds no columns of its own. Only the
            // columns built below appear, each filled through its DataPropertyName.
            dg.AutoGenerateColumns = false;                                         //自动生成列
            dg.AllowUserToAddRows = false;                                          //不允许添加新行
            dg.AllowUserToResizeColumns = false;                                    //不允许用户改变列宽
            dg.AllowUserToResizeRows = false;                                       //不允许用户改变行高
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;             //整行选中
            dg.BackgroundColor = System.Drawing.Color.White;                       //这个会影响下面的高度
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;       //字体平滑
            dg.Font = new System.Drawing.Font("微软雅黑", 11f);
            #endregion

            #region 表头

            dg.BackgroundColor = System.Drawing.Color.White;                        //表格的背景
            dg.CurrentRowOffsetHeight = 0;     //当前行比平常多出来的高度
            dg.ColumnHeadersVisible = true;                                 //表头可见
            dg.ColumnHeadersHeight = 30;                                    //表头最小高度
            // The designer sets two header rows; this layout resets the count to one.
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(dg.Font.FontFamily, 11f, System.Drawing.FontStyle.Bold); //设置表头格式
            dg.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dg.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.FixedSingle;                               //Datagridview边框
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            dg.CellBorderIndent = 0;                                                //单元格边框偏移
            dg.CellBorderColor = System.Drawing.Color.Silver;                       //单元格线颜色
            dg.CellBorderWidth = 1;                                                 //单元格线宽度
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            #endregion

            // The chained assignment sets the grid lines, the cell border and both header borders
            // to silver in one step.
            dg.GridColor = dg.CellBorderColor = dg.HeaderVerticalBorderColor = dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            // Row text and selected-cell text share one dark grey, so the text colour does not
            // change when a row is selected.
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 11f, System.Drawing.FontStyle.Regular);
            dg.RowsDefaultCellStyle.BackColor = dg.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            dg.MinRowHeight = rowHeight;
            dg.RowTemplate.Height = rowHeight;
            dg.ListViewItemParameters.Space = 0;

            #endregion

            #region 列

            // In Fill mode this column takes whatever width the other column leaves, never going
            // below 260. The 300 given as Width does not fix its size.
            DataGridViewTextBoxColumn dgvTxb = new DataGridViewTextBoxColumn();     //名称			
            dgvTxb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTxb.HeaderText = "菜品";
            dgvTxb.Name = "ItemName";
            dgvTxb.Width = 300;
            dgvTxb.MinimumWidth = 260;
            dgvTxb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;    //表头居中
            dgvTxb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;      //单元格左对齐
            dgvTxb.DataPropertyName = "ItemName";
            dgvTxb.ReadOnly = true;
            dg.CrossColumns.Add(dgvTxb);


            // DisplayedCells sizes the spec column to the text of the rows currently shown, with
            // 120 as the floor.
            dgvTxb = new DataGridViewTextBoxColumn();//规格			
            dgvTxb.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            dgvTxb.HeaderText = "规格";
            dgvTxb.Name = "SpecName";
            dgvTxb.Width = 150;
            dgvTxb.MinimumWidth = 120;
            dgvTxb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;    //表头居中
            dgvTxb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;      //单元格左对齐
            dgvTxb.DataPropertyName = "SpecName";
            dgvTxb.ReadOnly = true;
            dg.CrossColumns.Add(dgvTxb);

            dg.CreateStyleColumns();
            #endregion

        }


        /// <summary>
        /// Builds the category layout: one CategoryName column, a vertical scroll bar only, and
        /// rows sized so that five of them fill the grid's height.
        /// </summary>
        private void SetItemTypeGridStyle()
        {
            // Integer division makes the height a whole number of rows. For example, a grid 326
            // pixels tall gives rowHeight 65 and is shrunk to 325. A second call then computes 325
            // / 5 = 65 again and leaves the height unchanged.
            int rowHeight = dg.Height / 5;
            dg.Height = (rowHeight * 5);


            dg.Columns.Clear();
            dg.CrossColumns.Clear();

            #region 表格样式

            #region 性能优化

            dg.ViewMode = default(GridViewMode);
            dg.VirtualMode = true;
            // Only vertical scrolling is offered; the single Fill column stretches to the grid's
            // width.
            dg.ScrollBars = ScrollBars.Vertical;

            #endregion

            dg.SuppressKeyPress = false;

            #region 行为

            dg.ReadOnly = true;
            dg.IsIgnoreHalfRow = false;
            dg.RowHeadersVisible = false;                                           //不显示行头
            dg.AutoGenerateColumns = false;                                         //自动生成列
            dg.AllowUserToAddRows = false;                                          //不允许添加新行
            dg.AllowUserToResizeColumns = false;                                    //不允许用户改变列宽
            dg.AllowUserToResizeRows = false;                                       //不允许用户改变行高
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;             //整行选中
            dg.BackgroundColor = System.Drawing.Color.White;                       //这个会影响下面的高度
            dg.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;       //字体平滑
            dg.Font = new System.Drawing.Font("微软雅黑", 11f);
            #endregion

            #region 表头

            dg.BackgroundColor = System.Drawing.Color.White;                        //表格的背景
            dg.CurrentRowOffsetHeight = 0;     //当前行比平常多出来的高度
            dg.ColumnHeadersVisible = true;                                 //表头可见
            dg.ColumnHeadersHeight = 30;                                    //表头最小高度
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font(dg.Font.FontFamily, 11f, System.Drawing.FontStyle.Bold); //设置表头格式
            dg.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dg.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.BorderStyle = BorderStyle.FixedSingle;                               //Datagridview边框
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            dg.CellBorderIndent = 0;                                                //单元格边框偏移
            dg.CellBorderColor = System.Drawing.Color.Black;                       //单元格线颜色
            dg.CellBorderWidth = 1;                                                 //单元格线宽度
            dg.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            #endregion

            // This chained assignment replaces the black CellBorderColor set above with silver, so
            // category cells end up with the same silver lines as the item layout.
            dg.GridColor = dg.CellBorderColor = dg.HeaderVerticalBorderColor = dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            dg.RowsDefaultCellStyle.Font = new System.Drawing.Font("微软雅黑", 11f, System.Drawing.FontStyle.Regular);
            dg.RowsDefaultCellStyle.BackColor = dg.DefaultCellStyle.BackColor = System.Drawing.Color.White;
            // rowHeight here is the height-derived value from the top of the method, not the fixed
            // 30 used for items.
            dg.MinRowHeight = rowHeight;
            dg.RowTemplate.Height = rowHeight;
            dg.ListViewItemParameters.Space = 0;

            #endregion

            #region 列

            // The header text and the CategoryName binding are the only differences from the item
            // layout's first column; width, fill and alignment match.
            DataGridViewTextBoxColumn dgvTxb = new DataGridViewTextBoxColumn();     //名称			
            dgvTxb.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvTxb.HeaderText = "菜品类别";
            dgvTxb.Name = "CategoryName";
            dgvTxb.Width = 300;
            dgvTxb.MinimumWidth = 260;
            dgvTxb.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;    //表头居中
            dgvTxb.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;      //单元格左对齐
            dgvTxb.DataPropertyName = "CategoryName";
            dgvTxb.ReadOnly = true;
            dg.CrossColumns.Add(dgvTxb);

            dg.CreateStyleColumns();
            #endregion

        }

        #endregion

    }
}
