/*
 * Shows a read-only list of coupon items in a grid with three columns: item name, unit and sale
 * price. The constructor builds the designer controls and keeps the owning usage-rule form. It
 * then calls InitFace, which rebuilds the grid's columns and styles on top of the designer
 * settings. ShowData later binds a list of CouponItem to that same grid by property name, so items
 * must expose ItemName, UnitName and OrignalPrice. A CellFormatting handler then forces the font
 * and white background on each body cell.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BaseInfo.Coupon;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Coupon
{
    public partial class CouponItemListPanel : UserControl
    {
        /// <summary>
        /// Owning usage-rule form, kept from the constructor.
        /// </summary>
        private FrmUsageRule mainForm;
        public CouponItemListPanel(FrmUsageRule _mainForm)
        {
            // InitializeComponent must run first because it creates dg, which InitFace then
            // reconfigures; calling InitFace earlier would find dg null.
            InitializeComponent();
            this.mainForm = _mainForm;
            InitFace();
        }

        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // An index of -1 marks header cells, which keep the header style from SetGridStyle;
            // only body cells are restyled below.
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            System.Windows.Forms.DataGridViewColumn column = this.dg.Columns[e.ColumnIndex];
            // Runs for each body cell as it is formatted, overriding the row style's 11-point font
            // with a 14-pixel one.
            e.CellStyle.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            e.CellStyle.BackColor = Color.White;
        }

        #region 初始化界面

        private void dg_scroll(object sender, ScrollEventArgs e)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public void InitFace()
        {
            SetGridStyle();
        }

        public void ShowData(List<CouponItem> couponItems)
        {
            // Replacing DataSource rebinds the grid to the new list. With AutoGenerateColumns off,
            // only the three columns defined in SetGridStyle are shown.
            dg.DataSource = couponItems;
            dg.Refresh();
        }

        public void SetEnabled()
        {
        }

        /// <summary>
        /// Rebuilds the grid from scratch: existing Columns and CrossColumns are cleared, so
        /// designer columns are dropped before layout, colors and the three text columns are set.
        /// </summary>
        private void SetGridStyle()
        {
            int rowHeight = 30;//行高
            DataGridViewEx dataGridViewEx = this.dg;
            dataGridViewEx.Columns.Clear();
            dataGridViewEx.CrossColumns.Clear();
            dataGridViewEx.ViewMode = GridViewMode.List;
            dataGridViewEx.VirtualMode = true;
            dataGridViewEx.ScrollBars = ScrollBars.Vertical;
            dataGridViewEx.SuppressKeyPress = false;
            dataGridViewEx.ReadOnly = true;
            dataGridViewEx.IsIgnoreHalfRow = false;
            dataGridViewEx.RowHeadersVisible = false;
            dataGridViewEx.AutoGenerateColumns = false;
            dataGridViewEx.AllowUserToAddRows = false;
            dataGridViewEx.AllowUserToResizeColumns = false;
            dataGridViewEx.AllowUserToResizeRows = false;
            dataGridViewEx.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewEx.MultiSelect = false;
            dataGridViewEx.HideSelection = false;
            dataGridViewEx.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewEx.BackgroundColor = System.Drawing.Color.White;
            dataGridViewEx.TextQuality = TextRenderingHint.AntiAlias;
            dataGridViewEx.Font = new Font("微软雅黑", 11F);
            dataGridViewEx.BackgroundColor = Color.White;
            dataGridViewEx.CurrentRowOffsetHeight = 0;
            dataGridViewEx.ColumnHeadersVisible = true;
            dataGridViewEx.ColumnHeadersHeight = 30;//表头高度
            // One header row here replaces the designer's two, with a 30-pixel header height.
            dataGridViewEx.ColumnHeaderRowCount = 1;
            dataGridViewEx.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dataGridViewEx.ColumnHeadersDefaultCellStyle.Font = new Font(dataGridViewEx.Font.FontFamily, 11F, FontStyle.Bold);
            dataGridViewEx.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(0x28, 0x28, 0x28);
            dataGridViewEx.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
            dataGridViewEx.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewEx.BorderStyle = BorderStyle.FixedSingle;
            dataGridViewEx.CustomCellBorderVisible = true;

            ////单元格边框设置
            dataGridViewEx.IsDrawCellOutBorder = false;
            dataGridViewEx.CellBorderIndent = 0;
            dataGridViewEx.CellBorderColor = Color.Black;
            dataGridViewEx.CellBorderWidth = 1;
            dataGridViewEx.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // Chained assignment: header borders, grid lines and cell borders all become black.
            dataGridViewEx.HeaderHorizontalBorderColor = dataGridViewEx.HeaderVerticalBorderColor = dataGridViewEx.GridColor = dataGridViewEx.CellBorderColor = Color.Black;
            dataGridViewEx.RowsDefaultCellStyle.ForeColor = dataGridViewEx.DefaultCellStyle.SelectionForeColor = Color.FromArgb(0x28, 0x28, 0x28);
            dataGridViewEx.RowsDefaultCellStyle.Font = new Font("微软雅黑", 11F, FontStyle.Regular);
            dataGridViewEx.RowsDefaultCellStyle.BackColor = dataGridViewEx.DefaultCellStyle.BackColor = Color.White;
            // The 30-pixel row height replaces the designer's 40 and serves as both the minimum
            // and the template height.
            dataGridViewEx.MinRowHeight = dataGridViewEx.RowTemplate.Height = rowHeight;
            dataGridViewEx.ListViewItemParameters.Space = 0;
            //自定义列
            //菜名
            DataGridViewColumn firstColumn = new DataGridViewTextBoxColumn();
            // Fill makes the name column take whatever width the other two leave, but never
            // narrower than 260.
            firstColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            firstColumn.HeaderText = "菜品";
            firstColumn.Name = "ItemName";
            firstColumn.Width = 300;
            firstColumn.MinimumWidth = 260;
            firstColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            firstColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            firstColumn.DataPropertyName = "ItemName";
            firstColumn.ReadOnly = true;
            // Columns are collected in CrossColumns, not Columns; they only become grid columns
            // through CreateStyleColumns at the end.
            dataGridViewEx.CrossColumns.Add(firstColumn);

            //单位
            DataGridViewColumn secondColumn = new DataGridViewTextBoxColumn();
            // The unit and price columns size to their displayed contents, bounded below by 120.
            secondColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            secondColumn.HeaderText = "单位";
            secondColumn.Name = "UnitName";
            secondColumn.Width = 150;
            secondColumn.MinimumWidth = 120;
            secondColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            secondColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            secondColumn.DataPropertyName = "UnitName";
            secondColumn.ReadOnly = true;
            dataGridViewEx.CrossColumns.Add(secondColumn);

            //价格
            DataGridViewColumn thirdColumn = new DataGridViewTextBoxColumn();
            thirdColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            thirdColumn.HeaderText = "售价";
            thirdColumn.Name = "OrignalPrice";
            thirdColumn.Width = 150;
            thirdColumn.MinimumWidth = 120;
            thirdColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            thirdColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // "0.##" drops trailing zeros: 12.50 shows as 12.5, 12.00 as 12, and 3.456 rounds to
            // 3.46.
            thirdColumn.DefaultCellStyle.Format = "0.##";
            // DataPropertyName must match the item property exactly as spelled, OrignalPrice, for
            // the cell to bind.
            thirdColumn.DataPropertyName = "OrignalPrice";
            thirdColumn.ReadOnly = true;
            dataGridViewEx.CrossColumns.Add(thirdColumn);

            // This subscription runs on every SetGridStyle call, so calling InitFace twice makes
            // the handler run twice per cell.
            dataGridViewEx.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
            //初始生成DataGridView列和"+"/"-"显示样式列
            dataGridViewEx.CreateStyleColumns();
        }

        #endregion
    }
}
