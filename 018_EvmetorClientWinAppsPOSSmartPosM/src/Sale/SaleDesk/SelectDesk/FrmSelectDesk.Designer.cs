namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.SelectDesk
{
    partial class FrmSelectDesk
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectDesk));
            this.bannerWork = new System.Windows.Forms.Panel();
            this.bannerTitle = new Microsoft.WinControls.Default.TitlePanel();
            this.titlePanel1 = new Microsoft.WinControls.Default.TitlePanel();
            this.btnOrder = new Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx();
            this.txtOrder = new System.Windows.Forms.Label();
            this.lblSelectedOrder = new System.Windows.Forms.Label();
            this.txtSelectedDesk = new System.Windows.Forms.Label();
            this.lblSelectedDesk = new System.Windows.Forms.Label();
            this.txtSourceOrder = new System.Windows.Forms.Label();
            this.lblSourceOrder = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Panel();
            this.cc = new System.Windows.Forms.Panel();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.spline = new Microsoft.WinControls.LineSpeator();
            this.sp = new System.Windows.Forms.Panel();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnConfirm = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.scrollcc = new System.Windows.Forms.Panel();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerTitle.SuspendLayout();
            this.titlePanel1.SuspendLayout();
            this.cc.SuspendLayout();
            this.bannerTop.SuspendLayout();
            this.bannerFooter.SuspendLayout();
            this.scrollcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 111);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.bannerWork.Size = new System.Drawing.Size(927, 548);
            this.bannerWork.TabIndex = 159;
            // 
            // bannerTitle
            // 
            this.bannerTitle.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.bannerTitle.CloseButtonStyle = default(Microsoft.WinControls.Default.CloseButtonStyle);
            this.bannerTitle.Controls.Add(this.titlePanel1);
            this.bannerTitle.Controls.Add(this.btnClose);
            this.bannerTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTitle.Location = new System.Drawing.Point(0, 0);
            this.bannerTitle.Name = "bannerTitle";
            this.bannerTitle.Padding = new System.Windows.Forms.Padding(9, 0, 0, 0);
            this.bannerTitle.Size = new System.Drawing.Size(927, 55);
            this.bannerTitle.TabIndex = 157;
            // 
            // titlePanel1
            // 
            this.titlePanel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.titlePanel1.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.titlePanel1.CloseButtonStyle = default(Microsoft.WinControls.Default.CloseButtonStyle);
            this.titlePanel1.Controls.Add(this.btnOrder);
            this.titlePanel1.Controls.Add(this.txtOrder);
            this.titlePanel1.Controls.Add(this.lblSelectedOrder);
            this.titlePanel1.Controls.Add(this.txtSelectedDesk);
            this.titlePanel1.Controls.Add(this.lblSelectedDesk);
            this.titlePanel1.Controls.Add(this.txtSourceOrder);
            this.titlePanel1.Controls.Add(this.lblSourceOrder);
            this.titlePanel1.Location = new System.Drawing.Point(0, 6);
            this.titlePanel1.Name = "titlePanel1";
            this.titlePanel1.Size = new System.Drawing.Size(864, 45);
            this.titlePanel1.TabIndex = 158;
            // 
            // btnOrder
            // 
            this.btnOrder.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.btnOrder.BackgroundImage = (System.Drawing.Image)resources.GetObject("btnOrder.BackgroundImage");
            this.btnOrder.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOrder.ButtonStyle = Microsoft.WinControls.Default.DropDownIcon.SelectButtonStyle.Icon;
            this.btnOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnOrder.Location = new System.Drawing.Point(478, 0);
            this.btnOrder.Margin = new System.Windows.Forms.Padding(0);
            this.btnOrder.MouseOverBackColor = System.Drawing.Color.FromArgb(178, 224, 249);
            this.btnOrder.Name = "btnOrder";
            this.btnOrder.PopupExtensionData.ArcArgsData.LeftBottom = 16;
            this.btnOrder.PopupExtensionData.ArcArgsData.LeftTop = 16;
            this.btnOrder.PopupExtensionData.ArcArgsData.RightBottom = 16;
            this.btnOrder.PopupExtensionData.ArcArgsData.RightTop = 16;
            this.btnOrder.PopupExtensionData.ArcArgsData.Shape = null;
            this.btnOrder.PopupExtensionData.ArrowBottomOffset = 0;
            this.btnOrder.PopupExtensionData.ArrowDockStyle = default(Microsoft.WinControls.Common.ArrowDockStyle);
            this.btnOrder.PopupExtensionData.ArrowHeight = 13;
            this.btnOrder.PopupExtensionData.ArrowLefOffset = 25;
            this.btnOrder.PopupExtensionData.ArrowRigthOffset = -30;
            this.btnOrder.PopupExtensionData.ArrowTopOffset = 0;
            this.btnOrder.PopupExtensionData.ArrowWidth = 20;
            this.btnOrder.PopupExtensionData.BackColor = System.Drawing.SystemColors.Control;
            this.btnOrder.PopupExtensionData.BorderColor = System.Drawing.Color.Silver;
            this.btnOrder.PopupExtensionData.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnOrder.PopupExtensionData.FormHorizontalAlign = Microsoft.WinControls.Common.FormHorizontalAlign.Center;
            this.btnOrder.PopupExtensionData.FormVerticalAlign = default(Microsoft.WinControls.Common.FormVerticalAlign);
            this.btnOrder.PopupExtensionData.Height = 49;
            this.btnOrder.PopupExtensionData.ItemForeColor = System.Drawing.Color.White;
            this.btnOrder.PopupExtensionData.ItemPadding = new System.Windows.Forms.Padding(5);
            this.btnOrder.PopupExtensionData.LinkControl = null;
            this.btnOrder.PopupExtensionData.OffsetBottom = 0;
            this.btnOrder.PopupExtensionData.OffsetLeft = -30;
            this.btnOrder.PopupExtensionData.OffsetRight = 30;
            this.btnOrder.PopupExtensionData.OffsetTop = 0;
            this.btnOrder.PopupExtensionData.Opacity = 0.75D;
            this.btnOrder.PopupExtensionData.ShadowColor = System.Drawing.Color.LightGray;
            this.btnOrder.PopupExtensionData.ShadowWidth = 3;
            this.btnOrder.PopupExtensionData.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            this.btnOrder.PopupExtensionData.Width = 700;
            this.btnOrder.PopupForm = null;
            this.btnOrder.PopupSizeOnForm = true;
            this.btnOrder.Size = new System.Drawing.Size(42, 45);
            this.btnOrder.TabIndex = 169;
            this.btnOrder.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // txtOrder
            // 
            this.txtOrder.AutoSize = true;
            this.txtOrder.BackColor = System.Drawing.Color.Transparent;
            this.txtOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txtOrder.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.txtOrder.Location = new System.Drawing.Point(420, 0);
            this.txtOrder.Name = "txtOrder";
            this.txtOrder.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.txtOrder.Size = new System.Drawing.Size(58, 29);
            this.txtOrder.TabIndex = 168;
            this.txtOrder.Text = "未选择";
            this.txtOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSelectedOrder
            // 
            this.lblSelectedOrder.AutoSize = true;
            this.lblSelectedOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSelectedOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblSelectedOrder.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.lblSelectedOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectedOrder.Location = new System.Drawing.Point(330, 0);
            this.lblSelectedOrder.Name = "lblSelectedOrder";
            this.lblSelectedOrder.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.lblSelectedOrder.Size = new System.Drawing.Size(90, 29);
            this.lblSelectedOrder.TabIndex = 167;
            this.lblSelectedOrder.Text = "选择订单：";
            this.lblSelectedOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSelectedDesk
            // 
            this.txtSelectedDesk.AutoSize = true;
            this.txtSelectedDesk.BackColor = System.Drawing.Color.Transparent;
            this.txtSelectedDesk.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSelectedDesk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txtSelectedDesk.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.txtSelectedDesk.Location = new System.Drawing.Point(272, 0);
            this.txtSelectedDesk.Name = "txtSelectedDesk";
            this.txtSelectedDesk.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.txtSelectedDesk.Size = new System.Drawing.Size(58, 29);
            this.txtSelectedDesk.TabIndex = 164;
            this.txtSelectedDesk.Text = "未选择";
            this.txtSelectedDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSelectedDesk
            // 
            this.lblSelectedDesk.AutoSize = true;
            this.lblSelectedDesk.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSelectedDesk.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblSelectedDesk.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.lblSelectedDesk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSelectedDesk.Location = new System.Drawing.Point(204, 0);
            this.lblSelectedDesk.Name = "lblSelectedDesk";
            this.lblSelectedDesk.Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
            this.lblSelectedDesk.Size = new System.Drawing.Size(68, 29);
            this.lblSelectedDesk.TabIndex = 163;
            this.lblSelectedDesk.Text = "桌台：";
            this.lblSelectedDesk.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSourceOrder
            // 
            this.txtSourceOrder.AutoSize = true;
            this.txtSourceOrder.BackColor = System.Drawing.Color.Transparent;
            this.txtSourceOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtSourceOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.txtSourceOrder.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.txtSourceOrder.Location = new System.Drawing.Point(68, 0);
            this.txtSourceOrder.Name = "txtSourceOrder";
            this.txtSourceOrder.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.txtSourceOrder.Size = new System.Drawing.Size(136, 29);
            this.txtSourceOrder.TabIndex = 166;
            this.txtSourceOrder.Text = "20180101012014";
            this.txtSourceOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblSourceOrder
            // 
            this.lblSourceOrder.AutoSize = true;
            this.lblSourceOrder.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblSourceOrder.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.lblSourceOrder.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.lblSourceOrder.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblSourceOrder.Location = new System.Drawing.Point(0, 0);
            this.lblSourceOrder.Name = "lblSourceOrder";
            this.lblSourceOrder.Padding = new System.Windows.Forms.Padding(10, 8, 0, 0);
            this.lblSourceOrder.Size = new System.Drawing.Size(68, 29);
            this.lblSourceOrder.TabIndex = 165;
            this.lblSourceOrder.Text = "订单：";
            this.lblSourceOrder.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClose
            // 
            this.btnClose.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.关闭;
            this.btnClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(865, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(62, 55);
            this.btnClose.TabIndex = 161;
            this.btnClose.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // cc
            // 
            this.cc.BackColor = System.Drawing.Color.White;
            this.cc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cc.Controls.Add(this.bannerWork);
            this.cc.Controls.Add(this.bannerTop);
            this.cc.Controls.Add(this.sp);
            this.cc.Controls.Add(this.bannerFooter);
            this.cc.Controls.Add(this.bannerTitle);
            this.cc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cc.Location = new System.Drawing.Point(0, 0);
            this.cc.Name = "cc";
            this.cc.Size = new System.Drawing.Size(929, 738);
            this.cc.TabIndex = 160;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.White;
            this.bannerTop.Controls.Add(this.spline);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 56);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(927, 55);
            this.bannerTop.TabIndex = 161;
            // 
            // spline
            // 
            this.spline.Direction = default(Microsoft.WinControls.SplitLineDirection);
            this.spline.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spline.LineColorA = System.Drawing.Color.WhiteSmoke;
            this.spline.LineColorB = System.Drawing.Color.Gainsboro;
            this.spline.LinePattern = null;
            this.spline.Location = new System.Drawing.Point(0, 53);
            this.spline.Name = "spline";
            this.spline.OffsetLength = 0;
            this.spline.ShadowColor = System.Drawing.Color.LightGray;
            this.spline.ShadowType = default(Microsoft.WinControls.SplitShadowType);
            this.spline.ShadowWidth = 1;
            this.spline.Size = new System.Drawing.Size(927, 2);
            this.spline.TabIndex = 101;
            // 
            // sp
            // 
            this.sp.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.sp.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp.Location = new System.Drawing.Point(0, 55);
            this.sp.Name = "sp";
            this.sp.Size = new System.Drawing.Size(927, 1);
            this.sp.TabIndex = 20;
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.White;
            this.bannerFooter.Controls.Add(this.btnCancel);
            this.bannerFooter.Controls.Add(this.btnConfirm);
            this.bannerFooter.Controls.Add(this.scrollcc);
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 659);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Size = new System.Drawing.Size(927, 77);
            this.bannerFooter.TabIndex = 160;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnCancel.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnCancel.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnCancel.DisableForeColor = System.Drawing.SystemColors.GrayText;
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
            this.btnCancel.IsCallMouseDownWhenEnter = false;
            this.btnCancel.IsHideVriticalBorder = false;
            this.btnCancel.IsIgnoreBrushBorder = false;
            this.btnCancel.IsIgnoreEnter = false;
            this.btnCancel.IsProcessImageWhenDisable = true;
            this.btnCancel.IsProcessTransparentBackground = true;
            this.btnCancel.IsShowTip = false;
            this.btnCancel.Location = new System.Drawing.Point(601, 7);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnCancel.MouseOverBackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnCancel.MouseOverBorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.btnCancel.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Radius = 8;
            this.btnCancel.Size = new System.Drawing.Size(151, 54);
            this.btnCancel.TabIndex = 62;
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
            this.btnCancel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnConfirm.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnConfirm.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnConfirm.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnConfirm.DisableForeColor = System.Drawing.SystemColors.GrayText;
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
            this.btnConfirm.Location = new System.Drawing.Point(762, 7);
            this.btnConfirm.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnConfirm.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnConfirm.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnConfirm.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Radius = 8;
            this.btnConfirm.Size = new System.Drawing.Size(151, 54);
            this.btnConfirm.TabIndex = 61;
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
            this.btnConfirm.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // scrollcc
            // 
            this.scrollcc.Controls.Add(this.btnPrevious);
            this.scrollcc.Controls.Add(this.btnNext);
            this.scrollcc.Dock = System.Windows.Forms.DockStyle.Left;
            this.scrollcc.Location = new System.Drawing.Point(0, 0);
            this.scrollcc.Name = "scrollcc";
            this.scrollcc.Size = new System.Drawing.Size(253, 77);
            this.scrollcc.TabIndex = 1;
            // 
            // btnPrevious
            // 
            this.btnPrevious.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnPrevious.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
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
            this.btnPrevious.Location = new System.Drawing.Point(11, 7);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(103, 52);
            this.btnPrevious.TabIndex = 25;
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
            this.btnPrevious.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnNext.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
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
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.btnNext.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnNext.FocusBorderColor = System.Drawing.Color.Silver;
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 134);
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
            this.btnNext.Location = new System.Drawing.Point(125, 7);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(108, 139, 211);
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(103, 52);
            this.btnNext.TabIndex = 26;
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
            this.btnNext.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // FrmSelectDesk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 738);
            this.ControlBox = false;
            this.Controls.Add(this.cc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSelectDesk";
            this.Text = "点菜";
            this.bannerTitle.ResumeLayout(false);
            this.titlePanel1.ResumeLayout(false);
            this.titlePanel1.PerformLayout();
            this.cc.ResumeLayout(false);
            this.bannerTop.ResumeLayout(false);
            this.bannerFooter.ResumeLayout(false);
            this.scrollcc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel bannerWork;
        private Microsoft.WinControls.Default.TitlePanel bannerTitle;
        private System.Windows.Forms.Panel cc;
        private System.Windows.Forms.Panel btnClose;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel scrollcc;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Label lblSelectedDesk;
        private System.Windows.Forms.Panel sp;
        public System.Windows.Forms.Label txtSelectedDesk;
        private Microsoft.WinControls.Default.TitlePanel titlePanel1;
        public System.Windows.Forms.Label txtSourceOrder;
        private System.Windows.Forms.Label lblSourceOrder;
        private System.Windows.Forms.Label lblSelectedOrder;
        public System.Windows.Forms.Label txtOrder;
        private Microsoft.WinControls.Default.DropDownIcon.DropDownIconEx btnOrder;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnConfirm;
        private Microsoft.WinControls.LineSpeator spline;
    }
}
