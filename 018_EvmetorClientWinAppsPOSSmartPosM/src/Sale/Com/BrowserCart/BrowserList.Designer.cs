using System;
using System.Drawing;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.BrowserCart
{
    partial class BrowserList
    {
        private System.ComponentModel.IContainer components;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters gridListViewItemParameters5 = new Microsoft.WinControls.Default.DataGrid.GridListViewItemParameters();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            Microsoft.WinControls.Common.ListTreeViewConfig listTreeViewConfig1 = new Microsoft.WinControls.Common.ListTreeViewConfig();
            Microsoft.WinControls.Common.MarkSign markSign1 = new Microsoft.WinControls.Common.MarkSign();
            this.iconList = new System.Windows.Forms.ImageList(this.components);
            this.dg = new Microsoft.WinControls.Default.DataGrid.DataGridViewEx();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.flash = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.btnNext = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Label();
            this.summaryPanel = new Evmetor.Client.WinApps.POS.SysBase.SysCtrls.AmoutSummary.OrderAmountSummaryPanel();
            this.footerBottom = new Microsoft.WinControls.Default.PanelEx();
            this.topline = new System.Windows.Forms.Label();
            this.tbl = new System.Windows.Forms.TableLayoutPanel();
            this.btnOpenCookBook = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnOpenCookBookAll = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.lblEmpty = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.bannerFooter.SuspendLayout();
            this.footerBottom.SuspendLayout();
            this.tbl.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // iconList
            // 
            this.iconList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.iconList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToResizeColumns = false;
            this.dg.AllowUserToResizeRows = false;
            this.dg.BackgroundColor = System.Drawing.Color.White;
            this.dg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dg.CellBorderColor = System.Drawing.Color.Silver;
            this.dg.CellBorderIndent = 0;
            this.dg.CellBorderPattern = null;
            this.dg.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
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
            this.dg.ColumnHeadersHeight = 25;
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
            this.dg.DisableBackColor = System.Drawing.Color.White;
            this.dg.DisableBorderWidth = 5;
            this.dg.DisableCircleScale = 6;
            this.dg.DisableFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dg.DisableForeColor = System.Drawing.Color.Gray;
            this.dg.DisableMode = Microsoft.WinControls.Default.DataGrid.CellDisableMode.RightHalfCross;
            this.dg.Dock = System.Windows.Forms.DockStyle.Top;
            this.dg.GridColor = System.Drawing.Color.Silver;
            this.dg.HeaderBackgroundImage = null;
            this.dg.HeaderHorizontalBorderColor = System.Drawing.Color.Silver;
            this.dg.HeaderVerticalBorderColor = System.Drawing.Color.Silver;
            this.dg.HideSelection = false;
            this.dg.IgnoreCustomDraw = false;
            this.dg.IsApplyCustomMutilSelect = false;
            this.dg.IsChangeCursorWhenMouseMove = true;
            this.dg.IsDrawCellOutBorder = false;
            this.dg.IsIgnoreCurrentCellBackground = false;
            this.dg.IsIgnoreEc = false;
            this.dg.IsIgnoreHalfRow = false;
            this.dg.IsRefreshVisibleRangeWhenEc = true;
            this.dg.IsRepairBorder = false;
            this.dg.IsSetFocusWhenClick = true;
            this.dg.IsSuspending = false;
            gridListViewItemParameters5.Height = 143;
            gridListViewItemParameters5.Radius = 0;
            gridListViewItemParameters5.Space = 0;
            gridListViewItemParameters5.Width = 125;
            this.dg.ListViewItemParameters = gridListViewItemParameters5;
            this.dg.Location = new System.Drawing.Point(0, 0);
            this.dg.Margin = new System.Windows.Forms.Padding(0);
            this.dg.MinRowHeight = 0;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.PrimaryKeyField = null;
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
            this.dg.Size = new System.Drawing.Size(301, 250);
            this.dg.SuppressKeyPress = false;
            this.dg.SuspendFirstVisibleIndex = 0;
            this.dg.TabIndex = 2;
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
            markSign1.Type = Microsoft.WinControls.Common.MarkSignType.Rectangle;
            listTreeViewConfig1.MarkSign = markSign1;
            listTreeViewConfig1.ParentPropertyName = null;
            listTreeViewConfig1.RowSpanPropertyName = null;
            listTreeViewConfig1.StatusPropertyName = null;
            this.dg.TreeConfig = listTreeViewConfig1;
            this.dg.ViewMode = Microsoft.WinControls.Default.DataGrid.GridViewMode.ImageAndText;
            this.dg.VirtualMode = true;
            this.dg.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dg_cellFormatting);
            this.dg.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dg_dataError);
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.White;
            this.bannerFooter.Controls.Add(this.flash);
            this.bannerFooter.Controls.Add(this.btnNext);
            this.bannerFooter.Controls.Add(this.btnPrevious);
            this.bannerFooter.Controls.Add(this.summaryPanel);
            this.bannerFooter.Controls.Add(this.footerBottom);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 277);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(301, 105);
            this.bannerFooter.TabIndex = 3;
            // 
            // flash
            // 
            this.flash.BackColor = System.Drawing.Color.White;
            this.flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flash.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flash.Font = new System.Drawing.Font("微软雅黑", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flash.IsApplyArcStyle = false;
            this.flash.IsAutoSize = false;
            this.flash.IsDynamicShow = true;
            this.flash.IsShowClose = false;
            this.flash.IsShowIcon = false;
            this.flash.Location = new System.Drawing.Point(0, 12);
            this.flash.Margin = new System.Windows.Forms.Padding(7);
            this.flash.Name = "flash";
            this.flash.Size = new System.Drawing.Size(301, 35);
            this.flash.TabIndex = 42;
            this.flash.Visible = false;
            // 
            // btnNext
            // 
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnNext.Location = new System.Drawing.Point(64, 0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.btnNext.Size = new System.Drawing.Size(63, 45);
            this.btnNext.TabIndex = 40;
            this.btnNext.Text = "下一页";
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.btnPrevious.Location = new System.Drawing.Point(0, 0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(63, 45);
            this.btnPrevious.TabIndex = 39;
            this.btnPrevious.Text = "上一页";
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // summaryPanel
            // 
            this.summaryPanel.BackColor = System.Drawing.Color.White;
            this.summaryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.summaryPanel.Location = new System.Drawing.Point(0, 0);
            this.summaryPanel.Name = "summaryPanel";
            this.summaryPanel.Size = new System.Drawing.Size(301, 47);
            this.summaryPanel.TabIndex = 41;
            // 
            // footerBottom
            // 
            this.footerBottom.ArcAnchor = System.Windows.Forms.AnchorStyles.Top;
            this.footerBottom.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.footerBottom.ArrowHeight = 13;
            this.footerBottom.ArrowOffset = 50;
            this.footerBottom.ArrowWidth = 20;
            this.footerBottom.BackColor = System.Drawing.Color.White;
            this.footerBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.footerBottom.BottomBorderIndent = 0;
            this.footerBottom.Controls.Add(this.topline);
            this.footerBottom.Controls.Add(this.tbl);
            this.footerBottom.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Rectangle;
            this.footerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerBottom.HeaderBackColor = System.Drawing.Color.Empty;
            this.footerBottom.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.footerBottom.HeaderBottomLineOffsetWidth = 0;
            this.footerBottom.HeaderBottomLineOffsetX = 0;
            this.footerBottom.HeaderBottomLineOffsetY = 0;
            this.footerBottom.HeaderBottomLineVisible = false;
            this.footerBottom.HeaderHeight = 0;
            this.footerBottom.HeaderWidth = 0;
            this.footerBottom.IsHideBottomBorder = false;
            this.footerBottom.IsHideLeftBorder = false;
            this.footerBottom.IsHideRightBorder = false;
            this.footerBottom.IsHideTopBorder = false;
            this.footerBottom.IsIgnoreBorder = false;
            this.footerBottom.IsIgnoreFillHeaderBackColor = false;
            this.footerBottom.LeftBorderIndent = 0;
            this.footerBottom.Location = new System.Drawing.Point(0, 47);
            this.footerBottom.Margin = new System.Windows.Forms.Padding(0);
            this.footerBottom.Name = "footerBottom";
            this.footerBottom.Radius = 0;
            this.footerBottom.RightBorderIndent = 0;
            this.footerBottom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.footerBottom.ShadowColor = System.Drawing.Color.Empty;
            this.footerBottom.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Right;
            this.footerBottom.ShadowWidth = 0;
            this.footerBottom.Size = new System.Drawing.Size(301, 58);
            this.footerBottom.TabIndex = 43;
            // 
            // topline
            // 
            this.topline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.topline.Dock = System.Windows.Forms.DockStyle.Top;
            this.topline.Location = new System.Drawing.Point(0, 0);
            this.topline.Margin = new System.Windows.Forms.Padding(0);
            this.topline.Name = "topline";
            this.topline.Size = new System.Drawing.Size(301, 1);
            this.topline.TabIndex = 5;
            // 
            // tbl
            // 
            this.tbl.ColumnCount = 3;
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.tbl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tbl.Controls.Add(this.btnOpenCookBook, 0, 0);
            this.tbl.Controls.Add(this.btnOpenCookBookAll, 2, 0);
            this.tbl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl.Location = new System.Drawing.Point(0, 0);
            this.tbl.Margin = new System.Windows.Forms.Padding(0);
            this.tbl.Name = "tbl";
            this.tbl.Padding = new System.Windows.Forms.Padding(4, 5, 4, 4);
            this.tbl.RowCount = 1;
            this.tbl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbl.Size = new System.Drawing.Size(301, 58);
            this.tbl.TabIndex = 29;
            // 
            // btnOpenCookBook
            // 
            this.btnOpenCookBook.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenCookBook.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenCookBook.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnOpenCookBook.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnOpenCookBook.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnOpenCookBook.CornerTip.Height = 20;
            this.btnOpenCookBook.CornerTip.MinValue = 99;
            this.btnOpenCookBook.CornerTip.OffsetY = 0;
            this.btnOpenCookBook.CornerTip.OffseX = 0;
            this.btnOpenCookBook.CornerTip.Value = 0;
            this.btnOpenCookBook.CornerTip.Width = 25;
            this.btnOpenCookBook.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenCookBook.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnOpenCookBook.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnOpenCookBook.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnOpenCookBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenCookBook.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenCookBook.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenCookBook.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBook.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenCookBook.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBook.IgnoreFocused = false;
            this.btnOpenCookBook.IgnoreMouseOver = true;
            this.btnOpenCookBook.IgnoreMouseOverOffset = false;
            this.btnOpenCookBook.Image = null;
            this.btnOpenCookBook.ImageGrayLevelWhenDisable = 0;
            this.btnOpenCookBook.ImageOffsetX = 0;
            this.btnOpenCookBook.ImageOffsetY = 0;
            this.btnOpenCookBook.IsAloneLayoutImage = false;
            this.btnOpenCookBook.IsCallMouseDownWhenEnter = true;
            this.btnOpenCookBook.IsHideVriticalBorder = false;
            this.btnOpenCookBook.IsIgnoreBrushBorder = false;
            this.btnOpenCookBook.IsIgnoreEnter = false;
            this.btnOpenCookBook.IsProcessImageWhenDisable = true;
            this.btnOpenCookBook.IsProcessTransparentBackground = true;
            this.btnOpenCookBook.IsShowTip = false;
            this.btnOpenCookBook.Location = new System.Drawing.Point(4, 5);
            this.btnOpenCookBook.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenCookBook.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBook.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBook.Name = "btnOpenCookBook";
            this.btnOpenCookBook.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnOpenCookBook.Radius = 10;
            this.btnOpenCookBook.Size = new System.Drawing.Size(135, 49);
            this.btnOpenCookBook.TabIndex = 28;
            this.btnOpenCookBook.TabStop = false;
            this.btnOpenCookBook.Text = "单台加菜";
            this.btnOpenCookBook.TextOffsetX = 0;
            this.btnOpenCookBook.TextOffsetY = 0;
            this.btnOpenCookBook.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnOpenCookBook.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnOpenCookBook.Tip.Count = 0;
            this.btnOpenCookBook.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOpenCookBook.Tip.ForeColor = System.Drawing.Color.White;
            this.btnOpenCookBook.Tip.OffsetY = 0;
            this.btnOpenCookBook.Tip.OffseX = 0;
            this.btnOpenCookBook.Tip.Radius = 8;
            this.btnOpenCookBook.UseVisualStyleBackColor = false;
            this.btnOpenCookBook.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnOpenCookBookAll
            // 
            this.btnOpenCookBookAll.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenCookBookAll.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnOpenCookBookAll.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnOpenCookBookAll.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnOpenCookBookAll.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnOpenCookBookAll.CornerTip.Height = 20;
            this.btnOpenCookBookAll.CornerTip.MinValue = 99;
            this.btnOpenCookBookAll.CornerTip.OffsetY = 0;
            this.btnOpenCookBookAll.CornerTip.OffseX = 0;
            this.btnOpenCookBookAll.CornerTip.Value = 0;
            this.btnOpenCookBookAll.CornerTip.Width = 25;
            this.btnOpenCookBookAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOpenCookBookAll.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnOpenCookBookAll.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnOpenCookBookAll.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnOpenCookBookAll.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnOpenCookBookAll.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenCookBookAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenCookBookAll.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBookAll.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenCookBookAll.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBookAll.IgnoreFocused = false;
            this.btnOpenCookBookAll.IgnoreMouseOver = true;
            this.btnOpenCookBookAll.IgnoreMouseOverOffset = false;
            this.btnOpenCookBookAll.Image = null;
            this.btnOpenCookBookAll.ImageGrayLevelWhenDisable = 0;
            this.btnOpenCookBookAll.ImageOffsetX = 0;
            this.btnOpenCookBookAll.ImageOffsetY = 0;
            this.btnOpenCookBookAll.IsAloneLayoutImage = false;
            this.btnOpenCookBookAll.IsCallMouseDownWhenEnter = true;
            this.btnOpenCookBookAll.IsHideVriticalBorder = false;
            this.btnOpenCookBookAll.IsIgnoreBrushBorder = false;
            this.btnOpenCookBookAll.IsIgnoreEnter = false;
            this.btnOpenCookBookAll.IsProcessImageWhenDisable = true;
            this.btnOpenCookBookAll.IsProcessTransparentBackground = true;
            this.btnOpenCookBookAll.IsShowTip = false;
            this.btnOpenCookBookAll.Location = new System.Drawing.Point(161, 5);
            this.btnOpenCookBookAll.Margin = new System.Windows.Forms.Padding(0);
            this.btnOpenCookBookAll.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnOpenCookBookAll.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.btnOpenCookBookAll.Name = "btnOpenCookBookAll";
            this.btnOpenCookBookAll.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.btnOpenCookBookAll.Radius = 10;
            this.btnOpenCookBookAll.Size = new System.Drawing.Size(136, 49);
            this.btnOpenCookBookAll.TabIndex = 28;
            this.btnOpenCookBookAll.TabStop = false;
            this.btnOpenCookBookAll.Text = "多台加菜";
            this.btnOpenCookBookAll.TextOffsetX = 0;
            this.btnOpenCookBookAll.TextOffsetY = 0;
            this.btnOpenCookBookAll.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnOpenCookBookAll.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnOpenCookBookAll.Tip.Count = 0;
            this.btnOpenCookBookAll.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOpenCookBookAll.Tip.ForeColor = System.Drawing.Color.White;
            this.btnOpenCookBookAll.Tip.OffsetY = 0;
            this.btnOpenCookBookAll.Tip.OffseX = 0;
            this.btnOpenCookBookAll.Tip.Radius = 8;
            this.btnOpenCookBookAll.UseVisualStyleBackColor = false;
            this.btnOpenCookBookAll.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.lblEmpty);
            this.bannerWork.Controls.Add(this.dg);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Margin = new System.Windows.Forms.Padding(0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(301, 277);
            this.bannerWork.TabIndex = 4;
            // 
            // lblEmpty
            // 
            this.lblEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblEmpty.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmpty.ForeColor = System.Drawing.Color.DarkGray;
            this.lblEmpty.Location = new System.Drawing.Point(56, 79);
            this.lblEmpty.Name = "lblEmpty";
            this.lblEmpty.Size = new System.Drawing.Size(160, 33);
            this.lblEmpty.TabIndex = 3;
            this.lblEmpty.Text = " 还没有点菜！";
            this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblEmpty.Visible = false;
            // 
            // BrowserList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BrowserList";
            this.Size = new System.Drawing.Size(301, 382);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.bannerFooter.ResumeLayout(false);
            this.footerBottom.ResumeLayout(false);
            this.tbl.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList iconList;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Label btnNext;
        private System.Windows.Forms.Label btnPrevious;
        public Microsoft.WinControls.Default.DataGrid.DataGridViewEx dg;
        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flash;
        private System.Windows.Forms.Label lblEmpty;
        private SysBase.SysCtrls.AmoutSummary.OrderAmountSummaryPanel summaryPanel;
        private Microsoft.WinControls.Default.PanelEx footerBottom;
        private System.Windows.Forms.Label topline;
        private System.Windows.Forms.TableLayoutPanel tbl;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOpenCookBook;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnOpenCookBookAll;

    }
}
