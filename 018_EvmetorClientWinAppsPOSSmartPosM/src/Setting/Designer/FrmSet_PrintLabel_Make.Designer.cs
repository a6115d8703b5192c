namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    partial class FrmSet_PrintLabel_Make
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlWork = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.panelEx3 = new Microsoft.WinControls.Default.PanelEx();
            this.scrollNavigator1 = new Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx();
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pnlLeft = new Microsoft.WinControls.Default.PanelEx();
            this.lblTotalNum = new System.Windows.Forms.Label();
            this.btnNextPage = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPreviousPage = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrintTest = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pnlList = new Microsoft.WinControls.Default.PanelEx();
            this.pnlWork.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pnlRight);
            this.pnlWork.Controls.Add(this.pnlLeft);
            this.pnlWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWork.Location = new System.Drawing.Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new System.Drawing.Size(1049, 675);
            this.pnlWork.TabIndex = 22;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.panelEx3);
            this.pnlRight.Controls.Add(this.scrollNavigator1);
            this.pnlRight.Controls.Add(this.buttonEx3);
            this.pnlRight.Controls.Add(this.buttonEx1);
            this.pnlRight.Controls.Add(this.buttonEx2);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(360, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(689, 675);
            this.pnlRight.TabIndex = 1;
            // 
            // panelEx3
            // 
            this.panelEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx3.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.panelEx3.ArrowDockStyle = global::Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx3.ArrowHeight = 13;
            this.panelEx3.ArrowOffset = 50;
            this.panelEx3.ArrowWidth = 20;
            this.panelEx3.BackColor = System.Drawing.Color.White;
            this.panelEx3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(237)))));
            this.panelEx3.BottomBorderIndent = 0;
            this.panelEx3.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.TopAndBottomBoder;
            this.panelEx3.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx3.HeaderBottomLineOffsetWidth = 0;
            this.panelEx3.HeaderBottomLineOffsetX = 0;
            this.panelEx3.HeaderBottomLineOffsetY = 0;
            this.panelEx3.HeaderBottomLineVisible = false;
            this.panelEx3.HeaderHeight = 0;
            this.panelEx3.HeaderWidth = 0;
            this.panelEx3.IsHideBottomBorder = false;
            this.panelEx3.IsHideLeftBorder = false;
            this.panelEx3.IsHideRightBorder = false;
            this.panelEx3.IsHideTopBorder = false;
            this.panelEx3.IsIgnoreBorder = false;
            this.panelEx3.LeftBorderIndent = 0;
            this.panelEx3.Location = new System.Drawing.Point(11, 75);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Padding = new System.Windows.Forms.Padding(6);
            this.panelEx3.Radius = 0;
            this.panelEx3.RightBorderIndent = 0;
            this.panelEx3.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx3.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.All;
            this.panelEx3.ShadowWidth = 0;
            this.panelEx3.Size = new System.Drawing.Size(670, 542);
            this.panelEx3.TabIndex = 22;
            // 
            // scrollNavigator1
            // 
            this.scrollNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollNavigator1.ArrowStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollArrowStyle.None;
            this.scrollNavigator1.ArrowWidth = 35;
            this.scrollNavigator1.BackColor = System.Drawing.Color.White;
            this.scrollNavigator1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(226)))), ((int)(((byte)(230)))), ((int)(((byte)(237)))));
            this.scrollNavigator1.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.AroundZero;
            this.scrollNavigator1.ChildProperties.ArcArgsData.LeftBottom = 16;
            this.scrollNavigator1.ChildProperties.ArcArgsData.LeftTop = 16;
            this.scrollNavigator1.ChildProperties.ArcArgsData.RightBottom = 16;
            this.scrollNavigator1.ChildProperties.ArcArgsData.RightTop = 16;
            this.scrollNavigator1.ChildProperties.ArcArgsData.Shape = null;
            this.scrollNavigator1.ChildProperties.ArrowBottomOffset = 0;
            this.scrollNavigator1.ChildProperties.ArrowDockStyle = global::Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.scrollNavigator1.ChildProperties.ArrowHeight = 13;
            this.scrollNavigator1.ChildProperties.ArrowLefOffset = 0;
            this.scrollNavigator1.ChildProperties.ArrowRigthOffset = 0;
            this.scrollNavigator1.ChildProperties.ArrowTopOffset = 0;
            this.scrollNavigator1.ChildProperties.ArrowWidth = 20;
            this.scrollNavigator1.ChildProperties.BackColor = System.Drawing.SystemColors.Control;
            this.scrollNavigator1.ChildProperties.BorderColor = System.Drawing.Color.Silver;
            this.scrollNavigator1.ChildProperties.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.scrollNavigator1.ChildProperties.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.AroundRight;
            this.scrollNavigator1.ChildProperties.FormVerticalAlign = Microsoft.WinControls.Common.FormVerticalAlign.AroundBottom;
            this.scrollNavigator1.ChildProperties.Height = 49;
            this.scrollNavigator1.ChildProperties.ItemForeColor = System.Drawing.Color.White;
            this.scrollNavigator1.ChildProperties.ItemPadding = new System.Windows.Forms.Padding(5);
            this.scrollNavigator1.ChildProperties.LinkControl = null;
            this.scrollNavigator1.ChildProperties.OffsetBottom = 0;
            this.scrollNavigator1.ChildProperties.OffsetLeft = 0;
            this.scrollNavigator1.ChildProperties.OffsetRight = 0;
            this.scrollNavigator1.ChildProperties.OffsetTop = 0;
            this.scrollNavigator1.ChildProperties.Opacity = 0.75D;
            this.scrollNavigator1.ChildProperties.ShadowColor = System.Drawing.Color.Gray;
            this.scrollNavigator1.ChildProperties.ShadowWidth = 6;
            this.scrollNavigator1.ChildProperties.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.scrollNavigator1.ChildProperties.Width = 700;
            this.scrollNavigator1.DataSource = null;
            this.scrollNavigator1.DisabledImageColor = System.Drawing.Color.Empty;
            this.scrollNavigator1.DisplayMember = null;
            this.scrollNavigator1.DisplayStyle = Microsoft.WinControls.Default.ScrollNavigate.DisplayStyle.None;
            this.scrollNavigator1.FaceStyle = Microsoft.WinControls.Default.ScrollNavigate.NavigateScrollStyle.CommandTabStyle;
            this.scrollNavigator1.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.scrollNavigator1.ItemBackColor = System.Drawing.Color.White;
            this.scrollNavigator1.ItemForeColor = System.Drawing.Color.Black;
            this.scrollNavigator1.ItemPaddingSpace = 10;
            this.scrollNavigator1.Location = new System.Drawing.Point(11, 15);
            this.scrollNavigator1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.scrollNavigator1.Name = "scrollNavigator1";
            this.scrollNavigator1.Padding = new System.Windows.Forms.Padding(1);
            this.scrollNavigator1.SelectedItemBackColor = System.Drawing.Color.White;
            this.scrollNavigator1.SelectedItemForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.scrollNavigator1.Size = new System.Drawing.Size(670, 55);
            this.scrollNavigator1.TabIndex = 21;
            this.scrollNavigator1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.scrollNavigator1.ValueMember = null;
            // 
            // buttonEx3
            // 
            this.buttonEx3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx3.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx3.BackColor = System.Drawing.Color.White;
            this.buttonEx3.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx3.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx3.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEx3.CornerTip.ForeColor = System.Drawing.Color.White;
            this.buttonEx3.CornerTip.Height = 20;
            this.buttonEx3.CornerTip.MinValue = 99;
            this.buttonEx3.CornerTip.OffsetY = 0;
            this.buttonEx3.CornerTip.OffseX = 0;
            this.buttonEx3.CornerTip.Value = 0;
            this.buttonEx3.CornerTip.Width = 25;
            this.buttonEx3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEx3.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.buttonEx3.DisabledBorderColor = System.Drawing.Color.Silver;
            this.buttonEx3.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.buttonEx3.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx3.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx3.FlatAppearance.BorderSize = 0;
            this.buttonEx3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx3.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx3.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx3.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonEx3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx3.ForeColor = System.Drawing.Color.DimGray;
            this.buttonEx3.IgnoreFocused = false;
            this.buttonEx3.IgnoreMouseOver = true;
            this.buttonEx3.IgnoreMouseOverOffset = false;
            this.buttonEx3.Image = null;
            this.buttonEx3.ImageGrayLevelWhenDisable = 60;
            this.buttonEx3.ImageOffsetX = 12;
            this.buttonEx3.ImageOffsetY = 0;
            this.buttonEx3.IsAloneLayoutImage = false;
            this.buttonEx3.IsCallMouseDownWhenEnter = true;
            this.buttonEx3.IsHideVriticalBorder = false;
            this.buttonEx3.IsIgnoreBrushBorder = false;
            this.buttonEx3.IsIgnoreEnter = false;
            this.buttonEx3.IsProcessImageWhenDisable = true;
            this.buttonEx3.IsProcessTransparentBackground = true;
            this.buttonEx3.IsShowTip = false;
            this.buttonEx3.Location = new System.Drawing.Point(384, 625);
            this.buttonEx3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEx3.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.buttonEx3.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.buttonEx3.MouseOverForeColor = System.Drawing.Color.White;
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Radius = 8;
            this.buttonEx3.Size = new System.Drawing.Size(90, 40);
            this.buttonEx3.TabIndex = 12;
            this.buttonEx3.Text = "全选";
            this.buttonEx3.TextOffsetX = 0;
            this.buttonEx3.TextOffsetY = 0;
            this.buttonEx3.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonEx3.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx3.Tip.Count = 0;
            this.buttonEx3.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonEx3.Tip.ForeColor = System.Drawing.Color.White;
            this.buttonEx3.Tip.OffsetY = 0;
            this.buttonEx3.Tip.OffseX = 0;
            this.buttonEx3.Tip.Radius = 8;
            this.buttonEx3.UseVisualStyleBackColor = false;
            // 
            // buttonEx1
            // 
            this.buttonEx1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx1.BackColor = System.Drawing.Color.White;
            this.buttonEx1.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx1.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEx1.CornerTip.ForeColor = System.Drawing.Color.White;
            this.buttonEx1.CornerTip.Height = 20;
            this.buttonEx1.CornerTip.MinValue = 99;
            this.buttonEx1.CornerTip.OffsetY = 0;
            this.buttonEx1.CornerTip.OffseX = 0;
            this.buttonEx1.CornerTip.Value = 0;
            this.buttonEx1.CornerTip.Width = 25;
            this.buttonEx1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEx1.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.buttonEx1.DisabledBorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.buttonEx1.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx1.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx1.FlatAppearance.BorderSize = 0;
            this.buttonEx1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx1.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx1.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx1.FocusForeColor = System.Drawing.Color.White;
            this.buttonEx1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx1.ForeColor = System.Drawing.Color.White;
            this.buttonEx1.IgnoreFocused = false;
            this.buttonEx1.IgnoreMouseOver = true;
            this.buttonEx1.IgnoreMouseOverOffset = false;
            this.buttonEx1.Image = null;
            this.buttonEx1.ImageGrayLevelWhenDisable = 60;
            this.buttonEx1.ImageOffsetX = 12;
            this.buttonEx1.ImageOffsetY = 0;
            this.buttonEx1.IsAloneLayoutImage = false;
            this.buttonEx1.IsCallMouseDownWhenEnter = true;
            this.buttonEx1.IsHideVriticalBorder = false;
            this.buttonEx1.IsIgnoreBrushBorder = false;
            this.buttonEx1.IsIgnoreEnter = false;
            this.buttonEx1.IsProcessImageWhenDisable = true;
            this.buttonEx1.IsProcessTransparentBackground = true;
            this.buttonEx1.IsShowTip = false;
            this.buttonEx1.Location = new System.Drawing.Point(576, 625);
            this.buttonEx1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEx1.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.buttonEx1.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.buttonEx1.MouseOverForeColor = System.Drawing.Color.White;
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Radius = 8;
            this.buttonEx1.Size = new System.Drawing.Size(90, 40);
            this.buttonEx1.TabIndex = 11;
            this.buttonEx1.TextOffsetX = 0;
            this.buttonEx1.TextOffsetY = 0;
            this.buttonEx1.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonEx1.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx1.Tip.Count = 0;
            this.buttonEx1.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonEx1.Tip.ForeColor = System.Drawing.Color.White;
            this.buttonEx1.Tip.OffsetY = 0;
            this.buttonEx1.Tip.OffseX = 0;
            this.buttonEx1.Tip.Radius = 8;
            this.buttonEx1.UseVisualStyleBackColor = false;
            // 
            // buttonEx2
            // 
            this.buttonEx2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx2.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEx2.BackColor = System.Drawing.Color.White;
            this.buttonEx2.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx2.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEx2.CornerTip.ForeColor = System.Drawing.Color.White;
            this.buttonEx2.CornerTip.Height = 20;
            this.buttonEx2.CornerTip.MinValue = 99;
            this.buttonEx2.CornerTip.OffsetY = 0;
            this.buttonEx2.CornerTip.OffseX = 0;
            this.buttonEx2.CornerTip.Value = 0;
            this.buttonEx2.CornerTip.Width = 25;
            this.buttonEx2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonEx2.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.buttonEx2.DisabledBorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.buttonEx2.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx2.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.buttonEx2.FlatAppearance.BorderSize = 0;
            this.buttonEx2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEx2.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx2.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.buttonEx2.FocusForeColor = System.Drawing.Color.White;
            this.buttonEx2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonEx2.ForeColor = System.Drawing.Color.White;
            this.buttonEx2.IgnoreFocused = false;
            this.buttonEx2.IgnoreMouseOver = true;
            this.buttonEx2.IgnoreMouseOverOffset = false;
            this.buttonEx2.Image = null;
            this.buttonEx2.ImageGrayLevelWhenDisable = 60;
            this.buttonEx2.ImageOffsetX = 12;
            this.buttonEx2.ImageOffsetY = 0;
            this.buttonEx2.IsAloneLayoutImage = false;
            this.buttonEx2.IsCallMouseDownWhenEnter = true;
            this.buttonEx2.IsHideVriticalBorder = false;
            this.buttonEx2.IsIgnoreBrushBorder = false;
            this.buttonEx2.IsIgnoreEnter = false;
            this.buttonEx2.IsProcessImageWhenDisable = true;
            this.buttonEx2.IsProcessTransparentBackground = true;
            this.buttonEx2.IsShowTip = false;
            this.buttonEx2.Location = new System.Drawing.Point(481, 625);
            this.buttonEx2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonEx2.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.buttonEx2.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.buttonEx2.MouseOverForeColor = System.Drawing.Color.White;
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Radius = 8;
            this.buttonEx2.Size = new System.Drawing.Size(90, 40);
            this.buttonEx2.TabIndex = 10;
            this.buttonEx2.TextOffsetX = 0;
            this.buttonEx2.TextOffsetY = 0;
            this.buttonEx2.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.buttonEx2.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.buttonEx2.Tip.Count = 0;
            this.buttonEx2.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.buttonEx2.Tip.ForeColor = System.Drawing.Color.White;
            this.buttonEx2.Tip.OffsetY = 0;
            this.buttonEx2.Tip.OffseX = 0;
            this.buttonEx2.Tip.Radius = 8;
            this.buttonEx2.UseVisualStyleBackColor = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlLeft.ArrowDockStyle = global::Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.pnlLeft.ArrowHeight = 13;
            this.pnlLeft.ArrowOffset = 50;
            this.pnlLeft.ArrowWidth = 20;
            this.pnlLeft.BackColor = System.Drawing.Color.White;
            this.pnlLeft.BorderColor = System.Drawing.Color.Silver;
            this.pnlLeft.BottomBorderIndent = 0;
            this.pnlLeft.Controls.Add(this.lblTotalNum);
            this.pnlLeft.Controls.Add(this.btnNextPage);
            this.pnlLeft.Controls.Add(this.btnPreviousPage);
            this.pnlLeft.Controls.Add(this.btnPrintTest);
            this.pnlLeft.Controls.Add(this.pnlList);
            this.pnlLeft.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.TopAndBottomBoder;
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
            this.pnlLeft.LeftBorderIndent = 0;
            this.pnlLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new System.Windows.Forms.Padding(1);
            this.pnlLeft.Radius = 0;
            this.pnlLeft.RightBorderIndent = 0;
            this.pnlLeft.ShadowColor = System.Drawing.Color.Empty;
            this.pnlLeft.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.All;
            this.pnlLeft.ShadowWidth = 0;
            this.pnlLeft.Size = new System.Drawing.Size(360, 675);
            this.pnlLeft.TabIndex = 0;
            // 
            // lblTotalNum
            // 
            this.lblTotalNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalNum.AutoSize = true;
            this.lblTotalNum.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblTotalNum.Location = new System.Drawing.Point(9, 570);
            this.lblTotalNum.Name = "lblTotalNum";
            this.lblTotalNum.Size = new System.Drawing.Size(51, 21);
            this.lblTotalNum.TabIndex = 12;
            this.lblTotalNum.Text = "共3种";
            // 
            // btnNextPage
            // 
            this.btnNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPage.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNextPage.BackColor = System.Drawing.Color.White;
            this.btnNextPage.BorderColor = System.Drawing.Color.Silver;
            this.btnNextPage.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNextPage.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNextPage.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNextPage.CornerTip.Height = 20;
            this.btnNextPage.CornerTip.MinValue = 99;
            this.btnNextPage.CornerTip.OffsetY = 0;
            this.btnNextPage.CornerTip.OffseX = 0;
            this.btnNextPage.CornerTip.Value = 0;
            this.btnNextPage.CornerTip.Width = 25;
            this.btnNextPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNextPage.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnNextPage.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNextPage.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNextPage.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPage.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnNextPage.FlatAppearance.BorderSize = 0;
            this.btnNextPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNextPage.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnNextPage.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnNextPage.FocusForeColor = System.Drawing.Color.White;
            this.btnNextPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNextPage.ForeColor = System.Drawing.Color.White;
            this.btnNextPage.IgnoreFocused = false;
            this.btnNextPage.IgnoreMouseOver = true;
            this.btnNextPage.IgnoreMouseOverOffset = false;
            this.btnNextPage.Image = null;
            this.btnNextPage.ImageGrayLevelWhenDisable = 60;
            this.btnNextPage.ImageOffsetX = 12;
            this.btnNextPage.ImageOffsetY = 3;
            this.btnNextPage.IsAloneLayoutImage = false;
            this.btnNextPage.IsCallMouseDownWhenEnter = true;
            this.btnNextPage.IsHideVriticalBorder = false;
            this.btnNextPage.IsIgnoreBrushBorder = false;
            this.btnNextPage.IsIgnoreEnter = false;
            this.btnNextPage.IsProcessImageWhenDisable = true;
            this.btnNextPage.IsProcessTransparentBackground = true;
            this.btnNextPage.IsShowTip = false;
            this.btnNextPage.Location = new System.Drawing.Point(273, 563);
            this.btnNextPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNextPage.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNextPage.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNextPage.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNextPage.Name = "btnNextPage";
            this.btnNextPage.Radius = 8;
            this.btnNextPage.Size = new System.Drawing.Size(78, 36);
            this.btnNextPage.TabIndex = 11;
            this.btnNextPage.TextOffsetX = 0;
            this.btnNextPage.TextOffsetY = 0;
            this.btnNextPage.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnNextPage.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNextPage.Tip.Count = 0;
            this.btnNextPage.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNextPage.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNextPage.Tip.OffsetY = 0;
            this.btnNextPage.Tip.OffseX = 0;
            this.btnNextPage.Tip.Radius = 8;
            this.btnNextPage.UseVisualStyleBackColor = false;
            // 
            // btnPreviousPage
            // 
            this.btnPreviousPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousPage.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPreviousPage.BackColor = System.Drawing.Color.White;
            this.btnPreviousPage.BorderColor = System.Drawing.Color.Silver;
            this.btnPreviousPage.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPreviousPage.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPreviousPage.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPreviousPage.CornerTip.Height = 20;
            this.btnPreviousPage.CornerTip.MinValue = 99;
            this.btnPreviousPage.CornerTip.OffsetY = 0;
            this.btnPreviousPage.CornerTip.OffseX = 0;
            this.btnPreviousPage.CornerTip.Value = 0;
            this.btnPreviousPage.CornerTip.Width = 25;
            this.btnPreviousPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPreviousPage.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnPreviousPage.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPreviousPage.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPreviousPage.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousPage.FlatAppearance.BorderColor = System.Drawing.Color.Silver;
            this.btnPreviousPage.FlatAppearance.BorderSize = 0;
            this.btnPreviousPage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPreviousPage.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnPreviousPage.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(205)))), ((int)(((byte)(114)))));
            this.btnPreviousPage.FocusForeColor = System.Drawing.Color.White;
            this.btnPreviousPage.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPreviousPage.ForeColor = System.Drawing.Color.White;
            this.btnPreviousPage.IgnoreFocused = false;
            this.btnPreviousPage.IgnoreMouseOver = true;
            this.btnPreviousPage.IgnoreMouseOverOffset = false;
            this.btnPreviousPage.Image = null;
            this.btnPreviousPage.ImageGrayLevelWhenDisable = 60;
            this.btnPreviousPage.ImageOffsetX = 12;
            this.btnPreviousPage.ImageOffsetY = 0;
            this.btnPreviousPage.IsAloneLayoutImage = false;
            this.btnPreviousPage.IsCallMouseDownWhenEnter = true;
            this.btnPreviousPage.IsHideVriticalBorder = false;
            this.btnPreviousPage.IsIgnoreBrushBorder = false;
            this.btnPreviousPage.IsIgnoreEnter = false;
            this.btnPreviousPage.IsProcessImageWhenDisable = true;
            this.btnPreviousPage.IsProcessTransparentBackground = true;
            this.btnPreviousPage.IsShowTip = false;
            this.btnPreviousPage.Location = new System.Drawing.Point(187, 563);
            this.btnPreviousPage.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPreviousPage.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPreviousPage.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPreviousPage.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPreviousPage.Name = "btnPreviousPage";
            this.btnPreviousPage.Radius = 8;
            this.btnPreviousPage.Size = new System.Drawing.Size(78, 36);
            this.btnPreviousPage.TabIndex = 10;
            this.btnPreviousPage.TextOffsetX = 0;
            this.btnPreviousPage.TextOffsetY = 0;
            this.btnPreviousPage.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnPreviousPage.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPreviousPage.Tip.Count = 0;
            this.btnPreviousPage.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPreviousPage.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPreviousPage.Tip.OffsetY = 0;
            this.btnPreviousPage.Tip.OffseX = 0;
            this.btnPreviousPage.Tip.Radius = 8;
            this.btnPreviousPage.UseVisualStyleBackColor = false;
            // 
            // btnPrintTest
            // 
            this.btnPrintTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.btnPrintTest.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(96)))), ((int)(((byte)(113)))));
            this.btnPrintTest.FlatAppearance.BorderSize = 0;
            this.btnPrintTest.FlatAppearance.CheckedBackColor = System.Drawing.Color.White;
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
            this.btnPrintTest.Location = new System.Drawing.Point(7, 606);
            this.btnPrintTest.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPrintTest.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.btnPrintTest.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrintTest.Name = "btnPrintTest";
            this.btnPrintTest.Radius = 8;
            this.btnPrintTest.Size = new System.Drawing.Size(346, 62);
            this.btnPrintTest.TabIndex = 3;
            this.btnPrintTest.Text = "打印";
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
            // 
            // pnlList
            // 
            this.pnlList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlList.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlList.ArrowDockStyle = global::Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.pnlList.ArrowHeight = 13;
            this.pnlList.ArrowOffset = 50;
            this.pnlList.ArrowWidth = 20;
            this.pnlList.BackColor = System.Drawing.Color.Silver;
            this.pnlList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.pnlList.BottomBorderIndent = 0;
            this.pnlList.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.YHorizontalBoder;
            this.pnlList.HeaderBackColor = System.Drawing.Color.Empty;
            this.pnlList.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.pnlList.HeaderBottomLineOffsetWidth = 0;
            this.pnlList.HeaderBottomLineOffsetX = 0;
            this.pnlList.HeaderBottomLineOffsetY = 0;
            this.pnlList.HeaderBottomLineVisible = false;
            this.pnlList.HeaderHeight = 0;
            this.pnlList.HeaderWidth = 0;
            this.pnlList.IsHideBottomBorder = false;
            this.pnlList.IsHideLeftBorder = false;
            this.pnlList.IsHideRightBorder = false;
            this.pnlList.IsHideTopBorder = false;
            this.pnlList.IsIgnoreBorder = false;
            this.pnlList.LeftBorderIndent = 0;
            this.pnlList.Location = new System.Drawing.Point(6, 53);
            this.pnlList.Name = "pnlList";
            this.pnlList.Padding = new System.Windows.Forms.Padding(1);
            this.pnlList.Radius = 0;
            this.pnlList.RightBorderIndent = 0;
            this.pnlList.ShadowColor = System.Drawing.Color.Empty;
            this.pnlList.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.All;
            this.pnlList.ShadowWidth = 0;
            this.pnlList.Size = new System.Drawing.Size(342, 501);
            this.pnlList.TabIndex = 1;
            // 
            // FrmSet_PrintLabel_Make
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pnlWork);
            this.Name = "FrmSet_PrintLabel_Make";
            this.Size = new System.Drawing.Size(1049, 675);
            this.Load += new System.EventHandler(this.frm_load);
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
        private Microsoft.WinControls.Default.PanelEx pnlList;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNextPage;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPreviousPage;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.ScrollNavigate.ScrollNavigatorEx scrollNavigator1;
        private Microsoft.WinControls.Default.PanelEx panelEx3;
        private System.Windows.Forms.Label lblTotalNum;
    }
}
