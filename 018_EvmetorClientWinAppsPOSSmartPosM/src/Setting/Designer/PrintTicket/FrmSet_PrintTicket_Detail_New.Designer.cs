namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer.PrintTicket {
    partial class FrmSet_PrintTicket_Detail_New {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.swOpenNewContent = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.btnResetDefaultValue = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblOpenNewContent = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckbReceiptItemName = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel10 = new System.Windows.Forms.Panel();
            this.nudReceiptItemName = new SelectNumber();
            this.ckbReceiptQty = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel11 = new System.Windows.Forms.Panel();
            this.nudReceiptQty = new SelectNumber();
            this.ckbReceiptPrintAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptSalePrice = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel12 = new System.Windows.Forms.Panel();
            this.nudReceiptSalePrice = new SelectNumber();
            this.ckbReceiptSaleAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptCnt = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel13 = new System.Windows.Forms.Panel();
            this.nudReceiptCnt = new SelectNumber();
            this.panel14 = new System.Windows.Forms.Panel();
            this.ckbOrderNo = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbMemberCode = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptTotalSpecialAmount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel15 = new System.Windows.Forms.Panel();
            this.ckbItemUnit = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbDiscount = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptCategory = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel16 = new System.Windows.Forms.Panel();
            this.ckbOdd = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbItemMark = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReceiptCategorySum = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel17 = new System.Windows.Forms.Panel();
            this.ckbAmountdue = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.ckbReturn = new Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel13.SuspendLayout();
            this.panel14.SuspendLayout();
            this.panel15.SuspendLayout();
            this.panel16.SuspendLayout();
            this.panel17.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.swOpenNewContent);
            this.panel1.Controls.Add(this.btnResetDefaultValue);
            this.panel1.Controls.Add(this.lblOpenNewContent);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(622, 45);
            this.panel1.TabIndex = 0;
            // 
            // swOpenNewContent
            // 
            this.swOpenNewContent.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.swOpenNewContent.ArcAnchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
            this.swOpenNewContent.BackColor = System.Drawing.Color.White;
            this.swOpenNewContent.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.Switch;
            this.swOpenNewContent.ClickScaleX = 0;
            this.swOpenNewContent.ClickScaleY = 0;
            this.swOpenNewContent.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.swOpenNewContent.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.swOpenNewContent.CornerTip.ForeColor = System.Drawing.Color.White;
            this.swOpenNewContent.CornerTip.Height = 20;
            this.swOpenNewContent.CornerTip.MinValue = 99;
            this.swOpenNewContent.CornerTip.OffsetY = 0;
            this.swOpenNewContent.CornerTip.OffseX = 0;
            this.swOpenNewContent.CornerTip.Value = 0;
            this.swOpenNewContent.CornerTip.Width = 25;
            this.swOpenNewContent.Data = null;
            this.swOpenNewContent.DisabledBackColor = System.Drawing.Color.White;
            this.swOpenNewContent.DisabledBorderColor = System.Drawing.Color.White;
            this.swOpenNewContent.DisabledForeColor = System.Drawing.Color.White;
            this.swOpenNewContent.DisplayMember = null;
            this.swOpenNewContent.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.swOpenNewContent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.swOpenNewContent.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.swOpenNewContent.GetItemContentHandler = null;
            this.swOpenNewContent.IsFullBounds = true;
            this.swOpenNewContent.IsIgnoreChecked = false;
            this.swOpenNewContent.ItemBackColor = System.Drawing.Color.White;
            this.swOpenNewContent.ItemBorderColor = System.Drawing.Color.Empty;
            this.swOpenNewContent.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.swOpenNewContent.ItemForeColor = System.Drawing.Color.Black;
            this.swOpenNewContent.Items = null;
            this.swOpenNewContent.Location = new System.Drawing.Point(84, 9);
            this.swOpenNewContent.MouseOverBackColor = System.Drawing.Color.White;
            this.swOpenNewContent.MouseOverForeColor = System.Drawing.SystemColors.ControlText;
            this.swOpenNewContent.Name = "swOpenNewContent";
            this.swOpenNewContent.OffsetWidth = 0;
            this.swOpenNewContent.ParentObject = null;
            this.swOpenNewContent.Radius = 8;
            this.swOpenNewContent.SelectedBackColor = System.Drawing.Color.White;
            this.swOpenNewContent.SelectedBorderColor = System.Drawing.Color.Empty;
            this.swOpenNewContent.SelectedBottomLineOffsetY = 0;
            this.swOpenNewContent.SelectedBottomLineWidth = 3;
            this.swOpenNewContent.SelectedFont = null;
            this.swOpenNewContent.SelectedForeColor = System.Drawing.Color.Black;
            this.swOpenNewContent.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.swOpenNewContent.Size = new System.Drawing.Size(55, 30);
            this.swOpenNewContent.TabIndex = 208;
            this.swOpenNewContent.TextOffsetY = 0;
            this.swOpenNewContent.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.swOpenNewContent.UseVisualStyleBackColor = false;
            // 
            // btnResetDefaultValue
            // 
            this.btnResetDefaultValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDefaultValue.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnResetDefaultValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnResetDefaultValue.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnResetDefaultValue.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnResetDefaultValue.CornerTip.Height = 20;
            this.btnResetDefaultValue.CornerTip.MinValue = 99;
            this.btnResetDefaultValue.CornerTip.OffsetY = 0;
            this.btnResetDefaultValue.CornerTip.OffseX = 0;
            this.btnResetDefaultValue.CornerTip.Value = 0;
            this.btnResetDefaultValue.CornerTip.Width = 25;
            this.btnResetDefaultValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnResetDefaultValue.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnResetDefaultValue.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnResetDefaultValue.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnResetDefaultValue.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDefaultValue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnResetDefaultValue.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnResetDefaultValue.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnResetDefaultValue.ForeColor = System.Drawing.Color.White;
            this.btnResetDefaultValue.IgnoreFocused = false;
            this.btnResetDefaultValue.IgnoreMouseOver = true;
            this.btnResetDefaultValue.IgnoreMouseOverOffset = false;
            this.btnResetDefaultValue.Image = null;
            this.btnResetDefaultValue.ImageGrayLevelWhenDisable = 60;
            this.btnResetDefaultValue.ImageOffsetX = 6;
            this.btnResetDefaultValue.ImageOffsetY = 3;
            this.btnResetDefaultValue.IsAloneLayoutImage = false;
            this.btnResetDefaultValue.IsCallMouseDownWhenEnter = true;
            this.btnResetDefaultValue.IsHideVriticalBorder = false;
            this.btnResetDefaultValue.IsIgnoreBrushBorder = false;
            this.btnResetDefaultValue.IsIgnoreEnter = false;
            this.btnResetDefaultValue.IsProcessImageWhenDisable = true;
            this.btnResetDefaultValue.IsProcessTransparentBackground = true;
            this.btnResetDefaultValue.IsShowTip = false;
            this.btnResetDefaultValue.Location = new System.Drawing.Point(504, 11);
            this.btnResetDefaultValue.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnResetDefaultValue.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnResetDefaultValue.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnResetDefaultValue.Name = "btnResetDefaultValue";
            this.btnResetDefaultValue.Radius = 8;
            this.btnResetDefaultValue.Size = new System.Drawing.Size(111, 29);
            this.btnResetDefaultValue.TabIndex = 207;
            this.btnResetDefaultValue.Text = "恢复默认值";
            this.btnResetDefaultValue.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnResetDefaultValue.TextOffsetX = 0;
            this.btnResetDefaultValue.TextOffsetY = 0;
            this.btnResetDefaultValue.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnResetDefaultValue.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnResetDefaultValue.Tip.Count = 0;
            this.btnResetDefaultValue.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnResetDefaultValue.Tip.ForeColor = System.Drawing.Color.White;
            this.btnResetDefaultValue.Tip.OffsetY = 0;
            this.btnResetDefaultValue.Tip.OffseX = 0;
            this.btnResetDefaultValue.Tip.Radius = 8;
            this.btnResetDefaultValue.UseVisualStyleBackColor = false;
            this.btnResetDefaultValue.Click += new System.EventHandler(this.buttons_click);
            // 
            // lblOpenNewContent
            // 
            this.lblOpenNewContent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.lblOpenNewContent.AutoSize = true;
            this.lblOpenNewContent.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.lblOpenNewContent.Location = new System.Drawing.Point(31, 14);
            this.lblOpenNewContent.Name = "lblOpenNewContent";
            this.lblOpenNewContent.Size = new System.Drawing.Size(42, 21);
            this.lblOpenNewContent.TabIndex = 26;
            this.lblOpenNewContent.Text = "启用";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(541, 15);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 16);
            this.label3.TabIndex = 2;
            this.label3.Text = "宽度";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(63, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "类别";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 45);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(622, 45);
            this.panel2.TabIndex = 1;
            // 
            // ckbReceiptItemName
            // 
            this.ckbReceiptItemName.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptItemName.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptItemName.BackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptItemName.Checked = true;
            this.ckbReceiptItemName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptItemName.ClickScaleX = 0;
            this.ckbReceiptItemName.ClickScaleY = 0;
            this.ckbReceiptItemName.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptItemName.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptItemName.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.CornerTip.Height = 20;
            this.ckbReceiptItemName.CornerTip.MinValue = 99;
            this.ckbReceiptItemName.CornerTip.OffsetY = 0;
            this.ckbReceiptItemName.CornerTip.OffseX = 0;
            this.ckbReceiptItemName.CornerTip.Value = 0;
            this.ckbReceiptItemName.CornerTip.Width = 25;
            this.ckbReceiptItemName.Data = null;
            this.ckbReceiptItemName.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptItemName.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptItemName.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptItemName.DisplayMember = null;
            this.ckbReceiptItemName.Enabled = false;
            this.ckbReceiptItemName.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptItemName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptItemName.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptItemName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptItemName.GetItemContentHandler = null;
            this.ckbReceiptItemName.IsFullBounds = true;
            this.ckbReceiptItemName.IsIgnoreChecked = false;
            this.ckbReceiptItemName.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptItemName.Items = null;
            this.ckbReceiptItemName.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptItemName.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptItemName.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptItemName.Name = "ckbReceiptItemName";
            this.ckbReceiptItemName.OffsetWidth = 0;
            this.ckbReceiptItemName.ParentObject = null;
            this.ckbReceiptItemName.Radius = 8;
            this.ckbReceiptItemName.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptItemName.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptItemName.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptItemName.SelectedBottomLineWidth = 3;
            this.ckbReceiptItemName.SelectedFont = null;
            this.ckbReceiptItemName.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptItemName.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptItemName.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptItemName.TabIndex = 18;
            this.ckbReceiptItemName.Text = "菜品名称";
            this.ckbReceiptItemName.TextOffsetY = 0;
            this.ckbReceiptItemName.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptItemName.UseVisualStyleBackColor = false;
            this.ckbReceiptItemName.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel10
            // 
            this.panel10.Controls.Add(this.nudReceiptItemName);
            this.panel10.Controls.Add(this.ckbReceiptItemName);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(0, 90);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(622, 45);
            this.panel10.TabIndex = 10;
            // 
            // nudReceiptItemName
            // 
            this.nudReceiptItemName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptItemName.Location = new System.Drawing.Point(504, 3);
            this.nudReceiptItemName.Maximum = 0;
            this.nudReceiptItemName.Minimum = 8;
            this.nudReceiptItemName.Name = "nudReceiptItemName";
            this.nudReceiptItemName.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptItemName.TabIndex = 88;
            this.nudReceiptItemName.Value = 16;
            // 
            // ckbReceiptQty
            // 
            this.ckbReceiptQty.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptQty.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptQty.BackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptQty.ClickScaleX = 0;
            this.ckbReceiptQty.ClickScaleY = 0;
            this.ckbReceiptQty.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptQty.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptQty.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptQty.CornerTip.Height = 20;
            this.ckbReceiptQty.CornerTip.MinValue = 99;
            this.ckbReceiptQty.CornerTip.OffsetY = 0;
            this.ckbReceiptQty.CornerTip.OffseX = 0;
            this.ckbReceiptQty.CornerTip.Value = 0;
            this.ckbReceiptQty.CornerTip.Width = 25;
            this.ckbReceiptQty.Data = null;
            this.ckbReceiptQty.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptQty.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptQty.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptQty.DisplayMember = null;
            this.ckbReceiptQty.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptQty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptQty.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptQty.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptQty.GetItemContentHandler = null;
            this.ckbReceiptQty.IsFullBounds = true;
            this.ckbReceiptQty.IsIgnoreChecked = false;
            this.ckbReceiptQty.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptQty.Items = null;
            this.ckbReceiptQty.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptQty.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptQty.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptQty.Name = "ckbReceiptQty";
            this.ckbReceiptQty.OffsetWidth = 0;
            this.ckbReceiptQty.ParentObject = null;
            this.ckbReceiptQty.Radius = 8;
            this.ckbReceiptQty.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptQty.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptQty.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptQty.SelectedBottomLineWidth = 3;
            this.ckbReceiptQty.SelectedFont = null;
            this.ckbReceiptQty.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptQty.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptQty.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptQty.TabIndex = 18;
            this.ckbReceiptQty.Text = "数量";
            this.ckbReceiptQty.TextOffsetY = 0;
            this.ckbReceiptQty.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptQty.UseVisualStyleBackColor = false;
            this.ckbReceiptQty.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel11
            // 
            this.panel11.Controls.Add(this.nudReceiptQty);
            this.panel11.Controls.Add(this.ckbReceiptQty);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(0, 135);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(622, 45);
            this.panel11.TabIndex = 11;
            // 
            // nudReceiptQty
            // 
            this.nudReceiptQty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptQty.Location = new System.Drawing.Point(504, 3);
            this.nudReceiptQty.Maximum = 0;
            this.nudReceiptQty.Minimum = 4;
            this.nudReceiptQty.Name = "nudReceiptQty";
            this.nudReceiptQty.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptQty.TabIndex = 88;
            this.nudReceiptQty.Value = 5;
            // 
            // ckbReceiptPrintAmount
            // 
            this.ckbReceiptPrintAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptPrintAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptPrintAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptPrintAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptPrintAmount.Checked = true;
            this.ckbReceiptPrintAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptPrintAmount.ClickScaleX = 0;
            this.ckbReceiptPrintAmount.ClickScaleY = 0;
            this.ckbReceiptPrintAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptPrintAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptPrintAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.CornerTip.Height = 20;
            this.ckbReceiptPrintAmount.CornerTip.MinValue = 99;
            this.ckbReceiptPrintAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptPrintAmount.CornerTip.OffseX = 0;
            this.ckbReceiptPrintAmount.CornerTip.Value = 0;
            this.ckbReceiptPrintAmount.CornerTip.Width = 25;
            this.ckbReceiptPrintAmount.Data = null;
            this.ckbReceiptPrintAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptPrintAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptPrintAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptPrintAmount.DisplayMember = null;
            this.ckbReceiptPrintAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptPrintAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptPrintAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptPrintAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPrintAmount.GetItemContentHandler = null;
            this.ckbReceiptPrintAmount.IsFullBounds = true;
            this.ckbReceiptPrintAmount.IsIgnoreChecked = false;
            this.ckbReceiptPrintAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPrintAmount.Items = null;
            this.ckbReceiptPrintAmount.Location = new System.Drawing.Point(142, 10);
            this.ckbReceiptPrintAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptPrintAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptPrintAmount.Name = "ckbReceiptPrintAmount";
            this.ckbReceiptPrintAmount.OffsetWidth = 0;
            this.ckbReceiptPrintAmount.ParentObject = null;
            this.ckbReceiptPrintAmount.Radius = 8;
            this.ckbReceiptPrintAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptPrintAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptPrintAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptPrintAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptPrintAmount.SelectedFont = null;
            this.ckbReceiptPrintAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptPrintAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptPrintAmount.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptPrintAmount.TabIndex = 89;
            this.ckbReceiptPrintAmount.Text = "售价";
            this.ckbReceiptPrintAmount.TextOffsetY = 0;
            this.ckbReceiptPrintAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptPrintAmount.UseVisualStyleBackColor = false;
            // 
            // ckbReceiptSalePrice
            // 
            this.ckbReceiptSalePrice.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptSalePrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptSalePrice.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptSalePrice.BackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptSalePrice.ClickScaleX = 0;
            this.ckbReceiptSalePrice.ClickScaleY = 0;
            this.ckbReceiptSalePrice.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptSalePrice.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptSalePrice.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.CornerTip.Height = 20;
            this.ckbReceiptSalePrice.CornerTip.MinValue = 99;
            this.ckbReceiptSalePrice.CornerTip.OffsetY = 0;
            this.ckbReceiptSalePrice.CornerTip.OffseX = 0;
            this.ckbReceiptSalePrice.CornerTip.Value = 0;
            this.ckbReceiptSalePrice.CornerTip.Width = 25;
            this.ckbReceiptSalePrice.Data = null;
            this.ckbReceiptSalePrice.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptSalePrice.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptSalePrice.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptSalePrice.DisplayMember = null;
            this.ckbReceiptSalePrice.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptSalePrice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptSalePrice.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptSalePrice.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSalePrice.GetItemContentHandler = null;
            this.ckbReceiptSalePrice.IsFullBounds = true;
            this.ckbReceiptSalePrice.IsIgnoreChecked = false;
            this.ckbReceiptSalePrice.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSalePrice.Items = null;
            this.ckbReceiptSalePrice.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptSalePrice.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptSalePrice.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSalePrice.Name = "ckbReceiptSalePrice";
            this.ckbReceiptSalePrice.OffsetWidth = 0;
            this.ckbReceiptSalePrice.ParentObject = null;
            this.ckbReceiptSalePrice.Radius = 8;
            this.ckbReceiptSalePrice.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptSalePrice.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSalePrice.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptSalePrice.SelectedBottomLineWidth = 3;
            this.ckbReceiptSalePrice.SelectedFont = null;
            this.ckbReceiptSalePrice.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSalePrice.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptSalePrice.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptSalePrice.TabIndex = 18;
            this.ckbReceiptSalePrice.Text = "单价";
            this.ckbReceiptSalePrice.TextOffsetY = 0;
            this.ckbReceiptSalePrice.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptSalePrice.UseVisualStyleBackColor = false;
            this.ckbReceiptSalePrice.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel12
            // 
            this.panel12.Controls.Add(this.ckbReceiptPrintAmount);
            this.panel12.Controls.Add(this.nudReceiptSalePrice);
            this.panel12.Controls.Add(this.ckbReceiptSalePrice);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(0, 180);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(622, 45);
            this.panel12.TabIndex = 12;
            // 
            // nudReceiptSalePrice
            // 
            this.nudReceiptSalePrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptSalePrice.Location = new System.Drawing.Point(504, 3);
            this.nudReceiptSalePrice.Maximum = 0;
            this.nudReceiptSalePrice.Minimum = 4;
            this.nudReceiptSalePrice.Name = "nudReceiptSalePrice";
            this.nudReceiptSalePrice.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptSalePrice.TabIndex = 88;
            this.nudReceiptSalePrice.Value = 5;
            // 
            // ckbReceiptSaleAmount
            // 
            this.ckbReceiptSaleAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptSaleAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptSaleAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptSaleAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptSaleAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptSaleAmount.Checked = true;
            this.ckbReceiptSaleAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptSaleAmount.ClickScaleX = 0;
            this.ckbReceiptSaleAmount.ClickScaleY = 0;
            this.ckbReceiptSaleAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptSaleAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptSaleAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptSaleAmount.CornerTip.Height = 20;
            this.ckbReceiptSaleAmount.CornerTip.MinValue = 99;
            this.ckbReceiptSaleAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptSaleAmount.CornerTip.OffseX = 0;
            this.ckbReceiptSaleAmount.CornerTip.Value = 0;
            this.ckbReceiptSaleAmount.CornerTip.Width = 25;
            this.ckbReceiptSaleAmount.Data = null;
            this.ckbReceiptSaleAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptSaleAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptSaleAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptSaleAmount.DisplayMember = null;
            this.ckbReceiptSaleAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptSaleAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptSaleAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptSaleAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSaleAmount.GetItemContentHandler = null;
            this.ckbReceiptSaleAmount.IsFullBounds = true;
            this.ckbReceiptSaleAmount.IsIgnoreChecked = false;
            this.ckbReceiptSaleAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptSaleAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSaleAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptSaleAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSaleAmount.Items = null;
            this.ckbReceiptSaleAmount.Location = new System.Drawing.Point(142, 10);
            this.ckbReceiptSaleAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptSaleAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptSaleAmount.Name = "ckbReceiptSaleAmount";
            this.ckbReceiptSaleAmount.OffsetWidth = 0;
            this.ckbReceiptSaleAmount.ParentObject = null;
            this.ckbReceiptSaleAmount.Radius = 8;
            this.ckbReceiptSaleAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptSaleAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptSaleAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptSaleAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptSaleAmount.SelectedFont = null;
            this.ckbReceiptSaleAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptSaleAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptSaleAmount.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptSaleAmount.TabIndex = 90;
            this.ckbReceiptSaleAmount.Text = "金额";
            this.ckbReceiptSaleAmount.TextOffsetY = 0;
            this.ckbReceiptSaleAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptSaleAmount.UseVisualStyleBackColor = false;
            // 
            // ckbReceiptCnt
            // 
            this.ckbReceiptCnt.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptCnt.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptCnt.BackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptCnt.ClickScaleX = 0;
            this.ckbReceiptCnt.ClickScaleY = 0;
            this.ckbReceiptCnt.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptCnt.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptCnt.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.CornerTip.Height = 20;
            this.ckbReceiptCnt.CornerTip.MinValue = 99;
            this.ckbReceiptCnt.CornerTip.OffsetY = 0;
            this.ckbReceiptCnt.CornerTip.OffseX = 0;
            this.ckbReceiptCnt.CornerTip.Value = 0;
            this.ckbReceiptCnt.CornerTip.Width = 25;
            this.ckbReceiptCnt.Data = null;
            this.ckbReceiptCnt.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptCnt.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptCnt.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptCnt.DisplayMember = null;
            this.ckbReceiptCnt.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptCnt.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptCnt.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCnt.GetItemContentHandler = null;
            this.ckbReceiptCnt.IsFullBounds = true;
            this.ckbReceiptCnt.IsIgnoreChecked = false;
            this.ckbReceiptCnt.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCnt.Items = null;
            this.ckbReceiptCnt.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptCnt.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptCnt.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCnt.Name = "ckbReceiptCnt";
            this.ckbReceiptCnt.OffsetWidth = 0;
            this.ckbReceiptCnt.ParentObject = null;
            this.ckbReceiptCnt.Radius = 8;
            this.ckbReceiptCnt.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptCnt.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCnt.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptCnt.SelectedBottomLineWidth = 3;
            this.ckbReceiptCnt.SelectedFont = null;
            this.ckbReceiptCnt.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCnt.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptCnt.Size = new System.Drawing.Size(124, 29);
            this.ckbReceiptCnt.TabIndex = 18;
            this.ckbReceiptCnt.Text = "价格";
            this.ckbReceiptCnt.TextOffsetY = 0;
            this.ckbReceiptCnt.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptCnt.UseVisualStyleBackColor = false;
            this.ckbReceiptCnt.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel13
            // 
            this.panel13.Controls.Add(this.ckbReceiptSaleAmount);
            this.panel13.Controls.Add(this.nudReceiptCnt);
            this.panel13.Controls.Add(this.ckbReceiptCnt);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(0, 225);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(622, 45);
            this.panel13.TabIndex = 13;
            // 
            // nudReceiptCnt
            // 
            this.nudReceiptCnt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nudReceiptCnt.Location = new System.Drawing.Point(504, 3);
            this.nudReceiptCnt.Maximum = 0;
            this.nudReceiptCnt.Minimum = 4;
            this.nudReceiptCnt.Name = "nudReceiptCnt";
            this.nudReceiptCnt.Size = new System.Drawing.Size(115, 39);
            this.nudReceiptCnt.TabIndex = 88;
            this.nudReceiptCnt.Value = 5;
            // 
            // panel14
            // 
            this.panel14.Controls.Add(this.ckbOrderNo);
            this.panel14.Controls.Add(this.ckbMemberCode);
            this.panel14.Controls.Add(this.ckbReceiptTotalSpecialAmount);
            this.panel14.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel14.Location = new System.Drawing.Point(0, 270);
            this.panel14.Name = "panel14";
            this.panel14.Size = new System.Drawing.Size(622, 45);
            this.panel14.TabIndex = 14;
            // 
            // ckbOrderNo
            // 
            this.ckbOrderNo.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbOrderNo.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbOrderNo.BackColor = System.Drawing.Color.White;
            this.ckbOrderNo.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbOrderNo.Checked = true;
            this.ckbOrderNo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbOrderNo.ClickScaleX = 0;
            this.ckbOrderNo.ClickScaleY = 0;
            this.ckbOrderNo.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbOrderNo.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbOrderNo.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbOrderNo.CornerTip.Height = 20;
            this.ckbOrderNo.CornerTip.MinValue = 99;
            this.ckbOrderNo.CornerTip.OffsetY = 0;
            this.ckbOrderNo.CornerTip.OffseX = 0;
            this.ckbOrderNo.CornerTip.Value = 0;
            this.ckbOrderNo.CornerTip.Width = 25;
            this.ckbOrderNo.Data = null;
            this.ckbOrderNo.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbOrderNo.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbOrderNo.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbOrderNo.DisplayMember = null;
            this.ckbOrderNo.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbOrderNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbOrderNo.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOrderNo.GetItemContentHandler = null;
            this.ckbOrderNo.IsFullBounds = true;
            this.ckbOrderNo.IsIgnoreChecked = false;
            this.ckbOrderNo.ItemBackColor = System.Drawing.Color.White;
            this.ckbOrderNo.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.ItemForeColor = System.Drawing.Color.Black;
            this.ckbOrderNo.Items = null;
            this.ckbOrderNo.Location = new System.Drawing.Point(386, 10);
            this.ckbOrderNo.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbOrderNo.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOrderNo.Name = "ckbOrderNo";
            this.ckbOrderNo.OffsetWidth = 0;
            this.ckbOrderNo.ParentObject = null;
            this.ckbOrderNo.Radius = 8;
            this.ckbOrderNo.SelectedBackColor = System.Drawing.Color.White;
            this.ckbOrderNo.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbOrderNo.SelectedBottomLineOffsetY = 0;
            this.ckbOrderNo.SelectedBottomLineWidth = 3;
            this.ckbOrderNo.SelectedFont = null;
            this.ckbOrderNo.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbOrderNo.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbOrderNo.Size = new System.Drawing.Size(165, 29);
            this.ckbOrderNo.TabIndex = 21;
            this.ckbOrderNo.Text = "打印单号";
            this.ckbOrderNo.TextOffsetY = 0;
            this.ckbOrderNo.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbOrderNo.UseVisualStyleBackColor = false;
            // 
            // ckbMemberCode
            // 
            this.ckbMemberCode.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbMemberCode.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbMemberCode.BackColor = System.Drawing.Color.White;
            this.ckbMemberCode.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbMemberCode.ClickScaleX = 0;
            this.ckbMemberCode.ClickScaleY = 0;
            this.ckbMemberCode.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbMemberCode.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbMemberCode.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbMemberCode.CornerTip.Height = 20;
            this.ckbMemberCode.CornerTip.MinValue = 99;
            this.ckbMemberCode.CornerTip.OffsetY = 0;
            this.ckbMemberCode.CornerTip.OffseX = 0;
            this.ckbMemberCode.CornerTip.Value = 0;
            this.ckbMemberCode.CornerTip.Width = 25;
            this.ckbMemberCode.Data = null;
            this.ckbMemberCode.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbMemberCode.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbMemberCode.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbMemberCode.DisplayMember = null;
            this.ckbMemberCode.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbMemberCode.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbMemberCode.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbMemberCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbMemberCode.GetItemContentHandler = null;
            this.ckbMemberCode.IsFullBounds = true;
            this.ckbMemberCode.IsIgnoreChecked = false;
            this.ckbMemberCode.ItemBackColor = System.Drawing.Color.White;
            this.ckbMemberCode.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.ItemForeColor = System.Drawing.Color.Black;
            this.ckbMemberCode.Items = null;
            this.ckbMemberCode.Location = new System.Drawing.Point(199, 10);
            this.ckbMemberCode.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbMemberCode.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbMemberCode.Name = "ckbMemberCode";
            this.ckbMemberCode.OffsetWidth = 0;
            this.ckbMemberCode.ParentObject = null;
            this.ckbMemberCode.Radius = 8;
            this.ckbMemberCode.SelectedBackColor = System.Drawing.Color.White;
            this.ckbMemberCode.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbMemberCode.SelectedBottomLineOffsetY = 0;
            this.ckbMemberCode.SelectedBottomLineWidth = 3;
            this.ckbMemberCode.SelectedFont = null;
            this.ckbMemberCode.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbMemberCode.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbMemberCode.Size = new System.Drawing.Size(165, 29);
            this.ckbMemberCode.TabIndex = 19;
            this.ckbMemberCode.Text = "会员信息";
            this.ckbMemberCode.TextOffsetY = 0;
            this.ckbMemberCode.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbMemberCode.UseVisualStyleBackColor = false;
            this.ckbMemberCode.CheckStateChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // ckbReceiptTotalSpecialAmount
            // 
            this.ckbReceiptTotalSpecialAmount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptTotalSpecialAmount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptTotalSpecialAmount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptTotalSpecialAmount.BackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptTotalSpecialAmount.Checked = true;
            this.ckbReceiptTotalSpecialAmount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbReceiptTotalSpecialAmount.ClickScaleX = 0;
            this.ckbReceiptTotalSpecialAmount.ClickScaleY = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptTotalSpecialAmount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptTotalSpecialAmount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Height = 20;
            this.ckbReceiptTotalSpecialAmount.CornerTip.MinValue = 99;
            this.ckbReceiptTotalSpecialAmount.CornerTip.OffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.OffseX = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Value = 0;
            this.ckbReceiptTotalSpecialAmount.CornerTip.Width = 25;
            this.ckbReceiptTotalSpecialAmount.Data = null;
            this.ckbReceiptTotalSpecialAmount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptTotalSpecialAmount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptTotalSpecialAmount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptTotalSpecialAmount.DisplayMember = null;
            this.ckbReceiptTotalSpecialAmount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptTotalSpecialAmount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptTotalSpecialAmount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptTotalSpecialAmount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptTotalSpecialAmount.GetItemContentHandler = null;
            this.ckbReceiptTotalSpecialAmount.IsFullBounds = true;
            this.ckbReceiptTotalSpecialAmount.IsIgnoreChecked = false;
            this.ckbReceiptTotalSpecialAmount.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptTotalSpecialAmount.Items = null;
            this.ckbReceiptTotalSpecialAmount.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptTotalSpecialAmount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptTotalSpecialAmount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptTotalSpecialAmount.Name = "ckbReceiptTotalSpecialAmount";
            this.ckbReceiptTotalSpecialAmount.OffsetWidth = 0;
            this.ckbReceiptTotalSpecialAmount.ParentObject = null;
            this.ckbReceiptTotalSpecialAmount.Radius = 8;
            this.ckbReceiptTotalSpecialAmount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptTotalSpecialAmount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptTotalSpecialAmount.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.SelectedBottomLineWidth = 3;
            this.ckbReceiptTotalSpecialAmount.SelectedFont = null;
            this.ckbReceiptTotalSpecialAmount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptTotalSpecialAmount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptTotalSpecialAmount.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptTotalSpecialAmount.TabIndex = 20;
            this.ckbReceiptTotalSpecialAmount.Text = "折扣金额";
            this.ckbReceiptTotalSpecialAmount.TextOffsetY = 0;
            this.ckbReceiptTotalSpecialAmount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptTotalSpecialAmount.UseVisualStyleBackColor = false;
            // 
            // panel15
            // 
            this.panel15.Controls.Add(this.ckbItemUnit);
            this.panel15.Controls.Add(this.ckbDiscount);
            this.panel15.Controls.Add(this.ckbReceiptCategory);
            this.panel15.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel15.Location = new System.Drawing.Point(0, 315);
            this.panel15.Name = "panel15";
            this.panel15.Size = new System.Drawing.Size(622, 45);
            this.panel15.TabIndex = 15;
            // 
            // ckbItemUnit
            // 
            this.ckbItemUnit.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbItemUnit.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbItemUnit.BackColor = System.Drawing.Color.White;
            this.ckbItemUnit.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbItemUnit.Checked = true;
            this.ckbItemUnit.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbItemUnit.ClickScaleX = 0;
            this.ckbItemUnit.ClickScaleY = 0;
            this.ckbItemUnit.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbItemUnit.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbItemUnit.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbItemUnit.CornerTip.Height = 20;
            this.ckbItemUnit.CornerTip.MinValue = 99;
            this.ckbItemUnit.CornerTip.OffsetY = 0;
            this.ckbItemUnit.CornerTip.OffseX = 0;
            this.ckbItemUnit.CornerTip.Value = 0;
            this.ckbItemUnit.CornerTip.Width = 25;
            this.ckbItemUnit.Data = null;
            this.ckbItemUnit.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbItemUnit.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbItemUnit.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbItemUnit.DisplayMember = null;
            this.ckbItemUnit.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbItemUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbItemUnit.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbItemUnit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemUnit.GetItemContentHandler = null;
            this.ckbItemUnit.IsFullBounds = true;
            this.ckbItemUnit.IsIgnoreChecked = false;
            this.ckbItemUnit.ItemBackColor = System.Drawing.Color.White;
            this.ckbItemUnit.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbItemUnit.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbItemUnit.ItemForeColor = System.Drawing.Color.Black;
            this.ckbItemUnit.Items = null;
            this.ckbItemUnit.Location = new System.Drawing.Point(386, 10);
            this.ckbItemUnit.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbItemUnit.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemUnit.Name = "ckbItemUnit";
            this.ckbItemUnit.OffsetWidth = 0;
            this.ckbItemUnit.ParentObject = null;
            this.ckbItemUnit.Radius = 8;
            this.ckbItemUnit.SelectedBackColor = System.Drawing.Color.White;
            this.ckbItemUnit.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbItemUnit.SelectedBottomLineOffsetY = 0;
            this.ckbItemUnit.SelectedBottomLineWidth = 3;
            this.ckbItemUnit.SelectedFont = null;
            this.ckbItemUnit.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbItemUnit.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbItemUnit.Size = new System.Drawing.Size(165, 29);
            this.ckbItemUnit.TabIndex = 22;
            this.ckbItemUnit.Text = "菜品单位";
            this.ckbItemUnit.TextOffsetY = 0;
            this.ckbItemUnit.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbItemUnit.UseVisualStyleBackColor = false;
            // 
            // ckbDiscount
            // 
            this.ckbDiscount.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbDiscount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbDiscount.BackColor = System.Drawing.Color.White;
            this.ckbDiscount.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbDiscount.Checked = true;
            this.ckbDiscount.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbDiscount.ClickScaleX = 0;
            this.ckbDiscount.ClickScaleY = 0;
            this.ckbDiscount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbDiscount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbDiscount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbDiscount.CornerTip.Height = 20;
            this.ckbDiscount.CornerTip.MinValue = 99;
            this.ckbDiscount.CornerTip.OffsetY = 0;
            this.ckbDiscount.CornerTip.OffseX = 0;
            this.ckbDiscount.CornerTip.Value = 0;
            this.ckbDiscount.CornerTip.Width = 25;
            this.ckbDiscount.Data = null;
            this.ckbDiscount.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbDiscount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbDiscount.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbDiscount.DisplayMember = null;
            this.ckbDiscount.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbDiscount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbDiscount.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbDiscount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbDiscount.GetItemContentHandler = null;
            this.ckbDiscount.IsFullBounds = true;
            this.ckbDiscount.IsIgnoreChecked = false;
            this.ckbDiscount.ItemBackColor = System.Drawing.Color.White;
            this.ckbDiscount.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbDiscount.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbDiscount.ItemForeColor = System.Drawing.Color.Black;
            this.ckbDiscount.Items = null;
            this.ckbDiscount.Location = new System.Drawing.Point(199, 10);
            this.ckbDiscount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbDiscount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbDiscount.Name = "ckbDiscount";
            this.ckbDiscount.OffsetWidth = 0;
            this.ckbDiscount.ParentObject = null;
            this.ckbDiscount.Radius = 8;
            this.ckbDiscount.SelectedBackColor = System.Drawing.Color.White;
            this.ckbDiscount.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbDiscount.SelectedBottomLineOffsetY = 0;
            this.ckbDiscount.SelectedBottomLineWidth = 3;
            this.ckbDiscount.SelectedFont = null;
            this.ckbDiscount.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbDiscount.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbDiscount.Size = new System.Drawing.Size(165, 29);
            this.ckbDiscount.TabIndex = 21;
            this.ckbDiscount.Text = "折扣信息";
            this.ckbDiscount.TextOffsetY = 0;
            this.ckbDiscount.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbDiscount.UseVisualStyleBackColor = false;
            this.ckbDiscount.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // ckbReceiptCategory
            // 
            this.ckbReceiptCategory.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptCategory.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptCategory.BackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptCategory.ClickScaleX = 0;
            this.ckbReceiptCategory.ClickScaleY = 0;
            this.ckbReceiptCategory.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptCategory.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptCategory.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.CornerTip.Height = 20;
            this.ckbReceiptCategory.CornerTip.MinValue = 99;
            this.ckbReceiptCategory.CornerTip.OffsetY = 0;
            this.ckbReceiptCategory.CornerTip.OffseX = 0;
            this.ckbReceiptCategory.CornerTip.Value = 0;
            this.ckbReceiptCategory.CornerTip.Width = 25;
            this.ckbReceiptCategory.Data = null;
            this.ckbReceiptCategory.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptCategory.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategory.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategory.DisplayMember = null;
            this.ckbReceiptCategory.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptCategory.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptCategory.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptCategory.GetItemContentHandler = null;
            this.ckbReceiptCategory.IsFullBounds = true;
            this.ckbReceiptCategory.IsIgnoreChecked = false;
            this.ckbReceiptCategory.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategory.Items = null;
            this.ckbReceiptCategory.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptCategory.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptCategory.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCategory.Name = "ckbReceiptCategory";
            this.ckbReceiptCategory.OffsetWidth = 0;
            this.ckbReceiptCategory.ParentObject = null;
            this.ckbReceiptCategory.Radius = 8;
            this.ckbReceiptCategory.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategory.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategory.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptCategory.SelectedBottomLineWidth = 3;
            this.ckbReceiptCategory.SelectedFont = null;
            this.ckbReceiptCategory.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategory.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptCategory.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptCategory.TabIndex = 20;
            this.ckbReceiptCategory.Text = "分类打印";
            this.ckbReceiptCategory.TextOffsetY = 0;
            this.ckbReceiptCategory.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptCategory.UseVisualStyleBackColor = false;
            this.ckbReceiptCategory.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel16
            // 
            this.panel16.Controls.Add(this.ckbOdd);
            this.panel16.Controls.Add(this.ckbItemMark);
            this.panel16.Controls.Add(this.ckbReceiptCategorySum);
            this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel16.Location = new System.Drawing.Point(0, 360);
            this.panel16.Name = "panel16";
            this.panel16.Size = new System.Drawing.Size(622, 45);
            this.panel16.TabIndex = 16;
            // 
            // ckbOdd
            // 
            this.ckbOdd.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbOdd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbOdd.BackColor = System.Drawing.Color.White;
            this.ckbOdd.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbOdd.ClickScaleX = 0;
            this.ckbOdd.ClickScaleY = 0;
            this.ckbOdd.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbOdd.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbOdd.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbOdd.CornerTip.Height = 20;
            this.ckbOdd.CornerTip.MinValue = 99;
            this.ckbOdd.CornerTip.OffsetY = 0;
            this.ckbOdd.CornerTip.OffseX = 0;
            this.ckbOdd.CornerTip.Value = 0;
            this.ckbOdd.CornerTip.Width = 25;
            this.ckbOdd.Data = null;
            this.ckbOdd.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbOdd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbOdd.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbOdd.DisplayMember = null;
            this.ckbOdd.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbOdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbOdd.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbOdd.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOdd.GetItemContentHandler = null;
            this.ckbOdd.IsFullBounds = true;
            this.ckbOdd.IsIgnoreChecked = false;
            this.ckbOdd.ItemBackColor = System.Drawing.Color.White;
            this.ckbOdd.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbOdd.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbOdd.ItemForeColor = System.Drawing.Color.Black;
            this.ckbOdd.Items = null;
            this.ckbOdd.Location = new System.Drawing.Point(386, 10);
            this.ckbOdd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbOdd.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbOdd.Name = "ckbOdd";
            this.ckbOdd.OffsetWidth = 0;
            this.ckbOdd.ParentObject = null;
            this.ckbOdd.Radius = 8;
            this.ckbOdd.SelectedBackColor = System.Drawing.Color.White;
            this.ckbOdd.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbOdd.SelectedBottomLineOffsetY = 0;
            this.ckbOdd.SelectedBottomLineWidth = 3;
            this.ckbOdd.SelectedFont = null;
            this.ckbOdd.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbOdd.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbOdd.Size = new System.Drawing.Size(165, 29);
            this.ckbOdd.TabIndex = 22;
            this.ckbOdd.Text = "打印抹零";
            this.ckbOdd.TextOffsetY = 0;
            this.ckbOdd.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbOdd.UseVisualStyleBackColor = false;
            // 
            // ckbItemMark
            // 
            this.ckbItemMark.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbItemMark.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbItemMark.BackColor = System.Drawing.Color.White;
            this.ckbItemMark.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbItemMark.ClickScaleX = 0;
            this.ckbItemMark.ClickScaleY = 0;
            this.ckbItemMark.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbItemMark.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbItemMark.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbItemMark.CornerTip.Height = 20;
            this.ckbItemMark.CornerTip.MinValue = 99;
            this.ckbItemMark.CornerTip.OffsetY = 0;
            this.ckbItemMark.CornerTip.OffseX = 0;
            this.ckbItemMark.CornerTip.Value = 0;
            this.ckbItemMark.CornerTip.Width = 25;
            this.ckbItemMark.Data = null;
            this.ckbItemMark.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbItemMark.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbItemMark.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbItemMark.DisplayMember = null;
            this.ckbItemMark.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbItemMark.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbItemMark.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbItemMark.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemMark.GetItemContentHandler = null;
            this.ckbItemMark.IsFullBounds = true;
            this.ckbItemMark.IsIgnoreChecked = false;
            this.ckbItemMark.ItemBackColor = System.Drawing.Color.White;
            this.ckbItemMark.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbItemMark.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbItemMark.ItemForeColor = System.Drawing.Color.Black;
            this.ckbItemMark.Items = null;
            this.ckbItemMark.Location = new System.Drawing.Point(199, 10);
            this.ckbItemMark.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbItemMark.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbItemMark.Name = "ckbItemMark";
            this.ckbItemMark.OffsetWidth = 0;
            this.ckbItemMark.ParentObject = null;
            this.ckbItemMark.Radius = 8;
            this.ckbItemMark.SelectedBackColor = System.Drawing.Color.White;
            this.ckbItemMark.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbItemMark.SelectedBottomLineOffsetY = 0;
            this.ckbItemMark.SelectedBottomLineWidth = 3;
            this.ckbItemMark.SelectedFont = null;
            this.ckbItemMark.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbItemMark.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbItemMark.Size = new System.Drawing.Size(165, 29);
            this.ckbItemMark.TabIndex = 23;
            this.ckbItemMark.Text = "菜品标识";
            this.ckbItemMark.TextOffsetY = 0;
            this.ckbItemMark.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbItemMark.UseVisualStyleBackColor = false;
            // 
            // ckbReceiptCategorySum
            // 
            this.ckbReceiptCategorySum.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReceiptCategorySum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReceiptCategorySum.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReceiptCategorySum.BackColor = System.Drawing.Color.White;
            this.ckbReceiptCategorySum.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReceiptCategorySum.ClickScaleX = 0;
            this.ckbReceiptCategorySum.ClickScaleY = 0;
            this.ckbReceiptCategorySum.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReceiptCategorySum.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReceiptCategorySum.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReceiptCategorySum.CornerTip.Height = 20;
            this.ckbReceiptCategorySum.CornerTip.MinValue = 99;
            this.ckbReceiptCategorySum.CornerTip.OffsetY = 0;
            this.ckbReceiptCategorySum.CornerTip.OffseX = 0;
            this.ckbReceiptCategorySum.CornerTip.Value = 0;
            this.ckbReceiptCategorySum.CornerTip.Width = 25;
            this.ckbReceiptCategorySum.Data = null;
            this.ckbReceiptCategorySum.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReceiptCategorySum.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategorySum.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReceiptCategorySum.DisplayMember = null;
            this.ckbReceiptCategorySum.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReceiptCategorySum.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReceiptCategorySum.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReceiptCategorySum.GetItemContentHandler = null;
            this.ckbReceiptCategorySum.IsFullBounds = true;
            this.ckbReceiptCategorySum.IsIgnoreChecked = false;
            this.ckbReceiptCategorySum.ItemBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategorySum.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategorySum.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategorySum.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategorySum.Items = null;
            this.ckbReceiptCategorySum.Location = new System.Drawing.Point(12, 10);
            this.ckbReceiptCategorySum.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReceiptCategorySum.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReceiptCategorySum.Name = "ckbReceiptCategorySum";
            this.ckbReceiptCategorySum.OffsetWidth = 0;
            this.ckbReceiptCategorySum.ParentObject = null;
            this.ckbReceiptCategorySum.Radius = 8;
            this.ckbReceiptCategorySum.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReceiptCategorySum.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReceiptCategorySum.SelectedBottomLineOffsetY = 0;
            this.ckbReceiptCategorySum.SelectedBottomLineWidth = 3;
            this.ckbReceiptCategorySum.SelectedFont = null;
            this.ckbReceiptCategorySum.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReceiptCategorySum.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReceiptCategorySum.Size = new System.Drawing.Size(165, 29);
            this.ckbReceiptCategorySum.TabIndex = 20;
            this.ckbReceiptCategorySum.Text = "分类小计";
            this.ckbReceiptCategorySum.TextOffsetY = 0;
            this.ckbReceiptCategorySum.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReceiptCategorySum.UseVisualStyleBackColor = false;
            this.ckbReceiptCategorySum.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel17
            // 
            this.panel17.Controls.Add(this.ckbAmountdue);
            this.panel17.Controls.Add(this.ckbReturn);
            this.panel17.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel17.Location = new System.Drawing.Point(0, 405);
            this.panel17.Name = "panel17";
            this.panel17.Size = new System.Drawing.Size(622, 45);
            this.panel17.TabIndex = 9;
            // 
            // ckbAmountdue
            // 
            this.ckbAmountdue.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbAmountdue.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbAmountdue.BackColor = System.Drawing.Color.White;
            this.ckbAmountdue.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbAmountdue.Checked = true;
            this.ckbAmountdue.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbAmountdue.ClickScaleX = 0;
            this.ckbAmountdue.ClickScaleY = 0;
            this.ckbAmountdue.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbAmountdue.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbAmountdue.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbAmountdue.CornerTip.Height = 20;
            this.ckbAmountdue.CornerTip.MinValue = 99;
            this.ckbAmountdue.CornerTip.OffsetY = 0;
            this.ckbAmountdue.CornerTip.OffseX = 0;
            this.ckbAmountdue.CornerTip.Value = 0;
            this.ckbAmountdue.CornerTip.Width = 25;
            this.ckbAmountdue.Data = null;
            this.ckbAmountdue.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbAmountdue.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbAmountdue.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbAmountdue.DisplayMember = null;
            this.ckbAmountdue.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbAmountdue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbAmountdue.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbAmountdue.GetItemContentHandler = null;
            this.ckbAmountdue.IsFullBounds = true;
            this.ckbAmountdue.IsIgnoreChecked = false;
            this.ckbAmountdue.ItemBackColor = System.Drawing.Color.White;
            this.ckbAmountdue.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbAmountdue.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbAmountdue.ItemForeColor = System.Drawing.Color.Black;
            this.ckbAmountdue.Items = null;
            this.ckbAmountdue.Location = new System.Drawing.Point(199, 10);
            this.ckbAmountdue.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbAmountdue.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbAmountdue.Name = "ckbAmountdue";
            this.ckbAmountdue.OffsetWidth = 0;
            this.ckbAmountdue.ParentObject = null;
            this.ckbAmountdue.Radius = 8;
            this.ckbAmountdue.SelectedBackColor = System.Drawing.Color.White;
            this.ckbAmountdue.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbAmountdue.SelectedBottomLineOffsetY = 0;
            this.ckbAmountdue.SelectedBottomLineWidth = 3;
            this.ckbAmountdue.SelectedFont = null;
            this.ckbAmountdue.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbAmountdue.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbAmountdue.Size = new System.Drawing.Size(223, 29);
            this.ckbAmountdue.TabIndex = 21;
            this.ckbAmountdue.Text = "不打印应付金额";
            this.ckbAmountdue.TextOffsetY = 0;
            this.ckbAmountdue.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbAmountdue.UseVisualStyleBackColor = false;
            // 
            // ckbReturn
            // 
            this.ckbReturn.Align = System.Windows.Forms.HorizontalAlignment.Center;
            this.ckbReturn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.ckbReturn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ckbReturn.BackColor = System.Drawing.Color.White;
            this.ckbReturn.CheckBoxStyle = Microsoft.WinControls.Default.CheckBoxList.CheckBoxCustomStyle.CheckBoxAndText;
            this.ckbReturn.ClickScaleX = 0;
            this.ckbReturn.ClickScaleY = 0;
            this.ckbReturn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.ckbReturn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.ckbReturn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.ckbReturn.CornerTip.Height = 20;
            this.ckbReturn.CornerTip.MinValue = 99;
            this.ckbReturn.CornerTip.OffsetY = 0;
            this.ckbReturn.CornerTip.OffseX = 0;
            this.ckbReturn.CornerTip.Value = 0;
            this.ckbReturn.CornerTip.Width = 25;
            this.ckbReturn.Data = null;
            this.ckbReturn.DisabledBackColor = System.Drawing.SystemColors.Control;
            this.ckbReturn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.ckbReturn.DisabledForeColor = System.Drawing.Color.Silver;
            this.ckbReturn.DisplayMember = null;
            this.ckbReturn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.ckbReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ckbReturn.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ckbReturn.GetItemContentHandler = null;
            this.ckbReturn.IsFullBounds = true;
            this.ckbReturn.IsIgnoreChecked = false;
            this.ckbReturn.ItemBackColor = System.Drawing.Color.White;
            this.ckbReturn.ItemBorderColor = System.Drawing.Color.Empty;
            this.ckbReturn.ItemBoxBackColor = System.Drawing.Color.Empty;
            this.ckbReturn.ItemForeColor = System.Drawing.Color.Black;
            this.ckbReturn.Items = null;
            this.ckbReturn.Location = new System.Drawing.Point(12, 10);
            this.ckbReturn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.ckbReturn.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.ckbReturn.Name = "ckbReturn";
            this.ckbReturn.OffsetWidth = 0;
            this.ckbReturn.ParentObject = null;
            this.ckbReturn.Radius = 8;
            this.ckbReturn.SelectedBackColor = System.Drawing.Color.White;
            this.ckbReturn.SelectedBorderColor = System.Drawing.Color.Empty;
            this.ckbReturn.SelectedBottomLineOffsetY = 0;
            this.ckbReturn.SelectedBottomLineWidth = 3;
            this.ckbReturn.SelectedFont = null;
            this.ckbReturn.SelectedForeColor = System.Drawing.Color.Black;
            this.ckbReturn.SelectedStyle = Microsoft.WinControls.Default.CheckBoxList.SelectedStyle.None;
            this.ckbReturn.Size = new System.Drawing.Size(165, 29);
            this.ckbReturn.TabIndex = 20;
            this.ckbReturn.Text = "已退菜品";
            this.ckbReturn.TextOffsetY = 0;
            this.ckbReturn.TextQuality = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.ckbReturn.UseVisualStyleBackColor = false;
            this.ckbReturn.CheckedChanged += new System.EventHandler(this.checkbox_checkedchanged);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 450);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(622, 45);
            this.panel3.TabIndex = 17;
            // 
            // FrmSet_PrintTicket_Detail_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel17);
            this.Controls.Add(this.panel16);
            this.Controls.Add(this.panel15);
            this.Controls.Add(this.panel14);
            this.Controls.Add(this.panel13);
            this.Controls.Add(this.panel12);
            this.Controls.Add(this.panel11);
            this.Controls.Add(this.panel10);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "FrmSet_PrintTicket_Detail_New";
            this.Size = new System.Drawing.Size(622, 511);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel11.ResumeLayout(false);
            this.panel12.ResumeLayout(false);
            this.panel13.ResumeLayout(false);
            this.panel14.ResumeLayout(false);
            this.panel15.ResumeLayout(false);
            this.panel16.ResumeLayout(false);
            this.panel17.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Panel panel14;
        private System.Windows.Forms.Panel panel15;
        private System.Windows.Forms.Panel panel16;
        private System.Windows.Forms.Panel panel17;
        private System.Windows.Forms.Panel panel3;

        string m_printerSize = "80mm";
        string m_contentFont = "小";

        public delegate void GetConfigDelegate(out string printerSize, out string contentFont);

        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptItemName;
        public SelectNumber nudReceiptItemName;
        public SelectNumber nudReceiptQty;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptQty;
        public SelectNumber nudReceiptSalePrice;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptSalePrice;
        public SelectNumber nudReceiptCnt;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptCnt;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbMemberCode;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptCategory;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptPrintAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptTotalSpecialAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbDiscount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbOrderNo;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptSaleAmount;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbItemUnit;
        private System.Windows.Forms.Label lblOpenNewContent;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnResetDefaultValue;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReceiptCategorySum;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx swOpenNewContent;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbItemMark;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbOdd;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbReturn;
        public Microsoft.WinControls.Default.CheckBoxList.CheckBoxEx ckbAmountdue;
    }
}
