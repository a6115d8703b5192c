using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WinControls.Default;
using Microsoft.WinControls.Default.DataGrid;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.TransferShift;
using Microsoft.WinControls;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    public class Detail : UserControl
    {
        private FrmMain mainForm;
        public Detail(FrmMain _mainForm)
        {
            InitializeComponent();
            this.mainForm = _mainForm;
            InitFace();
        }

        #region DataGrid事件定义
        private void dg_cellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
            var itemColumn = this.dg.Columns[e.ColumnIndex];
            e.CellStyle.Font = new Font("微软雅黑", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            e.CellStyle.BackColor = Color.White;
        }
        private void dg_scroll(object sender, ScrollEventArgs e)
        {
            dg.AsyncRefresh();
        }

        #endregion

        #region 重写父类函数 OnLoad

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        #endregion

        #region 初始化界面显示
        public void InitFace()
        {           

            SetGridStyle();
        }

        public void ShowData(List<CategorySaleData> CategorySaleDataList)
        {
            dg.DataSource = CategorySaleDataList;
            dg.Refresh();
        }
        #endregion

        #region 权限
        public void SetEnabled()
        {

        }

        #endregion

        #region DataGrid 样式初始定义
        /// <summary>
        /// 表格样式初始化
        /// </summary>
        private void SetGridStyle()
        {
            int rowHeight = 35;
            DataGridViewEx dgTemp = this.dg;
            dgTemp.Columns.Clear();
            dgTemp.CrossColumns.Clear();
            dgTemp.ViewMode = GridViewMode.VirtualMode;
            dgTemp.VirtualMode = true;
            dgTemp.ScrollBars = ScrollBars.Vertical;
            dgTemp.SuppressKeyPress = false;
            dgTemp.ReadOnly = true;
            dgTemp.IsIgnoreHalfRow = false;
            dgTemp.RowHeadersVisible = false;
            dgTemp.AutoGenerateColumns = false;
            dgTemp.AllowUserToAddRows = false;
            dgTemp.AllowUserToResizeColumns = false;
            dgTemp.AllowUserToResizeRows = false;
            dgTemp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            dgTemp.MultiSelect = false;
            dgTemp.HideSelection = false;

            dgTemp.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgTemp.BackgroundColor = Color.White;
            dgTemp.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            dgTemp.Font = new Font("微软雅黑", 11f);

            dgTemp.BackgroundColor = Color.White;
            dgTemp.CurrentRowOffsetHeight = 0;

            dgTemp.ColumnHeadersVisible = true;
            dgTemp.ColumnHeadersHeight = 40;
            dgTemp.ColumnHeaderRowCount = 1;
            dgTemp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgTemp.ColumnHeadersDefaultCellStyle.Font = new Font(dgTemp.Font.FontFamily, 11f);
            dgTemp.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0, 0);
            dgTemp.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(247, 248, 248);
            dgTemp.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;

            dgTemp.CustomCellBorderVisible = true;
            dgTemp.IsDrawCellOutBorder = false;
            dgTemp.CellBorderPattern = new float[] { 2.0F, 2.0F };
            dgTemp.CellBorderIndent = 0;
            dgTemp.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dgTemp.HeaderHorizontalBorderColor = dgTemp.HeaderVerticalBorderColor = dgTemp.GridColor = dgTemp.CellBorderColor = Color.Silver;

            dgTemp.RowsDefaultCellStyle.ForeColor = dgTemp.DefaultCellStyle.ForeColor = Color.FromArgb(250, 75, 75, 75);
            dgTemp.RowsDefaultCellStyle.BackColor = dgTemp.DefaultCellStyle.BackColor = Color.White;
            dgTemp.RowsDefaultCellStyle.SelectionBackColor = dgTemp.DefaultCellStyle.SelectionBackColor = Color.FromArgb(255, 232, 230);

            dgTemp.MinRowHeight = dgTemp.RowTemplate.Height = rowHeight;
            dgTemp.ListViewItemParameters.Space = 0;

            DataGridViewTextBoxColumn tempColumn;

            tempColumn = new DataGridViewTextBoxColumn();
            tempColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            tempColumn.HeaderText = "菜品";
            tempColumn.Name = "TypeName";
            tempColumn.Width = 315;
            tempColumn.MinimumWidth = 315;
            tempColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DataPropertyName = "TypeName";
            tempColumn.ReadOnly = true;
            dgTemp.CrossColumns.Add(tempColumn);

            tempColumn = new DataGridViewTextBoxColumn();
            tempColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            tempColumn.HeaderText = "数量";
            tempColumn.Name = "PayCount";
            tempColumn.Width = 250;
            tempColumn.MinimumWidth = 250;
            tempColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DataPropertyName = "PayCount";
            tempColumn.ReadOnly = true;
            dgTemp.CrossColumns.Add(tempColumn);

            tempColumn = new DataGridViewTextBoxColumn();
            tempColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            tempColumn.HeaderText = "金额";
            tempColumn.Name = "PayAmt";
            tempColumn.Width = 250;
            tempColumn.MinimumWidth = 250;
            tempColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            tempColumn.DataPropertyName = "PayAmt";
            tempColumn.ReadOnly = true;
            dgTemp.CrossColumns.Add(tempColumn);
            dg.CellFormatting += new DataGridViewCellFormattingEventHandler(dg_cellFormatting);
          
            dgTemp.CreateStyleColumns();

        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters1 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.bannerSourceListInner = new Microsoft.WinControls.Default.PanelEx();
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerSourceListInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // bannerSourceListInner
            // 
            this.bannerSourceListInner.ArcAnchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
            this.bannerSourceListInner.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSourceListInner.ArrowHeight = 0;
            this.bannerSourceListInner.ArrowOffset = 0;
            this.bannerSourceListInner.ArrowWidth = 0;
            this.bannerSourceListInner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerSourceListInner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSourceListInner.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerSourceListInner.BottomBorderIndent = 0;
            this.bannerSourceListInner.Controls.Add(this.dg);
            this.bannerSourceListInner.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.BottomLine;
            this.bannerSourceListInner.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerSourceListInner.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.HeaderBottomLineOffsetY = 0;
            this.bannerSourceListInner.HeaderHeight = 0;
            this.bannerSourceListInner.HeaderWidth = 0;
            this.bannerSourceListInner.IsHideBottomBorder = false;
            this.bannerSourceListInner.IsHideLeftBorder = false;
            this.bannerSourceListInner.IsHideRightBorder = false;
            this.bannerSourceListInner.IsHideTopBorder = false;
            this.bannerSourceListInner.IsIgnoreBorder = false;
            this.bannerSourceListInner.LeftBorderIndent = 0;
            this.bannerSourceListInner.Location = new System.Drawing.Point(0, 0);
            this.bannerSourceListInner.Name = "bannerSourceListInner";
            this.bannerSourceListInner.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerSourceListInner.Radius = 6;
            this.bannerSourceListInner.RightBorderIndent = 0;
            this.bannerSourceListInner.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSourceListInner.ShadowWidth = 0;
            this.bannerSourceListInner.Size = new System.Drawing.Size(825, 426);
            this.bannerSourceListInner.TabIndex = 160;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderWidth = 1;
            this.dg.CellOffsetHeight = 0;
            this.dg.CheckColumnName = null;
            this.dg.ClickSpeedSpan = 0;
            this.dg.ColumnHeaderRowCount = 2;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dg.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dg.ColumnHeadersHeight = 40;
            this.dg.CurrentRowOffsetHeight = 0;
            this.dg.CurrentRowOffsetHeightVisible = true;
            this.dg.CustomCellBorderVisible = true;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dg.DefaultCellStyle = dataGridViewCellStyle2;
            this.dg.DisableBackColor = System.Drawing.Color.WhiteSmoke;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.Line;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSuspending = false;
            gridListViewItemParameters1.Height = 143;
            gridListViewItemParameters1.Radius = 0;
            gridListViewItemParameters1.Space = 0;
            gridListViewItemParameters1.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters1;
            this.dg.Location = new System.Drawing.Point(3, 7);
            this.dg.Margin = new System.Windows.Forms.Padding(5);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
            this.dg.ReadOnly = true;
            this.dg.RepairBottomLineColor = System.Drawing.Color.Empty;
            this.dg.RepairBottomLineOffsetY = -25;
            this.dg.RowHeadersVisible = false;
            this.dg.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            this.dg.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dg.RowStateIconFieldName = null;
            this.dg.RowStateIconList = null;
            this.dg.RowStateIconOffsetX = 0;
            this.dg.RowStateIconOffsetY = 0;
            this.dg.RowTemplate.Height = 40;
            this.dg.SelectedCellBorderColor = System.Drawing.Color.Empty;
            this.dg.SelectedCellBorderWidth = 1;
            this.dg.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dg.Size = new System.Drawing.Size(817, 417);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 162;
            this.dg.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            listTreeViewConfig1.ChildListName = null;
            listTreeViewConfig1.CollapsedValue = null;
            listTreeViewConfig1.EcIconPropertyName = null;
            listTreeViewConfig1.ExpandedValue = null;
            listTreeViewConfig1.Indent = 12;
            markSign1.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(10)))), ((int)(((byte)(10)))));
            markSign1.OffstX = 14;
            markSign1.OffstY = 3;
            markSign1.Size = new System.Drawing.Size(9, 9);
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Line;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.VirtualMode;
            this.dg.VirtualMode = true;
            this.dg.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dg_scroll);
            // 
            // ItemReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerSourceListInner);
            this.Name = "ItemReport";
            this.Size = new System.Drawing.Size(825, 426);
            this.bannerSourceListInner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);

        }


        #endregion

        private IContainer components;
        private PanelEx bannerSourceListInner;
        public DataGridViewEx dg;
    }
}
