namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.FrmPackage
{
    partial class FrmPackage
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnClear = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerBottom = new System.Windows.Forms.Panel();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.spline = new Microsoft.WinControls.LineSpeator();
            this.tabsProperties = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.gs = new Microsoft.WinControls.Default.GroupSelect.GroupSelectEx();
            this.plTip = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.lblCheckedSummary = new System.Windows.Forms.Label();
            this.windowTitle = new Microsoft.WinControls.Default.TitlePanel();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.contentPanel.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.plTip.SuspendLayout();
            this.bannerBottom.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.windowTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.bannerWork);
            this.contentPanel.Controls.Add(this.plTip);
            this.contentPanel.Controls.Add(this.bannerBottom);
            this.contentPanel.Controls.Add(this.bannerTop);
            this.contentPanel.Controls.Add(this.windowTitle);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(1004, 748);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.windowTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerTop, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerBottom, 0);
            this.contentPanel.Controls.SetChildIndex(this.plTip, 0);
            this.contentPanel.Controls.SetChildIndex(this.bannerWork, 0);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancel.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.CornerTip.Height = 20;
            this.btnCancel.CornerTip.MinValue = 99;
            this.btnCancel.CornerTip.OffsetY = 0;
            this.btnCancel.CornerTip.OffseX = 0;
            this.btnCancel.CornerTip.Value = 0;
            this.btnCancel.CornerTip.Width = 25;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.IgnoreFocused = false;
            this.btnCancel.IgnoreMouseOver = true;
            this.btnCancel.IgnoreMouseOverOffset = false;
            this.btnCancel.Image = null;
            this.btnCancel.ImageGrayLevelWhenDisable = 60;
            this.btnCancel.ImageOffsetX = 6;
            this.btnCancel.ImageOffsetY = 3;
            this.btnCancel.IsAloneLayoutImage = false;
            this.btnCancel.IsCallMouseDownWhenEnter = true;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(679, 11);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(138, 56);
            this.btnCancel.TabIndex = 55;
            this.btnCancel.Text = "取消Esc";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCancel.TextOffsetX = 0;
            this.btnCancel.TextOffsetY = 1;
            this.btnCancel.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnCancel.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnCancel.Tip.Count = 0;
            this.btnCancel.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnCancel.Tip.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Tip.OffsetY = 0;
            this.btnCancel.Tip.OffseX = 0;
            this.btnCancel.Tip.Radius = 8;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirm.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnConfirm.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.CornerTip.Height = 20;
            this.btnConfirm.CornerTip.MinValue = 99;
            this.btnConfirm.CornerTip.OffsetY = 0;
            this.btnConfirm.CornerTip.OffseX = 0;
            this.btnConfirm.CornerTip.Value = 0;
            this.btnConfirm.CornerTip.Width = 25;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConfirm.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.IgnoreFocused = false;
            this.btnConfirm.IgnoreMouseOver = true;
            this.btnConfirm.IgnoreMouseOverOffset = false;
            this.btnConfirm.Image = null;
            this.btnConfirm.ImageGrayLevelWhenDisable = 60;
            this.btnConfirm.ImageOffsetX = 6;
            this.btnConfirm.ImageOffsetY = 3;
            this.btnConfirm.IsAloneLayoutImage = false;
            this.btnConfirm.IsCallMouseDownWhenEnter = true;
            this.btnConfirm.IsHideVriticalBorder = false;
            this.btnConfirm.IsIgnoreBrushBorder = false;
            this.btnConfirm.IsIgnoreEnter = false;
            this.btnConfirm.IsProcessImageWhenDisable = true;
            this.btnConfirm.IsProcessTransparentBackground = true;
            this.btnConfirm.IsShowTip = false;
            this.btnConfirm.Location = new System.Drawing.Point(832, 11);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(138, 56);
            this.btnConfirm.TabIndex = 50;
            this.btnConfirm.Text = "确定Enter";
            this.btnConfirm.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConfirm.TextOffsetX = 0;
            this.btnConfirm.TextOffsetY = 1;
            this.btnConfirm.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConfirm.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnConfirm.Tip.Count = 0;
            this.btnConfirm.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConfirm.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.Tip.OffsetY = 0;
            this.btnConfirm.Tip.OffseX = 0;
            this.btnConfirm.Tip.Radius = 8;
            this.btnConfirm.UseVisualStyleBackColor = false;
            this.btnConfirm.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrevious.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnPrevious.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrevious.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrevious.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.CornerTip.Height = 20;
            this.btnPrevious.CornerTip.MinValue = 99;
            this.btnPrevious.CornerTip.OffsetY = 0;
            this.btnPrevious.CornerTip.OffseX = 0;
            this.btnPrevious.CornerTip.Value = 0;
            this.btnPrevious.CornerTip.Width = 25;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrevious.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.IgnoreFocused = false;
            this.btnPrevious.IgnoreMouseOver = true;
            this.btnPrevious.IgnoreMouseOverOffset = false;
            this.btnPrevious.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_up;
            this.btnPrevious.ImageGrayLevelWhenDisable = 60;
            this.btnPrevious.ImageOffsetX = 0;
            this.btnPrevious.ImageOffsetY = 3;
            this.btnPrevious.IsAloneLayoutImage = false;
            this.btnPrevious.IsCallMouseDownWhenEnter = true;
            this.btnPrevious.IsHideVriticalBorder = false;
            this.btnPrevious.IsIgnoreBrushBorder = false;
            this.btnPrevious.IsIgnoreEnter = false;
            this.btnPrevious.IsProcessImageWhenDisable = true;
            this.btnPrevious.IsProcessTransparentBackground = true;
            this.btnPrevious.IsShowTip = false;
            this.btnPrevious.Location = new System.Drawing.Point(31, 11);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(98, 55);
            this.btnPrevious.TabIndex = 150;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnNext.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnNext.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNext.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnNext.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnNext.CornerTip.Height = 20;
            this.btnNext.CornerTip.MinValue = 99;
            this.btnNext.CornerTip.OffsetY = 0;
            this.btnNext.CornerTip.OffseX = 0;
            this.btnNext.CornerTip.Value = 0;
            this.btnNext.CornerTip.Width = 25;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnNext.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IgnoreFocused = false;
            this.btnNext.IgnoreMouseOver = true;
            this.btnNext.IgnoreMouseOverOffset = false;
            this.btnNext.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_s0_down;
            this.btnNext.ImageGrayLevelWhenDisable = 60;
            this.btnNext.ImageOffsetX = 0;
            this.btnNext.ImageOffsetY = 3;
            this.btnNext.IsAloneLayoutImage = false;
            this.btnNext.IsCallMouseDownWhenEnter = true;
            this.btnNext.IsHideVriticalBorder = false;
            this.btnNext.IsIgnoreBrushBorder = false;
            this.btnNext.IsIgnoreEnter = false;
            this.btnNext.IsProcessImageWhenDisable = true;
            this.btnNext.IsProcessTransparentBackground = true;
            this.btnNext.IsShowTip = false;
            this.btnNext.Location = new System.Drawing.Point(146, 11);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(98, 55);
            this.btnNext.TabIndex = 151;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnClear
            // 
            this.btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClear.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnClear.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnClear.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnClear.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnClear.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnClear.CornerTip.Height = 20;
            this.btnClear.CornerTip.MinValue = 99;
            this.btnClear.CornerTip.OffsetY = 0;
            this.btnClear.CornerTip.OffseX = 0;
            this.btnClear.CornerTip.Value = 0;
            this.btnClear.CornerTip.Width = 25;
            this.btnClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClear.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnClear.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnClear.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnClear.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClear.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnClear.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnClear.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnClear.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClear.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnClear.IgnoreFocused = false;
            this.btnClear.IgnoreMouseOver = true;
            this.btnClear.IgnoreMouseOverOffset = false;
            this.btnClear.Image = null;
            this.btnClear.ImageGrayLevelWhenDisable = 60;
            this.btnClear.ImageOffsetX = 6;
            this.btnClear.ImageOffsetY = 3;
            this.btnClear.IsAloneLayoutImage = false;
            this.btnClear.IsCallMouseDownWhenEnter = true;
            this.btnClear.IsHideVriticalBorder = false;
            this.btnClear.IsIgnoreBrushBorder = false;
            this.btnClear.IsIgnoreEnter = false;
            this.btnClear.IsProcessImageWhenDisable = true;
            this.btnClear.IsProcessTransparentBackground = true;
            this.btnClear.IsShowTip = false;
            this.btnClear.Location = new System.Drawing.Point(526, 11);
            this.btnClear.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnClear.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnClear.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnClear.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnClear.Name = "btnClear";
            this.btnClear.Radius = 8;
            this.btnClear.Size = new System.Drawing.Size(138, 56);
            this.btnClear.TabIndex = 152;
            this.btnClear.Text = "清除选择";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClear.TextOffsetX = 0;
            this.btnClear.TextOffsetY = 1;
            this.btnClear.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnClear.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnClear.Tip.Count = 0;
            this.btnClear.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnClear.Tip.ForeColor = System.Drawing.Color.White;
            this.btnClear.Tip.OffsetY = 0;
            this.btnClear.Tip.OffseX = 0;
            this.btnClear.Tip.Radius = 8;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.buttons_click);
            // 
            // bannerBottom
            // 
            this.bannerBottom.Controls.Add(this.btnNext);
            this.bannerBottom.Controls.Add(this.btnConfirm);
            this.bannerBottom.Controls.Add(this.btnCancel);
            this.bannerBottom.Controls.Add(this.btnClear);
            this.bannerBottom.Controls.Add(this.btnPrevious);
            this.bannerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerBottom.Location = new System.Drawing.Point(0, 669);
            this.bannerBottom.Name = "bannerBottom";
            this.bannerBottom.Size = new System.Drawing.Size(1004, 79);
            this.bannerBottom.TabIndex = 154;
            // 
            // bannerTop
            // 
            this.bannerTop.Controls.Add(this.tabsProperties);
            this.bannerTop.Controls.Add(this.spline);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 61);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1004, 60);
            this.bannerTop.TabIndex = 153;
            // 
            // spline
            // 
            this.spline.Direction = Microsoft.WinControls.SplitLineDirection.RightToLeft;
            this.spline.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spline.LineColorA = System.Drawing.Color.LightGray;
            this.spline.LineColorB = System.Drawing.Color.White;
            this.spline.LinePattern = null;
            this.spline.Location = new System.Drawing.Point(0, 58);
            this.spline.Name = "spline";
            this.spline.OffsetLength = 0;
            this.spline.ShadowColor = System.Drawing.Color.Empty;
            this.spline.ShadowType = Microsoft.WinControls.SplitShadowType.Double;
            this.spline.ShadowWidth = 0;
            this.spline.Size = new System.Drawing.Size(1004, 2);
            this.spline.TabIndex = 27;
            // 
            // tabsProperties
            // 
            this.tabsProperties.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.tabsProperties.ArrangeMode = Microsoft.WinControls.Default.CheckBoxList.ArrangeMode.SameLine;
            this.tabsProperties.BackColor = System.Drawing.Color.White;
            this.tabsProperties.DataSource = null;
            this.tabsProperties.DisabledMember = null;
            this.tabsProperties.DisabledValue = null;
            this.tabsProperties.DisplayMember = null;
            this.tabsProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabsProperties.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.tabsProperties.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsProperties.GetItemContentHandler = null;
            this.tabsProperties.GridParameter = null;
            this.tabsProperties.IsAllowEmpty = false;
            this.tabsProperties.IsCanMoveParent = false;
            this.tabsProperties.IsFullBounds = true;
            this.tabsProperties.IsIgnoreChecked = false;
            this.tabsProperties.IsOnlySelectOne = true;
            this.tabsProperties.IsProcessing = false;
            this.tabsProperties.ItemArcAnchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.tabsProperties.ItemBackColor = System.Drawing.Color.White;
            this.tabsProperties.ItemBorderColor = System.Drawing.Color.Empty;
            this.tabsProperties.ItemCheckBoxBackColorMember = null;
            this.tabsProperties.ItemCursor = System.Windows.Forms.Cursors.Default;
            this.tabsProperties.ItemForeColor = System.Drawing.Color.Gray;
            this.tabsProperties.ItemHeight = 55;
            this.tabsProperties.ItemMargin = new System.Windows.Forms.Padding(0, 9, 0, -2);
            this.tabsProperties.ItemOffsetWidth = 0;
            this.tabsProperties.ItemPadding = new System.Windows.Forms.Padding(20, 0, 20, 0);
            this.tabsProperties.ItemRadius = 16;
            this.tabsProperties.ItemStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.SameWidth;
            this.tabsProperties.ItemWidth = 0;
            this.tabsProperties.Location = new System.Drawing.Point(0, -2);
            this.tabsProperties.MouseOverBackColor = System.Drawing.Color.White;
            this.tabsProperties.MouseOverForeColor = System.Drawing.Color.Black;
            this.tabsProperties.Name = "tabsProperties";
            this.tabsProperties.Padding = new System.Windows.Forms.Padding(60, 0, 0, 0);
            this.tabsProperties.SelectedBackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsProperties.SelectedBorderColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.tabsProperties.SelectedBottomLineOffsetY = 0;
            this.tabsProperties.SelectedBottomLineWidth = 3;
            this.tabsProperties.SelectedFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold);
            this.tabsProperties.SelectedForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.tabsProperties.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.Normal;
            this.tabsProperties.Size = new System.Drawing.Size(1004, 60);
            this.tabsProperties.StatusFalseValue = null;
            this.tabsProperties.StatusMember = null;
            this.tabsProperties.StatusTrueValue = null;
            this.tabsProperties.TabIndex = 26;
            this.tabsProperties.TextOffsetY = 0;
            this.tabsProperties.TextQuality = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.tabsProperties.ValueMember = null;
            // 
            // bannerWork
            // 
            this.bannerWork.Controls.Add(this.gs);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 164);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.bannerWork.Size = new System.Drawing.Size(1004, 505);
            this.bannerWork.TabIndex = 137;
            this.bannerWork.Scroll += new System.Windows.Forms.ScrollEventHandler(this.gsicc_scroll);
            // 
            // gs
            // 
            this.gs.BackColor = System.Drawing.Color.White;
            this.gs.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.gs.GetItemContentHandler = null;
            this.gs.Location = new System.Drawing.Point(2, 0);
            this.gs.Margin = new System.Windows.Forms.Padding(5);
            this.gs.Name = "gs";
            this.gs.Padding = new System.Windows.Forms.Padding(6, 6, 0, 6);
            this.gs.Size = new System.Drawing.Size(942, 138);
            this.gs.TabIndex = 1;
            this.gs.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // plTip
            // 
            this.plTip.Controls.Add(this.lblTip);
            this.plTip.Controls.Add(this.lblCheckedSummary);
            this.plTip.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTip.Location = new System.Drawing.Point(0, 121);
            this.plTip.Name = "plTip";
            this.plTip.Size = new System.Drawing.Size(1004, 43);
            this.plTip.TabIndex = 155;
            // 
            // lblTip
            // 
            this.lblTip.BackColor = System.Drawing.Color.White;
            this.lblTip.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblTip.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Gray;
            this.lblTip.Location = new System.Drawing.Point(0, 0);
            this.lblTip.Name = "lblTip";
            this.lblTip.Padding = new System.Windows.Forms.Padding(15, 0, 0, 0);
            this.lblTip.Size = new System.Drawing.Size(208, 43);
            this.lblTip.TabIndex = 4;
            this.lblTip.Text = "操作提示：请选择菜品特性选项";
            this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblCheckedSummary
            // 
            this.lblCheckedSummary.AutoSize = true;
            this.lblCheckedSummary.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCheckedSummary.ForeColor = System.Drawing.Color.Red;
            this.lblCheckedSummary.Location = new System.Drawing.Point(3, 15);
            this.lblCheckedSummary.Name = "lblCheckedSummary";
            this.lblCheckedSummary.Padding = new System.Windows.Forms.Padding(60, 0, 0, 0);
            this.lblCheckedSummary.Size = new System.Drawing.Size(60, 19);
            this.lblCheckedSummary.TabIndex = 1;
            // 
            // windowTitle
            // 
            this.windowTitle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.windowTitle.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.Normal;
            this.windowTitle.Controls.Add(this.lblTitle);
            this.windowTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.windowTitle.Location = new System.Drawing.Point(0, 0);
            this.windowTitle.Name = "windowTitle";
            this.windowTitle.Size = new System.Drawing.Size(1004, 61);
            this.windowTitle.TabIndex = 156;
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 20.25F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = true;
            this.lblTitle.Location = new System.Drawing.Point(182, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(578, 40);
            this.lblTitle.TabIndex = 157;
            this.lblTitle.Text = "菜品特性设置";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // FrmPackage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Name = "FrmPackage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.plTip.ResumeLayout(false);
            this.plTip.PerformLayout();
            this.bannerBottom.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.windowTitle.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private System.Windows.Forms.Panel bannerBottom;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnClear;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.LineSpeator spline;
        public System.Windows.Forms.Panel bannerWork;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxListEx tabsProperties;
        public Microsoft.WinControls.Default.GroupSelect.GroupSelectEx gs;
        public System.Windows.Forms.Label lblCheckedSummary;
        public System.Windows.Forms.Panel plTip;
        public System.Windows.Forms.Label lblTip;
        private Microsoft.WinControls.Default.TitlePanel windowTitle;
        private Microsoft.WinControls.Base.SysLabel lblTitle;
    }
}
