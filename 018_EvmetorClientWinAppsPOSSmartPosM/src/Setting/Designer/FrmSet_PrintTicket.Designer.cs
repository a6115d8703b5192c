namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_PrintTicket
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData4 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.btnMore = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.tabsBody = new System.Windows.Forms.Panel();
            this.tabsHeader = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.pnlLeft = new Microsoft.WinControls.Default.PanelEx();
            this.btnPrintTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lsbBillViewMain = new System.Windows.Forms.ListBox();
            this.lblPrintBrowser = new System.Windows.Forms.Label();
            this.pnlWork.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlWork.Controls.Add(this.pnlRight);
            this.pnlWork.Controls.Add(this.pnlLeft);
            this.pnlWork.Location = new System.Drawing.Point(20, 60);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(915, 634);
            this.pnlWork.TabIndex = 21;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.btnMore);
            this.pnlRight.Controls.Add(this.btnSave);
            this.pnlRight.Controls.Add(this.tabsBody);
            this.pnlRight.Controls.Add(this.tabsHeader);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(265, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(650, 634);
            this.pnlRight.TabIndex = 1;
            // 
            // btnMore
            // 
            this.btnMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnMore.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMore.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnMore.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnMore.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnMore.CornerTip.Height = 20;
            this.btnMore.CornerTip.MinValue = 99;
            this.btnMore.CornerTip.OffsetY = 0;
            this.btnMore.CornerTip.OffseX = 0;
            this.btnMore.CornerTip.Value = 0;
            this.btnMore.CornerTip.Width = 25;
            this.btnMore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnMore.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnMore.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnMore.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnMore.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMore.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnMore.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnMore.IgnoreFocused = false;
            this.btnMore.IgnoreMouseOver = true;
            this.btnMore.IgnoreMouseOverOffset = false;
            this.btnMore.Image = null;
            this.btnMore.ImageGrayLevelWhenDisable = 60;
            this.btnMore.ImageOffsetX = 0;
            this.btnMore.ImageOffsetY = 0;
            this.btnMore.IsAloneLayoutImage = false;
            this.btnMore.IsCallMouseDownWhenEnter = true;
            this.btnMore.IsHideVriticalBorder = false;
            this.btnMore.IsIgnoreBrushBorder = false;
            this.btnMore.IsIgnoreEnter = false;
            this.btnMore.IsProcessImageWhenDisable = true;
            this.btnMore.IsProcessTransparentBackground = true;
            this.btnMore.IsShowTip = false;
            this.btnMore.Location = new System.Drawing.Point(19, 556);
            this.btnMore.Margin = new System.Windows.Forms.Padding(5);
            this.btnMore.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnMore.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnMore.Name = "btnMore";
            this.btnMore.Radius = 8;
            this.btnMore.Size = new System.Drawing.Size(135, 46);
            this.btnMore.TabIndex = 65;
            this.btnMore.Text = "更  多";
            this.btnMore.TextOffsetX = 0;
            this.btnMore.TextOffsetY = 0;
            this.btnMore.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnMore.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnMore.Tip.Count = 0;
            this.btnMore.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnMore.Tip.ForeColor = System.Drawing.Color.White;
            this.btnMore.Tip.OffsetY = 0;
            this.btnMore.Tip.OffseX = 0;
            this.btnMore.Tip.Radius = 8;
            this.btnMore.UseVisualStyleBackColor = false;
            this.btnMore.Click += new System.EventHandler(this.btn_click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSave.CornerTip.Height = 20;
            this.btnSave.CornerTip.MinValue = 99;
            this.btnSave.CornerTip.OffsetY = 0;
            this.btnSave.CornerTip.OffseX = 0;
            this.btnSave.CornerTip.Value = 0;
            this.btnSave.CornerTip.Width = 25;
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSave.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSave.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSave.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSave.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.IgnoreFocused = false;
            this.btnSave.IgnoreMouseOver = true;
            this.btnSave.IgnoreMouseOverOffset = false;
            this.btnSave.Image = null;
            this.btnSave.ImageGrayLevelWhenDisable = 60;
            this.btnSave.ImageOffsetX = 0;
            this.btnSave.ImageOffsetY = 0;
            this.btnSave.IsAloneLayoutImage = false;
            this.btnSave.IsCallMouseDownWhenEnter = true;
            this.btnSave.IsHideVriticalBorder = false;
            this.btnSave.IsIgnoreBrushBorder = false;
            this.btnSave.IsIgnoreEnter = false;
            this.btnSave.IsProcessImageWhenDisable = true;
            this.btnSave.IsProcessTransparentBackground = true;
            this.btnSave.IsShowTip = false;
            this.btnSave.Location = new System.Drawing.Point(494, 556);
            this.btnSave.Margin = new System.Windows.Forms.Padding(5);
            this.btnSave.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSave.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.Radius = 8;
            this.btnSave.Size = new System.Drawing.Size(135, 46);
            this.btnSave.TabIndex = 64;
            this.btnSave.Text = "保  存";
            this.btnSave.TextOffsetX = 0;
            this.btnSave.TextOffsetY = 0;
            this.btnSave.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnSave.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSave.Tip.Count = 0;
            this.btnSave.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSave.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSave.Tip.OffsetY = 0;
            this.btnSave.Tip.OffseX = 0;
            this.btnSave.Tip.Radius = 8;
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btn_click);
            // 
            // tabsBody
            // 
            this.tabsBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabsBody.Location = new System.Drawing.Point(19, 51);
            this.tabsBody.Name = "tabsBody";
            this.tabsBody.Size = new System.Drawing.Size(610, 497);
            this.tabsBody.TabIndex = 7;
            // 
            // tabsHeader
            // 
            this.tabsHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.tabsHeader.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.tabsHeader.CurBar = null;
            this.tabsHeader.DefaultIndex = 0;
            this.tabsHeader.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.tabsHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsHeader.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Fixed;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "tabBaseSet";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "基础设置";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "tabHeadAndTail";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "票头票尾";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "header2";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "打印明细";
            tabHeaderData4.Data = null;
            tabHeaderData4.Form = null;
            tabHeaderData4.Icon = null;
            tabHeaderData4.IsCanClose = true;
            tabHeaderData4.LinkCtrl = null;
            tabHeaderData4.LinkNode = null;
            tabHeaderData4.LinkParentNode = null;
            tabHeaderData4.Name = "tbdContentNew";
            tabHeaderData4.Tag = null;
            tabHeaderData4.Text = "新打印明细";
            this.tabsHeader.Items.Add(tabHeaderData1);
            this.tabsHeader.Items.Add(tabHeaderData2);
            this.tabsHeader.Items.Add(tabHeaderData3);
            this.tabsHeader.Items.Add(tabHeaderData4);
            this.tabsHeader.ItemWidth = 100;
            this.tabsHeader.LastIndex = -100;
            this.tabsHeader.Location = new System.Drawing.Point(124, 2);
            this.tabsHeader.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.tabsHeader.MarkData = tabHeaderMarkData1;
            this.tabsHeader.Name = "tabsHeader";
            this.tabsHeader.Padding = new System.Windows.Forms.Padding(1);
            this.tabsHeader.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.tabsHeader.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.tabsHeader.Size = new System.Drawing.Size(398, 45);
            this.tabsHeader.TabIndex = 6;
            this.tabsHeader.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // pnlLeft
            // 
            this.pnlLeft.ArcAnchor = System.Windows.Forms.AnchorStyles.Right;
            this.pnlLeft.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.pnlLeft.ArrowHeight = 0;
            this.pnlLeft.ArrowOffset = 50;
            this.pnlLeft.ArrowWidth = 0;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.BorderColor = System.Drawing.Color.Silver;
            this.pnlLeft.BottomBorderIndent = 0;
            this.pnlLeft.Controls.Add(this.btnPrintTest);
            this.pnlLeft.Controls.Add(this.lsbBillViewMain);
            this.pnlLeft.Controls.Add(this.lblPrintBrowser);
            this.pnlLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Solid;
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.HeaderBackColor = System.Drawing.Color.Empty;
            this.pnlLeft.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.pnlLeft.HeaderBottomLineOffsetWidth = 0;
            this.pnlLeft.HeaderBottomLineOffsetX = 0;
            this.pnlLeft.HeaderBottomLineOffsetY = 0;
            this.pnlLeft.HeaderBottomLineVisible = false;
            this.pnlLeft.HeaderHeight = 0;
            this.pnlLeft.HeaderWidth = 0;
            this.pnlLeft.IsHideBottomBorder = false;
            this.pnlLeft.IsHideLeftBorder = false;
            this.pnlLeft.IsHideRightBorder = false;
            this.pnlLeft.IsHideTopBorder = false;
            this.pnlLeft.IsIgnoreBorder = false;
            this.pnlLeft.IsIgnoreFillHeaderBackColor = false;
            this.pnlLeft.LeftBorderIndent = 0;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLeft.Radius = 0;
            this.pnlLeft.RightBorderIndent = 0;
            this.pnlLeft.ShadowColor = System.Drawing.Color.Empty;
            this.pnlLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.pnlLeft.ShadowWidth = 0;
            this.pnlLeft.Size = new System.Drawing.Size(265, 634);
            this.pnlLeft.TabIndex = 0;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintTest.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrintTest.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.CornerTip.Height = 20;
            this.btnPrintTest.CornerTip.MinValue = 99;
            this.btnPrintTest.CornerTip.OffsetY = 0;
            this.btnPrintTest.CornerTip.OffseX = 0;
            this.btnPrintTest.CornerTip.Value = 0;
            this.btnPrintTest.CornerTip.Width = 25;
            this.btnPrintTest.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrintTest.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPrintTest.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrintTest.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrintTest.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintTest.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.FocusForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.btnPrintTest.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.IgnoreFocused = false;
            this.btnPrintTest.IgnoreMouseOver = true;
            this.btnPrintTest.IgnoreMouseOverOffset = false;
            this.btnPrintTest.Image = null;
            this.btnPrintTest.ImageGrayLevelWhenDisable = 60;
            this.btnPrintTest.ImageOffsetX = 0;
            this.btnPrintTest.ImageOffsetY = 0;
            this.btnPrintTest.IsAloneLayoutImage = false;
            this.btnPrintTest.IsCallMouseDownWhenEnter = true;
            this.btnPrintTest.IsHideVriticalBorder = false;
            this.btnPrintTest.IsIgnoreBrushBorder = false;
            this.btnPrintTest.IsIgnoreEnter = false;
            this.btnPrintTest.IsProcessImageWhenDisable = true;
            this.btnPrintTest.IsProcessTransparentBackground = true;
            this.btnPrintTest.IsShowTip = false;
            this.btnPrintTest.Location = new System.Drawing.Point(10, 540);
            this.btnPrintTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrintTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Radius = 8;
            this.btnPrintTest.Size = new System.Drawing.Size(220, 62);
            this.btnPrintTest.TabIndex = 3;
            this.btnPrintTest.Text = "打印测试";
            this.btnPrintTest.TextOffsetX = 0;
            this.btnPrintTest.TextOffsetY = 0;
            this.btnPrintTest.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnPrintTest.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrintTest.Tip.Count = 0;
            this.btnPrintTest.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrintTest.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Tip.OffsetY = 0;
            this.btnPrintTest.Tip.OffseX = 0;
            this.btnPrintTest.Tip.Radius = 8;
            this.btnPrintTest.UseVisualStyleBackColor = false;
            this.btnPrintTest.Click += new System.EventHandler(this.btnPrintTest_Click);
            // 
            // lsbBillViewMain
            // 
            this.lsbBillViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lsbBillViewMain.FormattingEnabled = true;
            this.lsbBillViewMain.ItemHeight = 12;
            this.lsbBillViewMain.Location = new System.Drawing.Point(1, 1);
            this.lsbBillViewMain.Name = "lsbBillViewMain";
            this.lsbBillViewMain.Size = new System.Drawing.Size(263, 632);
            this.lsbBillViewMain.TabIndex = 5;
            // 
            // lblPrintBrowser
            // 
            this.lblPrintBrowser.AutoSize = true;
            this.lblPrintBrowser.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblPrintBrowser.Location = new System.Drawing.Point(8, 14);
            this.lblPrintBrowser.Name = "lblPrintBrowser";
            this.lblPrintBrowser.Size = new System.Drawing.Size(90, 21);
            this.lblPrintBrowser.TabIndex = 0;
            this.lblPrintBrowser.Text = "效果预览图";
            // 
            // FrmSet_PrintTicket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1010, 710);
            this.Controls.Add(this.pnlWork);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "FrmSet_PrintTicket";
            this.Text = "FrmSet_Print";
            this.Load += new System.EventHandler(this.FrmSet_PrintTicket_Load);
            this.Controls.SetChildIndex(this.pnlWork, 0);
            this.pnlWork.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWork;
        private System.Windows.Forms.Panel pnlRight;
        private Microsoft.WinControls.Default.PanelEx pnlLeft;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintTest;
        private System.Windows.Forms.Label lblPrintBrowser;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl tabsHeader;
        private System.Windows.Forms.Panel tabsBody;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private System.Windows.Forms.ListBox lsbBillViewMain;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnMore;
    }
}
