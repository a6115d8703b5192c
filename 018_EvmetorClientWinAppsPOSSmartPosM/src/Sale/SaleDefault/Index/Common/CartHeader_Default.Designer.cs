namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    partial class CartHeader_Default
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.btnSaveOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnDeleteOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSetCard = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnSelectOrder = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.pnlMemo = new System.Windows.Forms.Panel();
            this.lblMember = new System.Windows.Forms.Label();
            this.lblMemoTxt = new System.Windows.Forms.Label();
            this.lblmemberInfo = new System.Windows.Forms.Label();
            this.lblMemo = new System.Windows.Forms.Label();
            this.pnlWeightbox = new System.Windows.Forms.Panel();
            this.pnlWeightInfo = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.WeightInfo.WeightInfoPanel();
            this.pnlTop.SuspendLayout();
            this.pnlMemo.SuspendLayout();
            this.pnlWeightbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.pnlTop.Controls.Add(this.btnSaveOrder);
            this.pnlTop.Controls.Add(this.btnDeleteOrder);
            this.pnlTop.Controls.Add(this.btnSetCard);
            this.pnlTop.Controls.Add(this.btnSelectOrder);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(391, 67);
            this.pnlTop.TabIndex = 63;
            this.pnlTop.Click += new System.EventHandler(this.pnlTop_Click);
            // 
            // btnSaveOrder
            // 
            this.btnSaveOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSaveOrder.BackColor = System.Drawing.Color.White;
            this.btnSaveOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveOrder.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSaveOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSaveOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSaveOrder.CornerTip.Height = 20;
            this.btnSaveOrder.CornerTip.MinValue = 99;
            this.btnSaveOrder.CornerTip.OffsetY = 0;
            this.btnSaveOrder.CornerTip.OffseX = 0;
            this.btnSaveOrder.CornerTip.Value = 0;
            this.btnSaveOrder.CornerTip.Width = 25;
            this.btnSaveOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveOrder.DisabledBackColor = System.Drawing.Color.White;
            this.btnSaveOrder.DisabledBorderColor = System.Drawing.Color.White;
            this.btnSaveOrder.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveOrder.FocusBackColor = System.Drawing.Color.White;
            this.btnSaveOrder.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveOrder.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveOrder.Font = new System.Drawing.Font("微软雅黑", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveOrder.IgnoreFocused = false;
            this.btnSaveOrder.IgnoreMouseOver = true;
            this.btnSaveOrder.IgnoreMouseOverOffset = false;
            this.btnSaveOrder.Image = null;
            this.btnSaveOrder.ImageGrayLevelWhenDisable = 60;
            this.btnSaveOrder.ImageOffsetX = 6;
            this.btnSaveOrder.ImageOffsetY = 3;
            this.btnSaveOrder.IsAloneLayoutImage = false;
            this.btnSaveOrder.IsCallMouseDownWhenEnter = true;
            this.btnSaveOrder.IsHideVriticalBorder = false;
            this.btnSaveOrder.IsIgnoreBrushBorder = true;
            this.btnSaveOrder.IsIgnoreEnter = false;
            this.btnSaveOrder.IsProcessImageWhenDisable = true;
            this.btnSaveOrder.IsProcessTransparentBackground = true;
            this.btnSaveOrder.IsShowTip = false;
            this.btnSaveOrder.Location = new System.Drawing.Point(154, 12);
            this.btnSaveOrder.Margin = new System.Windows.Forms.Padding(0);
            this.btnSaveOrder.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSaveOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSaveOrder.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSaveOrder.Name = "btnSaveOrder";
            this.btnSaveOrder.Radius = 32;
            this.btnSaveOrder.Size = new System.Drawing.Size(76, 36);
            this.btnSaveOrder.TabIndex = 58;
            this.btnSaveOrder.Text = "存单Home";
            this.btnSaveOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSaveOrder.TextOffsetX = 0;
            this.btnSaveOrder.TextOffsetY = 2;
            this.btnSaveOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSaveOrder.Tip.BackColor = System.Drawing.Color.Red;
            this.btnSaveOrder.Tip.Count = 0;
            this.btnSaveOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSaveOrder.Tip.OffsetY = 0;
            this.btnSaveOrder.Tip.OffseX = 0;
            this.btnSaveOrder.Tip.Radius = 11;
            this.btnSaveOrder.UseVisualStyleBackColor = false;
            this.btnSaveOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnDeleteOrder
            // 
            this.btnDeleteOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeleteOrder.BackColor = System.Drawing.Color.White;
            this.btnDeleteOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnDeleteOrder.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnDeleteOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnDeleteOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnDeleteOrder.CornerTip.Height = 20;
            this.btnDeleteOrder.CornerTip.MinValue = 99;
            this.btnDeleteOrder.CornerTip.OffsetY = 0;
            this.btnDeleteOrder.CornerTip.OffseX = 0;
            this.btnDeleteOrder.CornerTip.Value = 0;
            this.btnDeleteOrder.CornerTip.Width = 25;
            this.btnDeleteOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeleteOrder.DisabledBackColor = System.Drawing.Color.White;
            this.btnDeleteOrder.DisabledBorderColor = System.Drawing.Color.White;
            this.btnDeleteOrder.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDeleteOrder.FocusBackColor = System.Drawing.Color.White;
            this.btnDeleteOrder.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnDeleteOrder.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.IgnoreFocused = false;
            this.btnDeleteOrder.IgnoreMouseOver = true;
            this.btnDeleteOrder.IgnoreMouseOverOffset = false;
            this.btnDeleteOrder.Image = null;
            this.btnDeleteOrder.ImageGrayLevelWhenDisable = 60;
            this.btnDeleteOrder.ImageOffsetX = 6;
            this.btnDeleteOrder.ImageOffsetY = 3;
            this.btnDeleteOrder.IsAloneLayoutImage = false;
            this.btnDeleteOrder.IsCallMouseDownWhenEnter = true;
            this.btnDeleteOrder.IsHideVriticalBorder = false;
            this.btnDeleteOrder.IsIgnoreBrushBorder = true;
            this.btnDeleteOrder.IsIgnoreEnter = false;
            this.btnDeleteOrder.IsProcessImageWhenDisable = true;
            this.btnDeleteOrder.IsProcessTransparentBackground = true;
            this.btnDeleteOrder.IsShowTip = false;
            this.btnDeleteOrder.Location = new System.Drawing.Point(314, 12);
            this.btnDeleteOrder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnDeleteOrder.MouseOverBackColor = System.Drawing.Color.White;
            this.btnDeleteOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnDeleteOrder.MouseOverForeColor = System.Drawing.Color.White;
            this.btnDeleteOrder.Name = "btnDeleteOrder";
            this.btnDeleteOrder.Radius = 32;
            this.btnDeleteOrder.Size = new System.Drawing.Size(72, 36);
            this.btnDeleteOrder.TabIndex = 62;
            this.btnDeleteOrder.Text = "删单";
            this.btnDeleteOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnDeleteOrder.TextOffsetX = 0;
            this.btnDeleteOrder.TextOffsetY = 2;
            this.btnDeleteOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnDeleteOrder.Tip.BackColor = System.Drawing.Color.Red;
            this.btnDeleteOrder.Tip.Count = 0;
            this.btnDeleteOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnDeleteOrder.Tip.OffsetY = 0;
            this.btnDeleteOrder.Tip.OffseX = -5;
            this.btnDeleteOrder.Tip.Radius = 12;
            this.btnDeleteOrder.UseVisualStyleBackColor = false;
            this.btnDeleteOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnSetCard
            // 
            this.btnSetCard.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetCard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSetCard.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetCard.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSetCard.CornerTip.Height = 20;
            this.btnSetCard.CornerTip.MinValue = 99;
            this.btnSetCard.CornerTip.OffsetY = 0;
            this.btnSetCard.CornerTip.OffseX = 0;
            this.btnSetCard.CornerTip.Value = 0;
            this.btnSetCard.CornerTip.Width = 25;
            this.btnSetCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSetCard.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSetCard.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSetCard.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSetCard.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetCard.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetCard.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSetCard.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSetCard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSetCard.IgnoreFocused = false;
            this.btnSetCard.IgnoreMouseOver = true;
            this.btnSetCard.IgnoreMouseOverOffset = true;
            this.btnSetCard.Image = null;
            this.btnSetCard.ImageGrayLevelWhenDisable = 60;
            this.btnSetCard.ImageOffsetX = 6;
            this.btnSetCard.ImageOffsetY = 5;
            this.btnSetCard.IsAloneLayoutImage = false;
            this.btnSetCard.IsCallMouseDownWhenEnter = true;
            this.btnSetCard.IsHideVriticalBorder = false;
            this.btnSetCard.IsIgnoreBrushBorder = false;
            this.btnSetCard.IsIgnoreEnter = false;
            this.btnSetCard.IsProcessImageWhenDisable = true;
            this.btnSetCard.IsProcessTransparentBackground = true;
            this.btnSetCard.IsShowTip = false;
            this.btnSetCard.Location = new System.Drawing.Point(7, 12);
            this.btnSetCard.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSetCard.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.btnSetCard.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSetCard.Name = "btnSetCard";
            this.btnSetCard.Radius = 8;
            this.btnSetCard.Size = new System.Drawing.Size(96, 38);
            this.btnSetCard.TabIndex = 61;
            this.btnSetCard.Tag = "seat";
            this.btnSetCard.Text = "A32";
            this.btnSetCard.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetCard.TextOffsetX = 0;
            this.btnSetCard.TextOffsetY = 0;
            this.btnSetCard.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSetCard.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSetCard.Tip.Count = 0;
            this.btnSetCard.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSetCard.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSetCard.Tip.OffsetY = 0;
            this.btnSetCard.Tip.OffseX = 0;
            this.btnSetCard.Tip.Radius = 8;
            this.btnSetCard.UseVisualStyleBackColor = false;
            this.btnSetCard.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnSelectOrder
            // 
            this.btnSelectOrder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectOrder.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSelectOrder.BackColor = System.Drawing.Color.White;
            this.btnSelectOrder.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSelectOrder.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSelectOrder.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSelectOrder.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSelectOrder.CornerTip.Height = 20;
            this.btnSelectOrder.CornerTip.MinValue = 99;
            this.btnSelectOrder.CornerTip.OffsetY = 0;
            this.btnSelectOrder.CornerTip.OffseX = 0;
            this.btnSelectOrder.CornerTip.Value = 0;
            this.btnSelectOrder.CornerTip.Width = 25;
            this.btnSelectOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSelectOrder.DisabledBackColor = System.Drawing.Color.White;
            this.btnSelectOrder.DisabledBorderColor = System.Drawing.Color.White;
            this.btnSelectOrder.DisableForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSelectOrder.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelectOrder.FocusBackColor = System.Drawing.Color.White;
            this.btnSelectOrder.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSelectOrder.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSelectOrder.Font = new System.Drawing.Font("微软雅黑", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectOrder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSelectOrder.IgnoreFocused = false;
            this.btnSelectOrder.IgnoreMouseOver = true;
            this.btnSelectOrder.IgnoreMouseOverOffset = false;
            this.btnSelectOrder.Image = null;
            this.btnSelectOrder.ImageGrayLevelWhenDisable = 60;
            this.btnSelectOrder.ImageOffsetX = 6;
            this.btnSelectOrder.ImageOffsetY = 3;
            this.btnSelectOrder.IsAloneLayoutImage = false;
            this.btnSelectOrder.IsCallMouseDownWhenEnter = true;
            this.btnSelectOrder.IsHideVriticalBorder = false;
            this.btnSelectOrder.IsIgnoreBrushBorder = true;
            this.btnSelectOrder.IsIgnoreEnter = false;
            this.btnSelectOrder.IsProcessImageWhenDisable = true;
            this.btnSelectOrder.IsProcessTransparentBackground = true;
            this.btnSelectOrder.IsShowTip = true;
            this.btnSelectOrder.Location = new System.Drawing.Point(235, 12);
            this.btnSelectOrder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.btnSelectOrder.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSelectOrder.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnSelectOrder.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnSelectOrder.Name = "btnSelectOrder";
            this.btnSelectOrder.Radius = 32;
            this.btnSelectOrder.Size = new System.Drawing.Size(72, 36);
            this.btnSelectOrder.TabIndex = 59;
            this.btnSelectOrder.Text = "取单End";
            this.btnSelectOrder.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSelectOrder.TextOffsetX = 0;
            this.btnSelectOrder.TextOffsetY = 2;
            this.btnSelectOrder.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSelectOrder.Tip.BackColor = System.Drawing.Color.Red;
            this.btnSelectOrder.Tip.Count = 0;
            this.btnSelectOrder.Tip.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectOrder.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSelectOrder.Tip.OffsetY = 0;
            this.btnSelectOrder.Tip.OffseX = -5;
            this.btnSelectOrder.Tip.Radius = 12;
            this.btnSelectOrder.UseVisualStyleBackColor = false;
            this.btnSelectOrder.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // pnlMemo
            // 
            this.pnlMemo.BackColor = System.Drawing.Color.White;
            this.pnlMemo.Controls.Add(this.lblMember);
            this.pnlMemo.Controls.Add(this.lblMemoTxt);
            this.pnlMemo.Controls.Add(this.lblmemberInfo);
            this.pnlMemo.Controls.Add(this.lblMemo);
            this.pnlMemo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMemo.Location = new System.Drawing.Point(0, 67);
            this.pnlMemo.Name = "pnlMemo";
            this.pnlMemo.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.pnlMemo.Size = new System.Drawing.Size(391, 50);
            this.pnlMemo.TabIndex = 64;
            this.pnlMemo.Click += new System.EventHandler(this.pnlTop_Click);
            // 
            // lblMember
            // 
            this.lblMember.AutoSize = true;
            this.lblMember.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMember.Location = new System.Drawing.Point(76, 20);
            this.lblMember.Name = "lblMember";
            this.lblMember.Size = new System.Drawing.Size(153, 20);
            this.lblMember.TabIndex = 1;
            this.lblMember.Text = "1001       张三       金卡";
            // 
            // lblMemoTxt
            // 
            this.lblMemoTxt.AutoSize = true;
            this.lblMemoTxt.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMemoTxt.Location = new System.Drawing.Point(76, 2);
            this.lblMemoTxt.Name = "lblMemoTxt";
            this.lblMemoTxt.Size = new System.Drawing.Size(79, 20);
            this.lblMemoTxt.TabIndex = 1;
            this.lblMemoTxt.Text = "请全部打包";
            // 
            // lblmemberInfo
            // 
            this.lblmemberInfo.AutoSize = true;
            this.lblmemberInfo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblmemberInfo.Location = new System.Drawing.Point(8, 20);
            this.lblmemberInfo.Name = "lblmemberInfo";
            this.lblmemberInfo.Size = new System.Drawing.Size(79, 20);
            this.lblmemberInfo.TabIndex = 0;
            this.lblmemberInfo.Text = "会       员：";
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblMemo.Location = new System.Drawing.Point(8, 2);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(79, 20);
            this.lblMemo.TabIndex = 0;
            this.lblMemo.Text = "整单备注：";
            // 
            // pnlWeightbox
            // 
            this.pnlWeightbox.Controls.Add(this.pnlWeightInfo);
            this.pnlWeightbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeightbox.Location = new System.Drawing.Point(0, 117);
            this.pnlWeightbox.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWeightbox.Name = "pnlWeightbox";
            this.pnlWeightbox.Size = new System.Drawing.Size(391, 111);
            this.pnlWeightbox.TabIndex = 65;
            this.pnlWeightbox.Click += new System.EventHandler(this.pnlTop_Click);
            // 
            // pnlWeightInfo
            // 
            this.pnlWeightInfo.Amount = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlWeightInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.pnlWeightInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWeightInfo.HasTareWeight = false;
            this.pnlWeightInfo.IsWeighingStable = true;
            this.pnlWeightInfo.IsZeroPosition = true;
            this.pnlWeightInfo.Location = new System.Drawing.Point(0, 0);
            this.pnlWeightInfo.Margin = new System.Windows.Forms.Padding(0);
            this.pnlWeightInfo.Name = "pnlWeightInfo";
            this.pnlWeightInfo.NetWeight = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlWeightInfo.Size = new System.Drawing.Size(391, 111);
            this.pnlWeightInfo.TabIndex = 0;
            this.pnlWeightInfo.TareWeight = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.pnlWeightInfo.Visible = false;
            this.pnlWeightInfo.Click += new System.EventHandler(this.pnlTop_Click);
            // 
            // CartHeader_Default
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.Controls.Add(this.pnlWeightbox);
            this.Controls.Add(this.pnlMemo);
            this.Controls.Add(this.pnlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CartHeader_Default";
            this.Size = new System.Drawing.Size(391, 228);
            this.pnlTop.ResumeLayout(false);
            this.pnlMemo.ResumeLayout(false);
            this.pnlMemo.PerformLayout();
            this.pnlWeightbox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSaveOrder;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSelectOrder;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSetCard;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnDeleteOrder;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlMemo;
        private System.Windows.Forms.Label lblMemoTxt;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.Label lblMember;
        private System.Windows.Forms.Label lblmemberInfo;
        public Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.Com.WeightInfo.WeightInfoPanel pnlWeightInfo;
        public System.Windows.Forms.Panel pnlWeightbox;
    }
}
