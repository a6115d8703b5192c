namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.Detail.ReturnCause
{
    partial class FrmRetunCauseInfo
    {
        private System.ComponentModel.IContainer components = null;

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
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat2 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat3 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat4 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat5 = new System.Drawing.StringFormat();
            System.Drawing.StringFormat stringFormat6 = new System.Drawing.StringFormat();
            this.txtDescription = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtLeftWorkCount = new System.Windows.Forms.Label();
            this.customPanel1 = new CSharpCustomPanelControl.CustomPanel();
            this.customPanel2 = new CSharpCustomPanelControl.CustomPanel();
            this.customPanel3 = new CSharpCustomPanelControl.CustomPanel();
            this.tblBottom = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.customPanel4 = new CSharpCustomPanelControl.CustomPanel();
            this.customPanel5 = new CSharpCustomPanelControl.CustomPanel();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.customPanel6 = new CSharpCustomPanelControl.CustomPanel();
            this.contentPanel.SuspendLayout();
            this.tblBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.customPanel6);
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Controls.Add(this.customPanel4);
            this.contentPanel.Controls.Add(this.customPanel5);
            this.contentPanel.Controls.Add(this.tblBottom);
            this.contentPanel.Controls.Add(this.customPanel3);
            this.contentPanel.Controls.Add(this.customPanel2);
            this.contentPanel.Controls.Add(this.customPanel1);
            this.contentPanel.Controls.Add(this.txtLeftWorkCount);
            this.contentPanel.Controls.Add(this.txtDescription);
            this.contentPanel.Size = new System.Drawing.Size(461, 366);
            this.contentPanel.Controls.SetChildIndex(this.txtDescription, 0);
            this.contentPanel.Controls.SetChildIndex(this.txtLeftWorkCount, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel1, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel2, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel3, 0);
            this.contentPanel.Controls.SetChildIndex(this.tblBottom, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel5, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel4, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblPrompt, 0);
            this.contentPanel.Controls.SetChildIndex(this.customPanel6, 0);
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.BackColor = System.Drawing.Color.White;
            this.txtDescription.BorderColor = System.Drawing.Color.Silver;
            this.txtDescription.ClearButtonClickWidth = 30;
            this.txtDescription.ClearButtonForeColor = System.Drawing.Color.FromArgb(100, 100, 100);
            this.txtDescription.ClearButtonOffsetX = -10;
            this.txtDescription.ClearButtonOffsetY = -1;
            this.txtDescription.ClearButtonSize = 10;
            this.txtDescription.CustomPadding = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.txtDescription.DecimalPlaces = 0;
            this.txtDescription.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.txtDescription.ForeColor = System.Drawing.Color.Black;
            this.txtDescription.Increment = new decimal(new int[] { 1, 0, 0, 0 });
            this.txtDescription.IsAutoModifyEmptyToZero = true;
            this.txtDescription.IsInputOnlyInputChinese = false;
            this.txtDescription.IsOnlyInputNumeric = false;
            this.txtDescription.IsSelectTextWhenEnter = true;
            this.txtDescription.IsShowClearButton = false;
            this.txtDescription.IsShowZero = false;
            this.txtDescription.IsTrimTailZero = false;
            this.txtDescription.KeyBoardIcon = null;
            this.txtDescription.Location = new System.Drawing.Point(29, 54);
            this.txtDescription.Margin = new System.Windows.Forms.Padding(4);
            this.txtDescription.Maximum = new decimal(new int[] { 999999999, 0, 0, 0 });
            this.txtDescription.Minimum = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Padding = new System.Windows.Forms.Padding(5, 73, 3, 73);
            this.txtDescription.Radius = 16;
            this.txtDescription.Size = new System.Drawing.Size(402, 160);
            this.txtDescription.TabIndex = 11;
            this.txtDescription.Tail = "";
            this.txtDescription.TailOffsetX = 0;
            this.txtDescription.TailOffsetY = 0;
            this.txtDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtLeftWorkCount
            // 
            this.txtLeftWorkCount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.txtLeftWorkCount.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtLeftWorkCount.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.txtLeftWorkCount.Location = new System.Drawing.Point(380, 184);
            this.txtLeftWorkCount.Name = "txtLeftWorkCount";
            this.txtLeftWorkCount.Size = new System.Drawing.Size(35, 22);
            this.txtLeftWorkCount.TabIndex = 94;
            this.txtLeftWorkCount.Text = "50字";
            this.txtLeftWorkCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // customPanel1
            // 
            this.customPanel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel1.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel1.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel1.Curvature = 20;
            this.customPanel1.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel1.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel1.Location = new System.Drawing.Point(29, 221);
            this.customPanel1.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel1.MyText = "老客户";
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(83, 23);
            this.customPanel1.TabIndex = 96;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel1.TextAlign = stringFormat1;
            this.customPanel1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel1.Click += new System.EventHandler(this.Btn_Click);
            // 
            // customPanel2
            // 
            this.customPanel2.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel2.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel2.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel2.Curvature = 20;
            this.customPanel2.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel2.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel2.Location = new System.Drawing.Point(118, 221);
            this.customPanel2.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel2.MyText = "上菜太慢用户纠纷";
            this.customPanel2.Name = "customPanel2";
            this.customPanel2.Size = new System.Drawing.Size(131, 23);
            this.customPanel2.TabIndex = 97;
            stringFormat2.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat2.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat2.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat2.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat2.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel2.TextAlign = stringFormat2;
            this.customPanel2.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel2.Click += new System.EventHandler(this.Btn_Click);
            // 
            // customPanel3
            // 
            this.customPanel3.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel3.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel3.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel3.Curvature = 20;
            this.customPanel3.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel3.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel3.Location = new System.Drawing.Point(255, 221);
            this.customPanel3.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel3.MyText = "菜品质量";
            this.customPanel3.Name = "customPanel3";
            this.customPanel3.Size = new System.Drawing.Size(83, 23);
            this.customPanel3.TabIndex = 98;
            stringFormat3.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat3.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat3.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat3.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat3.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel3.TextAlign = stringFormat3;
            this.customPanel3.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel3.Click += new System.EventHandler(this.Btn_Click);
            // 
            // tblBottom
            // 
            this.tblBottom.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.tblBottom.ColumnCount = 5;
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.Controls.Add(this.btnCancel, 1, 0);
            this.tblBottom.Controls.Add(this.btnConfirm, 3, 0);
            this.tblBottom.Location = new System.Drawing.Point(1, 290);
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.RowCount = 1;
            this.tblBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBottom.Size = new System.Drawing.Size(459, 57);
            this.tblBottom.TabIndex = 99;
            // 
            // btnCancel
            // 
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
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnCancel.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.FocusBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.FocusBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Font = new System.Drawing.Font("微软雅黑", 14F);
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
            this.btnCancel.Location = new System.Drawing.Point(49, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(171, 57);
            this.btnCancel.TabIndex = 77;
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
            this.btnCancel.Click += new System.EventHandler(this.Btn_Click);
            // 
            // btnConfirm
            // 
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
            this.btnConfirm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnConfirm.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConfirm.FocusBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.Font = new System.Drawing.Font("微软雅黑", 14F);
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
            this.btnConfirm.Location = new System.Drawing.Point(238, 0);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(171, 57);
            this.btnConfirm.TabIndex = 76;
            this.btnConfirm.Text = "确认Enter";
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
            this.btnConfirm.Click += new System.EventHandler(this.Btn_Click);
            // 
            // customPanel4
            // 
            this.customPanel4.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel4.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel4.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel4.Curvature = 20;
            this.customPanel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel4.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel4.Location = new System.Drawing.Point(118, 250);
            this.customPanel4.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel4.MyText = "菜品估清";
            this.customPanel4.Name = "customPanel4";
            this.customPanel4.Size = new System.Drawing.Size(97, 23);
            this.customPanel4.TabIndex = 101;
            stringFormat4.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat4.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat4.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat4.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat4.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel4.TextAlign = stringFormat4;
            this.customPanel4.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel4.Click += new System.EventHandler(this.Btn_Click);
            // 
            // customPanel5
            // 
            this.customPanel5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel5.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel5.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel5.Curvature = 20;
            this.customPanel5.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel5.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel5.Location = new System.Drawing.Point(29, 250);
            this.customPanel5.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel5.MyText = "下错单";
            this.customPanel5.Name = "customPanel5";
            this.customPanel5.Size = new System.Drawing.Size(83, 23);
            this.customPanel5.TabIndex = 100;
            stringFormat5.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat5.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat5.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat5.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat5.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel5.TextAlign = stringFormat5;
            this.customPanel5.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel5.Click += new System.EventHandler(this.Btn_Click);
            // 
            // lblPrompt
            // 
            this.lblPrompt.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.Location = new System.Drawing.Point(162, 4);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(136, 48);
            this.lblPrompt.TabIndex = 102;
            this.lblPrompt.Text = "退菜原因";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // customPanel6
            // 
            this.customPanel6.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.customPanel6.BackColor2 = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel6.BorderColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel6.Curvature = 20;
            this.customPanel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.customPanel6.ForeColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel6.Location = new System.Drawing.Point(221, 250);
            this.customPanel6.MyColor = System.Drawing.Color.FromArgb(157, 157, 157);
            this.customPanel6.MyText = "其他";
            this.customPanel6.Name = "customPanel6";
            this.customPanel6.Size = new System.Drawing.Size(83, 23);
            this.customPanel6.TabIndex = 103;
            stringFormat6.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat6.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat6.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat6.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat6.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel6.TextAlign = stringFormat6;
            this.customPanel6.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            this.customPanel6.Click += new System.EventHandler(this.Btn_Click);
            // 
            // FrmRetunCauseInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(463, 368);
            this.IsHideWhenDeactivate = true;
            this.IsShowCloseButton = true;
            this.Name = "FrmRetunCauseInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.contentPanel.ResumeLayout(false);
            this.tblBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Microsoft.WinControls.Default.TextBoxUC txtDescription;
        private System.Windows.Forms.Label txtLeftWorkCount;
        private CSharpCustomPanelControl.CustomPanel customPanel1;
        private CSharpCustomPanelControl.CustomPanel customPanel3;
        private CSharpCustomPanelControl.CustomPanel customPanel2;
        private System.Windows.Forms.TableLayoutPanel tblBottom;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private CSharpCustomPanelControl.CustomPanel customPanel4;
        private CSharpCustomPanelControl.CustomPanel customPanel5;
        private System.Windows.Forms.Label lblPrompt;
        private CSharpCustomPanelControl.CustomPanel customPanel6;
    }
}
