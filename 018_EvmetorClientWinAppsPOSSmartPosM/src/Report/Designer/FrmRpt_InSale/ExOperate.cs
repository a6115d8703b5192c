/*
 * Shows category sales rows in a read-only, full-row-select grid inside a padded panel. The
 * constructor builds the designer controls and then restyles the grid in code, so these settings
 * override the designer values. The three columns are bound by property name to TypeName, PayCount
 * and PayAmt, and ShowData binds a caller's list to them. Scroll and cell-formatting handlers
 * redraw and restyle the cells as the grid is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartLog;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public partial class ExOperate : UserControl
    {
        private FrmMain mainForm;

        /// <summary>
        /// InitializeComponent must run before InitFace, because SetGridStyle works on the dg
        /// instance that it creates.
        /// </summary>
        public ExOperate(FrmMain _mainForm)
        {
            InitializeComponent();
            mainForm = _mainForm;
            InitFace();
        }

        private void dg_cellFormatting(object sender,
            DataGridViewCellFormattingEventArgs e)
        {
            // An index of -1 means a header cell, so only body cells get the per-cell font and
            // background.
            if (e.ColumnIndex == -1 || e.RowIndex == -1)
            {
                return;
            }
            DataGridViewColumn column = dg.Columns[e.ColumnIndex];
            // A 14-pixel font is set for each body cell as it is formatted. It replaces the
            // 11-point grid font set in SetGridStyle for those cells.
            e.CellStyle.Font = new Font("微软雅黑", 14, FontStyle.Regular, GraphicsUnit.Pixel);
            e.CellStyle.BackColor = Color.White;
        }

        private void dg_scroll(object sender, ScrollEventArgs e)
        {
            // Every scroll event asks the grid to refresh, so newly exposed rows get drawn.
            dg.AsyncRefresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void InitFace()
        {
            SetGridStyle();
        }

        public void ShowData(List<CategorySaleData> CategorySaleDataList)
        {
            // Binding relies on AutoGenerateColumns being false, set in SetGridStyle. Only the
            // three named columns appear, each reading the list item's property with the same
            // name.
            dg.DataSource = CategorySaleDataList;
            dg.Refresh();
        }

        public void SetEnabled()
        {

        }

        private void SetGridStyle()
        {
            int rowHeight = 35;
            // Both column collections are emptied first, so each rebuild starts from no columns
            // instead of adding to the ones already there.
            dg.Columns.Clear();
            dg.CrossColumns.Clear();
            dg.ViewMode = GridViewMode.Normal;
            dg.VirtualMode = true;
            dg.ScrollBars = ScrollBars.Vertical;
            dg.SuppressKeyPress = false;
            dg.ReadOnly = true;
            dg.IsIgnoreHalfRow = false;
            dg.RowHeadersVisible = false;
            // Without this, binding a list would add a column for every public property of
            // CategorySaleData.
            dg.AutoGenerateColumns = false;
            dg.AllowUserToAddRows = false;
            dg.AllowUserToResizeColumns = false;
            dg.AllowUserToResizeRows = false;
            dg.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.MultiSelect = false;
            dg.HideSelection = false;
            dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dg.BackgroundColor = Color.White;

            dg.TextQuality = TextRenderingHint.AntiAlias;
            dg.Font = new Font("微软雅黑", 11);
            dg.BackgroundColor = Color.White;
            dg.CurrentRowOffsetHeight = 0;
            dg.ColumnHeadersVisible = true;
            dg.ColumnHeadersHeight = 40;
            // Replaces the designer's two header rows with a single header row, still 40 pixels
            // high.
            dg.ColumnHeaderRowCount = 1;
            dg.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dg.ColumnHeadersDefaultCellStyle.Font =
                new Font(dg.Font.FontFamily, 11);
            dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(200, 0, 0, 0);
            dg.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(247, 248, 248);
            dg.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dg.CustomCellBorderVisible = true;
            dg.IsDrawCellOutBorder = false;
            dg.CellBorderPattern = new float[] { 2, 2 };
            dg.CellBorderIndent = 0;
            dg.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            // The chained assignment gives the cell borders, the grid lines and both header
            // borders the same Silver colour.
            dg.CellBorderColor = dg.GridColor = dg.HeaderHorizontalBorderColor = dg.HeaderVerticalBorderColor = Color.Silver;
            dg.RowsDefaultCellStyle.ForeColor = dg.DefaultCellStyle.ForeColor = Color.FromArgb(250, 75, 75, 75);
            dg.RowsDefaultCellStyle.BackColor = dg.DefaultCellStyle.BackColor = Color.White;
            dg.RowsDefaultCellStyle.SelectionBackColor = dg.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 232, 230);
            // Rows are 35 pixels, both as the minimum and in the template, overriding the
            // designer's 40.
            dg.MinRowHeight = rowHeight;
            dg.RowTemplate.Height = rowHeight;
            dg.ListViewItemParameters.Space = 0;
            //明细
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.HeaderText = "菜品";
            column.Name = "TypeName";
            // The fixed widths add up to 315 + 250 + 250 = 815, which fits inside the grid's
            // designed width of 817.
            column.Width = 315;
            column.MinimumWidth = 315;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "TypeName";
            column.ReadOnly = true;
            dg.CrossColumns.Add(column);
            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.HeaderText = "数量";
            column.Name = "PayCount";
            column.Width = 250;
            column.MinimumWidth = 250;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "PayCount";
            column.ReadOnly = true;
            dg.CrossColumns.Add(column);
            
            column = new DataGridViewTextBoxColumn();
            column.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            column.HeaderText = "金额";
            column.Name = "PayAmt";
            column.Width = 250;
            column.MinimumWidth = 250;
            column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            column.DataPropertyName = "PayAmt";
            column.ReadOnly = true;
            dg.CrossColumns.Add(column);
            // The handler is attached once the columns are defined, so it formats cells of the
            // bound columns.
            dg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            // Called only after all three columns are in CrossColumns.
            dg.CreateStyleColumns();
        }
    }
}
