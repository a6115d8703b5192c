namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.TransferShift.Bottom
{
    partial class BottomUC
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnHandover = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cklHandoverPrint = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckICateSalePrint = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckICategoryPrint = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.btnRePrint = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.SuspendLayout();
            // 
            // btnHandover
            // 
            this.btnHandover.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnHandover.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnHandover.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnHandover.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnHandover.CornerTip.Height = 20;
            this.btnHandover.CornerTip.MinValue = 99;
            this.btnHandover.CornerTip.OffsetY = 0;
            this.btnHandover.CornerTip.OffseX = 0;
            this.btnHandover.CornerTip.Value = 0;
            this.btnHandover.CornerTip.Width = 25;
            this.btnHandover.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHandover.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnHandover.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnHandover.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnHandover.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHandover.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHandover.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnHandover.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnHandover.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnHandover.IgnoreFocused = false;
            this.btnHandover.IgnoreMouseOver = true;
            this.btnHandover.IgnoreMouseOverOffset = false;
            this.btnHandover.Image = null;
            this.btnHandover.ImageGrayLevelWhenDisable = 60;
            this.btnHandover.ImageOffsetX = 6;
            this.btnHandover.ImageOffsetY = 3;
            this.btnHandover.IsAloneLayoutImage = false;
            this.btnHandover.IsCallMouseDownWhenEnter = true;
            this.btnHandover.IsHideVriticalBorder = false;
            this.btnHandover.IsIgnoreBrushBorder = false;
            this.btnHandover.IsIgnoreEnter = false;
            this.btnHandover.IsProcessImageWhenDisable = true;
            this.btnHandover.IsProcessTransparentBackground = true;
            this.btnHandover.IsShowTip = false;
            this.btnHandover.Location = new System.Drawing.Point(545, 10);
            this.btnHandover.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnHandover.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnHandover.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnHandover.Name = "btnHandover";
            this.btnHandover.Radius = 16;
            this.btnHandover.Size = new System.Drawing.Size(122, 45);
            this.btnHandover.TabIndex = 54;
            this.btnHandover.Text = "交班";
            this.btnHandover.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHandover.TextOffsetX = 0;
            this.btnHandover.TextOffsetY = 2;
            this.btnHandover.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnHandover.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnHandover.Tip.Count = 0;
            this.btnHandover.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnHandover.Tip.ForeColor = System.Drawing.Color.White;
            this.btnHandover.Tip.OffsetY = 0;
            this.btnHandover.Tip.OffseX = 0;
            this.btnHandover.Tip.Radius = 8;
            this.btnHandover.UseVisualStyleBackColor = false;
            this.btnHandover.Click += new System.EventHandler(this.buttons_click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(20, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 21);
            this.label1.TabIndex = 55;
            this.label1.Text = "交班单";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(166, 27);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 21);
            this.label2.TabIndex = 56;
            this.label2.Text = "菜品销量单";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(361, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 58;
            this.label3.Text = "类别销量单";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cklHandoverPrint
            // 
            this.cklHandoverPrint.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.cklHandoverPrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.cklHandoverPrint.BackColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Warning;
            this.cklHandoverPrint.Checked = true;
            this.cklHandoverPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cklHandoverPrint.ClickScaleX = 0;
            this.cklHandoverPrint.ClickScaleY = 0;
            this.cklHandoverPrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.cklHandoverPrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.cklHandoverPrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.cklHandoverPrint.CornerTip.Height = 20;
            this.cklHandoverPrint.CornerTip.MinValue = 99;
            this.cklHandoverPrint.CornerTip.OffsetY = 0;
            this.cklHandoverPrint.CornerTip.OffseX = 0;
            this.cklHandoverPrint.CornerTip.Value = 0;
            this.cklHandoverPrint.CornerTip.Width = 25;
            this.cklHandoverPrint.Data = null;
            this.cklHandoverPrint.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.DisabledBorderColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.DisabledForeColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.DisplayMember = null;
            this.cklHandoverPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.cklHandoverPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cklHandoverPrint.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cklHandoverPrint.GetItemContentHandler = null;
            this.cklHandoverPrint.IsFullBounds = true;
            this.cklHandoverPrint.IsIgnoreChecked = false;
            this.cklHandoverPrint.ItemBackColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.ItemBorderColor = System.Drawing.Color.Empty;
            this.cklHandoverPrint.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.cklHandoverPrint.ItemForeColor = System.Drawing.Color.Black;
            this.cklHandoverPrint.Items = null;
            this.cklHandoverPrint.Location = new System.Drawing.Point(87, 23);
            this.cklHandoverPrint.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.cklHandoverPrint.Name = "cklHandoverPrint";
            this.cklHandoverPrint.OffsetWidth = 0;
            this.cklHandoverPrint.ParentObject = null;
            this.cklHandoverPrint.Radius = 8;
            this.cklHandoverPrint.SelectedBackColor = System.Drawing.SystemColors.Control;
            this.cklHandoverPrint.SelectedBorderColor = System.Drawing.Color.Empty;
            this.cklHandoverPrint.SelectedBottomLineOffsetY = 0;
            this.cklHandoverPrint.SelectedBottomLineWidth = 3;
            this.cklHandoverPrint.SelectedFont = null;
            this.cklHandoverPrint.SelectedForeColor = System.Drawing.Color.Black;
            this.cklHandoverPrint.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.cklHandoverPrint.Size = new System.Drawing.Size(55, 30);
            this.cklHandoverPrint.TabIndex = 194;
            this.cklHandoverPrint.TextOffsetY = 0;
            this.cklHandoverPrint.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.cklHandoverPrint.UseVisualStyleBackColor = false;
            this.cklHandoverPrint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cklHandoverPrint_MouseClick);
            // 
            // ckICateSalePrint
            // 
            this.ckICateSalePrint.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckICateSalePrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ckICateSalePrint.BackColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Warning;
            this.ckICateSalePrint.Checked = true;
            this.ckICateSalePrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckICateSalePrint.ClickScaleX = 0;
            this.ckICateSalePrint.ClickScaleY = 0;
            this.ckICateSalePrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.ckICateSalePrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckICateSalePrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckICateSalePrint.CornerTip.Height = 20;
            this.ckICateSalePrint.CornerTip.MinValue = 99;
            this.ckICateSalePrint.CornerTip.OffsetY = 0;
            this.ckICateSalePrint.CornerTip.OffseX = 0;
            this.ckICateSalePrint.CornerTip.Value = 0;
            this.ckICateSalePrint.CornerTip.Width = 25;
            this.ckICateSalePrint.Data = null;
            this.ckICateSalePrint.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.DisabledBorderColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.DisabledForeColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.DisplayMember = null;
            this.ckICateSalePrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.ckICateSalePrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckICateSalePrint.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckICateSalePrint.GetItemContentHandler = null;
            this.ckICateSalePrint.IsFullBounds = true;
            this.ckICateSalePrint.IsIgnoreChecked = false;
            this.ckICateSalePrint.ItemBackColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckICateSalePrint.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckICateSalePrint.ItemForeColor = System.Drawing.Color.Black;
            this.ckICateSalePrint.Items = null;
            this.ckICateSalePrint.Location = new System.Drawing.Point(265, 23);
            this.ckICateSalePrint.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.ckICateSalePrint.Name = "ckICateSalePrint";
            this.ckICateSalePrint.OffsetWidth = 0;
            this.ckICateSalePrint.ParentObject = null;
            this.ckICateSalePrint.Radius = 8;
            this.ckICateSalePrint.SelectedBackColor = System.Drawing.SystemColors.Control;
            this.ckICateSalePrint.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckICateSalePrint.SelectedBottomLineOffsetY = 0;
            this.ckICateSalePrint.SelectedBottomLineWidth = 3;
            this.ckICateSalePrint.SelectedFont = null;
            this.ckICateSalePrint.SelectedForeColor = System.Drawing.Color.Black;
            this.ckICateSalePrint.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckICateSalePrint.Size = new System.Drawing.Size(55, 30);
            this.ckICateSalePrint.TabIndex = 195;
            this.ckICateSalePrint.TextOffsetY = 0;
            this.ckICateSalePrint.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckICateSalePrint.UseVisualStyleBackColor = false;
            this.ckICateSalePrint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ckICateSalePrint_MouseClick);
            // 
            // ckICategoryPrint
            // 
            this.ckICategoryPrint.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckICategoryPrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.ckICategoryPrint.BackColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Warning;
            this.ckICategoryPrint.Checked = true;
            this.ckICategoryPrint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckICategoryPrint.ClickScaleX = 0;
            this.ckICategoryPrint.ClickScaleY = 0;
            this.ckICategoryPrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.ckICategoryPrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckICategoryPrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckICategoryPrint.CornerTip.Height = 20;
            this.ckICategoryPrint.CornerTip.MinValue = 99;
            this.ckICategoryPrint.CornerTip.OffsetY = 0;
            this.ckICategoryPrint.CornerTip.OffseX = 0;
            this.ckICategoryPrint.CornerTip.Value = 0;
            this.ckICategoryPrint.CornerTip.Width = 25;
            this.ckICategoryPrint.Data = null;
            this.ckICategoryPrint.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.DisabledBorderColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.DisabledForeColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.DisplayMember = null;
            this.ckICategoryPrint.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(255, 192, 255);
            this.ckICategoryPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckICategoryPrint.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckICategoryPrint.GetItemContentHandler = null;
            this.ckICategoryPrint.IsFullBounds = true;
            this.ckICategoryPrint.IsIgnoreChecked = false;
            this.ckICategoryPrint.ItemBackColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckICategoryPrint.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckICategoryPrint.ItemForeColor = System.Drawing.Color.Black;
            this.ckICategoryPrint.Items = null;
            this.ckICategoryPrint.Location = new System.Drawing.Point(459, 23);
            this.ckICategoryPrint.MouseOverBackColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.ckICategoryPrint.Name = "ckICategoryPrint";
            this.ckICategoryPrint.OffsetWidth = 0;
            this.ckICategoryPrint.ParentObject = null;
            this.ckICategoryPrint.Radius = 8;
            this.ckICategoryPrint.SelectedBackColor = System.Drawing.SystemColors.Control;
            this.ckICategoryPrint.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckICategoryPrint.SelectedBottomLineOffsetY = 0;
            this.ckICategoryPrint.SelectedBottomLineWidth = 3;
            this.ckICategoryPrint.SelectedFont = null;
            this.ckICategoryPrint.SelectedForeColor = System.Drawing.Color.Black;
            this.ckICategoryPrint.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckICategoryPrint.Size = new System.Drawing.Size(55, 30);
            this.ckICategoryPrint.TabIndex = 196;
            this.ckICategoryPrint.TextOffsetY = 0;
            this.ckICategoryPrint.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckICategoryPrint.UseVisualStyleBackColor = false;
            this.ckICategoryPrint.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ckICategoryPrint_MouseClick);
            // 
            // btnRePrint
            // 
            this.btnRePrint.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.btnRePrint.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.BorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnRePrint.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnRePrint.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnRePrint.CornerTip.Height = 20;
            this.btnRePrint.CornerTip.MinValue = 99;
            this.btnRePrint.CornerTip.OffsetY = 0;
            this.btnRePrint.CornerTip.OffseX = 0;
            this.btnRePrint.CornerTip.Value = 0;
            this.btnRePrint.CornerTip.Width = 25;
            this.btnRePrint.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRePrint.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnRePrint.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnRePrint.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnRePrint.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRePrint.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnRePrint.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.btnRePrint.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnRePrint.IgnoreFocused = false;
            this.btnRePrint.IgnoreMouseOver = true;
            this.btnRePrint.IgnoreMouseOverOffset = false;
            this.btnRePrint.Image = null;
            this.btnRePrint.ImageGrayLevelWhenDisable = 60;
            this.btnRePrint.ImageOffsetX = 6;
            this.btnRePrint.ImageOffsetY = 3;
            this.btnRePrint.IsAloneLayoutImage = false;
            this.btnRePrint.IsCallMouseDownWhenEnter = true;
            this.btnRePrint.IsHideVriticalBorder = false;
            this.btnRePrint.IsIgnoreBrushBorder = false;
            this.btnRePrint.IsIgnoreEnter = false;
            this.btnRePrint.IsProcessImageWhenDisable = true;
            this.btnRePrint.IsProcessTransparentBackground = true;
            this.btnRePrint.IsShowTip = false;
            this.btnRePrint.Location = new System.Drawing.Point(681, 10);
            this.btnRePrint.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnRePrint.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnRePrint.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnRePrint.Name = "btnRePrint";
            this.btnRePrint.Radius = 16;
            this.btnRePrint.Size = new System.Drawing.Size(122, 45);
            this.btnRePrint.TabIndex = 54;
            this.btnRePrint.Text = "重印";
            this.btnRePrint.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnRePrint.TextOffsetX = 0;
            this.btnRePrint.TextOffsetY = 2;
            this.btnRePrint.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnRePrint.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnRePrint.Tip.Count = 0;
            this.btnRePrint.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnRePrint.Tip.ForeColor = System.Drawing.Color.White;
            this.btnRePrint.Tip.OffsetY = 0;
            this.btnRePrint.Tip.OffseX = 0;
            this.btnRePrint.Tip.Radius = 8;
            this.btnRePrint.UseVisualStyleBackColor = false;
            this.btnRePrint.Visible = false;
            this.btnRePrint.Click += new System.EventHandler(this.buttons_click);
            // 
            // BottomUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckICategoryPrint);
            this.Controls.Add(this.ckICateSalePrint);
            this.Controls.Add(this.cklHandoverPrint);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnRePrint);
            this.Controls.Add(this.btnHandover);
            this.Name = "BottomUC";
            this.Size = new System.Drawing.Size(824, 89);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx cklHandoverPrint;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckICateSalePrint;
        private Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckICategoryPrint;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnHandover;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnRePrint;
    }
}
