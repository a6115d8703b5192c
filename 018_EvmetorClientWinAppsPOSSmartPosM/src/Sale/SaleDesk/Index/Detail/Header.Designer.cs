namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    partial class Header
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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.lineSpeator3 = new Microsoft.WinControls.LineSpeator();
            this.spline = new Microsoft.WinControls.LineSpeator();
            this.btnConsumerCount = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblConsumerCount = new System.Windows.Forms.Label();
            this.txtOrderNo = new System.Windows.Forms.Label();
            this.lblOrderNo = new System.Windows.Forms.Label();
            this.txtSeatCount = new System.Windows.Forms.Label();
            this.lblSeatCount = new System.Windows.Forms.Label();
            this.txtDesk = new System.Windows.Forms.Label();
            this.lblDesk = new System.Windows.Forms.Label();
            this.btnSwitchOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblOrderCount = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.Label();
            this.txtMember = new System.Windows.Forms.Label();
            this.lblmemberInfo = new System.Windows.Forms.Label();
            this.printDesk = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lbprintDesk = new System.Windows.Forms.Label();
            this.btnConsumerCount.SuspendLayout();
            this.btnSwitchOrder.SuspendLayout();
            this.printDesk.SuspendLayout();
            this.SuspendLayout();
            // 
            // lineSpeator3
            // 
            this.lineSpeator3.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineSpeator3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lineSpeator3.LineColorA = System.Drawing.Color.Silver;
            this.lineSpeator3.LineColorB = System.Drawing.Color.White;
            this.lineSpeator3.LinePattern = null;
            this.lineSpeator3.Location = new System.Drawing.Point(0, 68);
            this.lineSpeator3.Name = "lineSpeator3";
            this.lineSpeator3.OffsetLength = 0;
            this.lineSpeator3.ShadowColor = System.Drawing.Color.LightGray;
            this.lineSpeator3.ShadowType = Microsoft.WinControls.SplitShadowType.Shadow;
            this.lineSpeator3.ShadowWidth = 1;
            this.lineSpeator3.Size = new System.Drawing.Size(352, 2);
            this.lineSpeator3.TabIndex = 100;
            // 
            // spline
            // 
            this.spline.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.spline.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spline.LineColorA = System.Drawing.Color.WhiteSmoke;
            this.spline.LineColorB = System.Drawing.Color.Silver;
            this.spline.LinePattern = null;
            this.spline.Location = new System.Drawing.Point(0, 113);
            this.spline.Name = "spline";
            this.spline.OffsetLength = 0;
            this.spline.ShadowColor = System.Drawing.Color.LightGray;
            this.spline.ShadowType = Microsoft.WinControls.SplitShadowType.Shadow;
            this.spline.ShadowWidth = 1;
            this.spline.Size = new System.Drawing.Size(315, 2);
            this.spline.TabIndex = 100;
            // 
            // btnConsumerCount
            // 
            this.btnConsumerCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConsumerCount.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnConsumerCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.Controls.Add(this.lblConsumerCount);
            this.btnConsumerCount.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConsumerCount.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnConsumerCount.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnConsumerCount.CornerTip.Height = 20;
            this.btnConsumerCount.CornerTip.MinValue = 99;
            this.btnConsumerCount.CornerTip.OffsetY = 0;
            this.btnConsumerCount.CornerTip.OffseX = 0;
            this.btnConsumerCount.CornerTip.Value = 0;
            this.btnConsumerCount.CornerTip.Width = 25;
            this.btnConsumerCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConsumerCount.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnConsumerCount.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConsumerCount.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnConsumerCount.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsumerCount.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConsumerCount.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConsumerCount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnConsumerCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConsumerCount.IgnoreFocused = false;
            this.btnConsumerCount.IgnoreMouseOver = true;
            this.btnConsumerCount.IgnoreMouseOverOffset = true;
            this.btnConsumerCount.Image = null;
            this.btnConsumerCount.ImageGrayLevelWhenDisable = ((byte)(60));
            this.btnConsumerCount.ImageOffsetX = 6;
            this.btnConsumerCount.ImageOffsetY = 5;
            this.btnConsumerCount.IsAloneLayoutImage = false;
            this.btnConsumerCount.IsCallMouseDownWhenEnter = true;
            this.btnConsumerCount.IsHideVriticalBorder = false;
            this.btnConsumerCount.IsIgnoreBrushBorder = false;
            this.btnConsumerCount.IsIgnoreEnter = false;
            this.btnConsumerCount.IsProcessImageWhenDisable = true;
            this.btnConsumerCount.IsProcessTransparentBackground = true;
            this.btnConsumerCount.IsShowTip = false;
            this.btnConsumerCount.Location = new System.Drawing.Point(233, 5);
            this.btnConsumerCount.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConsumerCount.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnConsumerCount.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnConsumerCount.Name = "btnConsumerCount";
            this.btnConsumerCount.Radius = 8;
            this.btnConsumerCount.Size = new System.Drawing.Size(77, 45);
            this.btnConsumerCount.TabIndex = 151;
            this.btnConsumerCount.Tag = "seat";
            this.btnConsumerCount.Text = "人数";
            this.btnConsumerCount.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnConsumerCount.TextOffsetX = 0;
            this.btnConsumerCount.TextOffsetY = -8;
            this.btnConsumerCount.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnConsumerCount.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnConsumerCount.Tip.Count = 0;
            this.btnConsumerCount.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnConsumerCount.Tip.ForeColor = System.Drawing.Color.White;
            this.btnConsumerCount.Tip.OffsetY = 0;
            this.btnConsumerCount.Tip.OffseX = 0;
            this.btnConsumerCount.Tip.Radius = 8;
            this.btnConsumerCount.UseVisualStyleBackColor = false;
            this.btnConsumerCount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lblConsumerCount
            // 
            this.lblConsumerCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblConsumerCount.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblConsumerCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblConsumerCount.Location = new System.Drawing.Point(6, 22);
            this.lblConsumerCount.Name = "lblConsumerCount";
            this.lblConsumerCount.Size = new System.Drawing.Size(66, 21);
            this.lblConsumerCount.TabIndex = 1;
            this.lblConsumerCount.Tag = "seat";
            this.lblConsumerCount.Text = "（0）";
            this.lblConsumerCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblConsumerCount.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // txtOrderNo
            // 
            this.txtOrderNo.AutoSize = true;
            this.txtOrderNo.BackColor = System.Drawing.Color.Transparent;
            this.txtOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtOrderNo.Location = new System.Drawing.Point(48, 49);
            this.txtOrderNo.Name = "txtOrderNo";
            this.txtOrderNo.Size = new System.Drawing.Size(30, 19);
            this.txtOrderNo.TabIndex = 149;
            this.txtOrderNo.Text = "---";
            this.txtOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.AutoSize = true;
            this.lblOrderNo.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderNo.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblOrderNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblOrderNo.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblOrderNo.Location = new System.Drawing.Point(3, 49);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(47, 20);
            this.lblOrderNo.TabIndex = 150;
            this.lblOrderNo.Text = "单号 :";
            this.lblOrderNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSeatCount
            // 
            this.txtSeatCount.AutoSize = true;
            this.txtSeatCount.BackColor = System.Drawing.Color.Transparent;
            this.txtSeatCount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSeatCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtSeatCount.Location = new System.Drawing.Point(48, 26);
            this.txtSeatCount.Name = "txtSeatCount";
            this.txtSeatCount.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.txtSeatCount.Size = new System.Drawing.Size(18, 20);
            this.txtSeatCount.TabIndex = 148;
            this.txtSeatCount.Text = "0";
            this.txtSeatCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSeatCount
            // 
            this.lblSeatCount.AutoSize = true;
            this.lblSeatCount.BackColor = System.Drawing.Color.Transparent;
            this.lblSeatCount.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblSeatCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblSeatCount.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblSeatCount.Location = new System.Drawing.Point(3, 27);
            this.lblSeatCount.Name = "lblSeatCount";
            this.lblSeatCount.Size = new System.Drawing.Size(47, 20);
            this.lblSeatCount.TabIndex = 147;
            this.lblSeatCount.Text = "席位 :";
            this.lblSeatCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtDesk
            // 
            this.txtDesk.AutoSize = true;
            this.txtDesk.BackColor = System.Drawing.Color.Transparent;
            this.txtDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtDesk.Location = new System.Drawing.Point(48, 5);
            this.txtDesk.Name = "txtDesk";
            this.txtDesk.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.txtDesk.Size = new System.Drawing.Size(38, 20);
            this.txtDesk.TabIndex = 145;
            this.txtDesk.Text = "A01";
            this.txtDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDesk
            // 
            this.lblDesk.AutoSize = true;
            this.lblDesk.BackColor = System.Drawing.Color.Transparent;
            this.lblDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDesk.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblDesk.Location = new System.Drawing.Point(3, 5);
            this.lblDesk.Name = "lblDesk";
            this.lblDesk.Size = new System.Drawing.Size(47, 20);
            this.lblDesk.TabIndex = 146;
            this.lblDesk.Text = "台号 :";
            this.lblDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnSwitchOrder
            // 
            this.btnSwitchOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSwitchOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.btnSwitchOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.Controls.Add(this.lblOrderCount);
            this.btnSwitchOrder.CornerTip.BackColor = System.Drawing.Color.Green;
            this.btnSwitchOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSwitchOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSwitchOrder.CornerTip.Height = 25;
            this.btnSwitchOrder.CornerTip.MinValue = 1;
            this.btnSwitchOrder.CornerTip.OffsetY = 0;
            this.btnSwitchOrder.CornerTip.OffseX = 0;
            this.btnSwitchOrder.CornerTip.Value = 0;
            this.btnSwitchOrder.CornerTip.Width = 25;
            this.btnSwitchOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSwitchOrder.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSwitchOrder.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSwitchOrder.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSwitchOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSwitchOrder.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSwitchOrder.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSwitchOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSwitchOrder.IgnoreFocused = false;
            this.btnSwitchOrder.IgnoreMouseOver = true;
            this.btnSwitchOrder.IgnoreMouseOverOffset = true;
            this.btnSwitchOrder.Image = null;
            this.btnSwitchOrder.ImageGrayLevelWhenDisable = ((byte)(60));
            this.btnSwitchOrder.ImageOffsetX = 6;
            this.btnSwitchOrder.ImageOffsetY = 5;
            this.btnSwitchOrder.IsAloneLayoutImage = false;
            this.btnSwitchOrder.IsCallMouseDownWhenEnter = true;
            this.btnSwitchOrder.IsHideVriticalBorder = false;
            this.btnSwitchOrder.IsIgnoreBrushBorder = false;
            this.btnSwitchOrder.IsIgnoreEnter = false;
            this.btnSwitchOrder.IsProcessImageWhenDisable = true;
            this.btnSwitchOrder.IsProcessTransparentBackground = true;
            this.btnSwitchOrder.IsShowTip = false;
            this.btnSwitchOrder.Location = new System.Drawing.Point(126, 5);
            this.btnSwitchOrder.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSwitchOrder.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSwitchOrder.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSwitchOrder.Name = "btnSwitchOrder";
            this.btnSwitchOrder.Radius = 8;
            this.btnSwitchOrder.Size = new System.Drawing.Size(102, 45);
            this.btnSwitchOrder.TabIndex = 152;
            this.btnSwitchOrder.Tag = "seat";
            this.btnSwitchOrder.Text = "切换订单";
            this.btnSwitchOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSwitchOrder.TextOffsetX = 0;
            this.btnSwitchOrder.TextOffsetY = -8;
            this.btnSwitchOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSwitchOrder.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSwitchOrder.Tip.Count = 0;
            this.btnSwitchOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSwitchOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSwitchOrder.Tip.OffsetY = 0;
            this.btnSwitchOrder.Tip.OffseX = 0;
            this.btnSwitchOrder.Tip.Radius = 8;
            this.btnSwitchOrder.UseVisualStyleBackColor = false;
            this.btnSwitchOrder.Visible = false;
            this.btnSwitchOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lblOrderCount
            // 
            this.lblOrderCount.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOrderCount.Font = new System.Drawing.Font("微软雅黑", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblOrderCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblOrderCount.Location = new System.Drawing.Point(4, 22);
            this.lblOrderCount.Name = "lblOrderCount";
            this.lblOrderCount.Size = new System.Drawing.Size(84, 21);
            this.lblOrderCount.TabIndex = 1;
            this.lblOrderCount.Tag = "seat";
            this.lblOrderCount.Text = "（2单）";
            this.lblOrderCount.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblOrderCount.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblDescription.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.lblDescription.Location = new System.Drawing.Point(3, 71);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(58, 20);
            this.lblDescription.TabIndex = 153;
            this.lblDescription.Text = "备注： ";
            this.lblDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription
            // 
            this.txtDescription.AutoSize = true;
            this.txtDescription.BackColor = System.Drawing.Color.Transparent;
            this.txtDescription.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDescription.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtDescription.Location = new System.Drawing.Point(48, 71);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.txtDescription.Size = new System.Drawing.Size(0, 20);
            this.txtDescription.TabIndex = 154;
            this.txtDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMember
            // 
            this.txtMember.AutoSize = true;
            this.txtMember.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.txtMember.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.txtMember.Location = new System.Drawing.Point(48, 93);
            this.txtMember.Name = "txtMember";
            this.txtMember.Size = new System.Drawing.Size(0, 19);
            this.txtMember.TabIndex = 158;
            // 
            // lblmemberInfo
            // 
            this.lblmemberInfo.AutoSize = true;
            this.lblmemberInfo.Font = new System.Drawing.Font("微软雅黑", 11.25F);
            this.lblmemberInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.lblmemberInfo.Location = new System.Drawing.Point(3, 93);
            this.lblmemberInfo.Name = "lblmemberInfo";
            this.lblmemberInfo.Size = new System.Drawing.Size(54, 20);
            this.lblmemberInfo.TabIndex = 157;
            this.lblmemberInfo.Text = "会员：";
            // 
            // printDesk
            // 
            this.printDesk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.printDesk.ArcAnchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.printDesk.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.Controls.Add(this.lbprintDesk);
            this.printDesk.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.printDesk.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.printDesk.CornerTip.ForeColor = System.Drawing.Color.White;
            this.printDesk.CornerTip.Height = 20;
            this.printDesk.CornerTip.MinValue = 99;
            this.printDesk.CornerTip.OffsetY = 0;
            this.printDesk.CornerTip.OffseX = 0;
            this.printDesk.CornerTip.Value = 0;
            this.printDesk.CornerTip.Width = 25;
            this.printDesk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.printDesk.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.printDesk.DisabledBorderColor = System.Drawing.Color.Silver;
            this.printDesk.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.printDesk.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.printDesk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.printDesk.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.printDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.printDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.printDesk.IgnoreFocused = false;
            this.printDesk.IgnoreMouseOver = true;
            this.printDesk.IgnoreMouseOverOffset = true;
            this.printDesk.Image = null;
            this.printDesk.ImageGrayLevelWhenDisable = ((byte)(60));
            this.printDesk.ImageOffsetX = 6;
            this.printDesk.ImageOffsetY = 5;
            this.printDesk.IsAloneLayoutImage = false;
            this.printDesk.IsCallMouseDownWhenEnter = true;
            this.printDesk.IsHideVriticalBorder = false;
            this.printDesk.IsIgnoreBrushBorder = false;
            this.printDesk.IsIgnoreEnter = false;
            this.printDesk.IsProcessImageWhenDisable = true;
            this.printDesk.IsProcessTransparentBackground = true;
            this.printDesk.IsShowTip = false;
            this.printDesk.Location = new System.Drawing.Point(234, 62);
            this.printDesk.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.printDesk.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.printDesk.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.printDesk.Name = "printDesk";
            this.printDesk.Radius = 8;
            this.printDesk.Size = new System.Drawing.Size(77, 45);
            this.printDesk.TabIndex = 159;
            this.printDesk.Tag = "";
            this.printDesk.Text = "整单";
            this.printDesk.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.printDesk.TextOffsetX = 0;
            this.printDesk.TextOffsetY = -8;
            this.printDesk.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.printDesk.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.printDesk.Tip.Count = 0;
            this.printDesk.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.printDesk.Tip.ForeColor = System.Drawing.Color.White;
            this.printDesk.Tip.OffsetY = 0;
            this.printDesk.Tip.OffseX = 0;
            this.printDesk.Tip.Radius = 8;
            this.printDesk.UseVisualStyleBackColor = false;
            this.printDesk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lbprintDesk
            // 
            this.lbprintDesk.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbprintDesk.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Bold);
            this.lbprintDesk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lbprintDesk.Location = new System.Drawing.Point(6, 22);
            this.lbprintDesk.Name = "lbprintDesk";
            this.lbprintDesk.Size = new System.Drawing.Size(66, 21);
            this.lbprintDesk.TabIndex = 1;
            this.lbprintDesk.Tag = "seat";
            this.lbprintDesk.Text = "补打";
            this.lbprintDesk.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lbprintDesk.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // Header
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.txtMember);
            this.Controls.Add(this.lblmemberInfo);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.btnSwitchOrder);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.btnConsumerCount);
            this.Controls.Add(this.printDesk);
            this.Controls.Add(this.lblOrderNo);
            this.Controls.Add(this.txtSeatCount);
            this.Controls.Add(this.lblSeatCount);
            this.Controls.Add(this.txtDesk);
            this.Controls.Add(this.lblDesk);
            this.Controls.Add(this.spline);
            this.Controls.Add(this.txtOrderNo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Header";
            this.Size = new System.Drawing.Size(315, 115);
            this.btnConsumerCount.ResumeLayout(false);
            this.btnSwitchOrder.ResumeLayout(false);
            this.printDesk.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Microsoft.WinControls.LineSpeator lineSpeator3;
        private Microsoft.WinControls.LineSpeator spline;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnConsumerCount;
	    private System.Windows.Forms.Label lblConsumerCount;
        private System.Windows.Forms.Label txtOrderNo;
        private System.Windows.Forms.Label lblOrderNo;
        private System.Windows.Forms.Label txtSeatCount;
        private System.Windows.Forms.Label lblSeatCount;
        private System.Windows.Forms.Label txtDesk;
        private System.Windows.Forms.Label lblDesk;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSwitchOrder;
        private System.Windows.Forms.Label lblOrderCount;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label txtDescription;
        private System.Windows.Forms.Label txtMember;
        private System.Windows.Forms.Label lblmemberInfo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx printDesk;
        private System.Windows.Forms.Label lbprintDesk;

    }
}
