namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.UploadLog.Home
{
    partial class FrmUploadLog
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
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData3 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.line = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.panel1 = new Microsoft.WinControls.Default.PanelEx();
            this.lblPersent = new System.Windows.Forms.Label();
            this.btnUpload = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.dtpRange = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpTo = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpFrom = new Microsoft.WinControls.Default.DateTimePickerEx();
            this.bannerTop.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.Controls.Add(this.btnReturn);
            this.bannerTop.Controls.Add(this.lineTop);
            this.bannerTop.Controls.Add(this.line);
            this.bannerTop.Controls.Add(this.lblCaption);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1022, 53);
            this.bannerTop.TabIndex = 63;
            // 
            // btnReturn
            // 
            this.btnReturn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.BorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReturn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReturn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.CornerTip.Height = 20;
            this.btnReturn.CornerTip.MinValue = 99;
            this.btnReturn.CornerTip.OffsetY = 0;
            this.btnReturn.CornerTip.OffseX = 0;
            this.btnReturn.CornerTip.Value = 0;
            this.btnReturn.CornerTip.Width = 25;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnReturn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReturn.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReturn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FocusBackColor = System.Drawing.Color.Transparent;
            this.btnReturn.FocusBorderColor = System.Drawing.Color.Transparent;
            this.btnReturn.FocusForeColor = System.Drawing.Color.Black;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.Black;
            this.btnReturn.IgnoreFocused = false;
            this.btnReturn.IgnoreMouseOver = true;
            this.btnReturn.IgnoreMouseOverOffset = false;
            this.btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrowBack;
            this.btnReturn.ImageGrayLevelWhenDisable = 60;
            this.btnReturn.ImageOffsetX = 6;
            this.btnReturn.ImageOffsetY = 0;
            this.btnReturn.IsAloneLayoutImage = false;
            this.btnReturn.IsCallMouseDownWhenEnter = true;
            this.btnReturn.IsHideVriticalBorder = false;
            this.btnReturn.IsIgnoreBrushBorder = false;
            this.btnReturn.IsIgnoreEnter = false;
            this.btnReturn.IsProcessImageWhenDisable = true;
            this.btnReturn.IsProcessTransparentBackground = true;
            this.btnReturn.IsShowTip = false;
            this.btnReturn.Location = new System.Drawing.Point(0, 2);
            this.btnReturn.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnReturn.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnReturn.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnReturn.MouseOverForeColor = System.Drawing.Color.White;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Radius = 0;
            this.btnReturn.Size = new System.Drawing.Size(88, 50);
            this.btnReturn.TabIndex = 65;
            this.btnReturn.Text = "  返回";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.TextOffsetX = 0;
            this.btnReturn.TextOffsetY = 0;
            this.btnReturn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnReturn.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnReturn.Tip.Count = 0;
            this.btnReturn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReturn.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.Tip.OffsetY = 0;
            this.btnReturn.Tip.OffseX = 0;
            this.btnReturn.Tip.Radius = 8;
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new System.EventHandler(this.btnBack_click);
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizon;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.Null;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(1022, 2);
            this.lineTop.TabIndex = 13;
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.Color.Silver;
            this.line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line.Location = new System.Drawing.Point(0, 52);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(1022, 1);
            this.line.TabIndex = 64;
            // 
            // lblCaption
            // 
            this.lblCaption.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCaption.BackColor = System.Drawing.Color.Transparent;
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaption.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.ForeColor = System.Drawing.Color.Black;
            this.lblCaption.Location = new System.Drawing.Point(96, 0);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(784, 52);
            this.lblCaption.TabIndex = 66;
            this.lblCaption.Text = "日志上传";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bannerWork
            // 
            this.bannerWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerWork.Controls.Add(this.panel1);
            this.bannerWork.Location = new System.Drawing.Point(0, 52);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1022, 643);
            this.bannerWork.TabIndex = 10;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panel1.ArrowHeight = 0;
            this.panel1.ArrowOffset = 50;
            this.panel1.ArrowWidth = 0;
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panel1.BottomBorderIndent = 0;
            this.panel1.Controls.Add(this.lblPersent);
            this.panel1.Controls.Add(this.btnUpload);
            this.panel1.Controls.Add(this.dtpRange);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dtpTo);
            this.panel1.Controls.Add(this.lblDate);
            this.panel1.Controls.Add(this.dtpFrom);
            this.panel1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panel1.HeaderBackColor = System.Drawing.Color.Empty;
            this.panel1.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panel1.HeaderBottomLineOffsetWidth = 0;
            this.panel1.HeaderBottomLineOffsetX = 0;
            this.panel1.HeaderBottomLineOffsetY = 0;
            this.panel1.HeaderBottomLineVisible = false;
            this.panel1.HeaderHeight = 0;
            this.panel1.HeaderWidth = 0;
            this.panel1.IsHideBottomBorder = false;
            this.panel1.IsHideLeftBorder = false;
            this.panel1.IsHideRightBorder = false;
            this.panel1.IsHideTopBorder = false;
            this.panel1.IsIgnoreBorder = false;
            this.panel1.IsIgnoreFillHeaderBackColor = false;
            this.panel1.LeftBorderIndent = 0;
            this.panel1.Location = new System.Drawing.Point(246, 21);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Radius = 10;
            this.panel1.RightBorderIndent = 0;
            this.panel1.ShadowColor = System.Drawing.Color.Empty;
            this.panel1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panel1.ShadowWidth = 0;
            this.panel1.Size = new System.Drawing.Size(530, 600);
            this.panel1.TabIndex = 59;
            // 
            // lblPersent
            // 
            this.lblPersent.BackColor = System.Drawing.Color.Transparent;
            this.lblPersent.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblPersent.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblPersent.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPersent.ForeColor = System.Drawing.Color.Red;
            this.lblPersent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblPersent.Location = new System.Drawing.Point(0, 229);
            this.lblPersent.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblPersent.Name = "lblPersent";
            this.lblPersent.Size = new System.Drawing.Size(530, 39);
            this.lblPersent.TabIndex = 174;
            this.lblPersent.Text = "0%";
            this.lblPersent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPersent.Visible = false;
            // 
            // btnUpload
            // 
            this.btnUpload.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpload.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnUpload.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnUpload.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnUpload.CornerTip.Height = 20;
            this.btnUpload.CornerTip.MinValue = 99;
            this.btnUpload.CornerTip.OffsetY = 0;
            this.btnUpload.CornerTip.OffseX = 0;
            this.btnUpload.CornerTip.Value = 0;
            this.btnUpload.CornerTip.Width = 25;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnUpload.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnUpload.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnUpload.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpload.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnUpload.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnUpload.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnUpload.IgnoreFocused = false;
            this.btnUpload.IgnoreMouseOver = true;
            this.btnUpload.IgnoreMouseOverOffset = false;
            this.btnUpload.Image = null;
            this.btnUpload.ImageGrayLevelWhenDisable = 60;
            this.btnUpload.ImageOffsetX = 6;
            this.btnUpload.ImageOffsetY = 3;
            this.btnUpload.IsAloneLayoutImage = false;
            this.btnUpload.IsCallMouseDownWhenEnter = true;
            this.btnUpload.IsHideVriticalBorder = false;
            this.btnUpload.IsIgnoreBrushBorder = false;
            this.btnUpload.IsIgnoreEnter = false;
            this.btnUpload.IsProcessImageWhenDisable = true;
            this.btnUpload.IsProcessTransparentBackground = true;
            this.btnUpload.IsShowTip = false;
            this.btnUpload.Location = new System.Drawing.Point(208, 190);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnUpload.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnUpload.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Radius = 8;
            this.btnUpload.Size = new System.Drawing.Size(110, 39);
            this.btnUpload.TabIndex = 173;
            this.btnUpload.Text = "上传日志";
            this.btnUpload.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnUpload.TextOffsetX = 0;
            this.btnUpload.TextOffsetY = 0;
            this.btnUpload.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnUpload.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnUpload.Tip.Count = 0;
            this.btnUpload.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnUpload.Tip.ForeColor = System.Drawing.Color.White;
            this.btnUpload.Tip.OffsetY = 0;
            this.btnUpload.Tip.OffseX = 0;
            this.btnUpload.Tip.Radius = 8;
            this.btnUpload.UseVisualStyleBackColor = false;
            this.btnUpload.Click += new System.EventHandler(this.buttons_click);
            // 
            // dtpRange
            // 
            this.dtpRange.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.dtpRange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.dtpRange.DefaultIndex = 0;
            this.dtpRange.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpRange.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.dtpRange.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.GrowToWholeLine;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "today";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "今天";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "lastday";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "昨天";
            tabHeaderData3.Data = null;
            tabHeaderData3.Form = null;
            tabHeaderData3.Icon = null;
            tabHeaderData3.IsCanClose = true;
            tabHeaderData3.LinkCtrl = null;
            tabHeaderData3.LinkNode = null;
            tabHeaderData3.LinkParentNode = null;
            tabHeaderData3.Name = "nearWeek";
            tabHeaderData3.Tag = null;
            tabHeaderData3.Text = "近三天";
            this.dtpRange.Items.Add(tabHeaderData1);
            this.dtpRange.Items.Add(tabHeaderData2);
            this.dtpRange.Items.Add(tabHeaderData3);
            this.dtpRange.ItemWidth = 100;
            this.dtpRange.LastIndex = -100;
            this.dtpRange.Location = new System.Drawing.Point(121, 136);
            this.dtpRange.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.dtpRange.MarkData = tabHeaderMarkData1;
            this.dtpRange.Name = "dtpRange";
            this.dtpRange.Padding = new System.Windows.Forms.Padding(1);
            this.dtpRange.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpRange.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.dtpRange.Size = new System.Drawing.Size(263, 38);
            this.dtpRange.TabIndex = 169;
            this.dtpRange.ItemClick += new System.EventHandler(this.dtp_itemClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.label1.Location = new System.Drawing.Point(135, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 22);
            this.label1.TabIndex = 168;
            this.label1.Text = "结束日期";
            // 
            // dtpTo
            // 
            this.dtpTo.BackColor = System.Drawing.Color.White;
            this.dtpTo.CustomBorderColor = System.Drawing.Color.Silver;
            this.dtpTo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpTo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpTo.Format = "yyyy/MM/dd 23:59:59";
            this.dtpTo.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpTo.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Calendar;
            this.dtpTo.IsCanSelect = true;
            this.dtpTo.IsDrawBorder = true;
            this.dtpTo.Location = new System.Drawing.Point(211, 81);
            this.dtpTo.Margin = new System.Windows.Forms.Padding(4);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Radius = 8;
            this.dtpTo.ReadOnly = false;
            this.dtpTo.Size = new System.Drawing.Size(135, 36);
            this.dtpTo.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.StyleForeColor = System.Drawing.Color.White;
            this.dtpTo.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpTo.TabIndex = 167;
            this.dtpTo.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblDate.Location = new System.Drawing.Point(135, 37);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(74, 22);
            this.lblDate.TabIndex = 166;
            this.lblDate.Text = "开始日期";
            // 
            // dtpFrom
            // 
            this.dtpFrom.BackColor = System.Drawing.Color.White;
            this.dtpFrom.CustomBorderColor = System.Drawing.Color.Silver;
            this.dtpFrom.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dtpFrom.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dtpFrom.Format = "yyyy/MM/dd 00:00:00";
            this.dtpFrom.IconPosition = Microsoft.WinControls.Default.ControlIconPosition.Right;
            this.dtpFrom.IconStyle = Microsoft.WinControls.Default.DateIconStyle.Calendar;
            this.dtpFrom.IsCanSelect = true;
            this.dtpFrom.IsDrawBorder = true;
            this.dtpFrom.Location = new System.Drawing.Point(211, 30);
            this.dtpFrom.Margin = new System.Windows.Forms.Padding(4);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Radius = 8;
            this.dtpFrom.ReadOnly = false;
            this.dtpFrom.Size = new System.Drawing.Size(135, 36);
            this.dtpFrom.StyleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpFrom.StyleForeColor = System.Drawing.Color.White;
            this.dtpFrom.StyleSelectForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.dtpFrom.TabIndex = 165;
            this.dtpFrom.Value = new System.DateTime(2018, 3, 16, 8, 53, 22, 585);
            // 
            // FrmUploadLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1022, 695);
            this.Controls.Add(this.bannerTop);
            this.Controls.Add(this.bannerWork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmUploadLog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmDeskSub_Subscribe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel bannerTop;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        private System.Windows.Forms.Panel line;
        private Microsoft.WinControls.LineSpeator lineTop;
        private System.Windows.Forms.Label lblCaption;
        private Microsoft.WinControls.Default.PanelEx panel1;
        private System.Windows.Forms.Label lblDate;
        public Microsoft.WinControls.Default.DateTimePickerEx dtpFrom;
        private System.Windows.Forms.Label label1;
        public Microsoft.WinControls.Default.DateTimePickerEx dtpTo;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl dtpRange;
        public System.Windows.Forms.Label lblPersent;
        public Microsoft.WinControls.Default.Buttons.ButtonEx btnUpload;
    }
}
