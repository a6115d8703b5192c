namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Login
{
    partial class FrmDataSynchronization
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderData tabHeaderData2 = new Microsoft.WinControls.Default.TabHeader.TabHeaderData();
            Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData tabHeaderMarkData1 = new Microsoft.WinControls.Default.TabHeader.TabHeaderMarkData();
            this.panelEx4 = new Microsoft.WinControls.Default.PanelEx();
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.label7 = new System.Windows.Forms.Label();
            this.btnEnabled = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.picBoxWaiting1 = new System.Windows.Forms.PictureBox();
            this.lblServerIp = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.thcSyncSaleType = new Microsoft.WinControls.Default.TabHeader.TabHeaderControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panelRemoteServerIp = new Microsoft.WinControls.Default.PanelEx();
            this.keyBoardRemoteServerIp = new Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon();
            this.txtRemoteServerIp = new Microsoft.WinControls.Default.TextBoxUC();
            this.picBoxWaiting2 = new System.Windows.Forms.PictureBox();
            this.label10 = new System.Windows.Forms.Label();
            this.panelEx4.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWaiting1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelRemoteServerIp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWaiting2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx4
            // 
            this.panelEx4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panelEx4.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelEx4.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelEx4.ArrowHeight = 0;
            this.panelEx4.ArrowOffset = 0;
            this.panelEx4.ArrowWidth = 0;
            this.panelEx4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelEx4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(232)))), ((int)(((byte)(232)))));
            this.panelEx4.BottomBorderIndent = 0;
            this.panelEx4.Controls.Add(this.panel2);
            this.panelEx4.Controls.Add(this.panel1);
            this.panelEx4.Controls.Add(this.btnExit);
            this.panelEx4.Controls.Add(this.label7);
            this.panelEx4.Controls.Add(this.btnEnabled);
            this.panelEx4.Controls.Add(this.label3);
            this.panelEx4.Controls.Add(this.thcSyncSaleType);
            this.panelEx4.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panelEx4.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelEx4.HeaderBottomLineOffsetWidth = 0;
            this.panelEx4.HeaderBottomLineOffsetX = 0;
            this.panelEx4.HeaderBottomLineOffsetY = 0;
            this.panelEx4.HeaderBottomLineVisible = false;
            this.panelEx4.HeaderHeight = 0;
            this.panelEx4.HeaderWidth = 0;
            this.panelEx4.IsHideBottomBorder = false;
            this.panelEx4.IsHideLeftBorder = false;
            this.panelEx4.IsHideRightBorder = false;
            this.panelEx4.IsHideTopBorder = false;
            this.panelEx4.IsIgnoreBorder = false;
            this.panelEx4.IsIgnoreFillHeaderBackColor = false;
            this.panelEx4.LeftBorderIndent = 0;
            this.panelEx4.Location = new System.Drawing.Point(4, 2);
            this.panelEx4.Name = "panelEx4";
            this.panelEx4.Padding = new System.Windows.Forms.Padding(25);
            this.panelEx4.Radius = 6;
            this.panelEx4.RightBorderIndent = 1;
            this.panelEx4.ShadowColor = System.Drawing.Color.Empty;
            this.panelEx4.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelEx4.ShadowWidth = 0;
            this.panelEx4.Size = new System.Drawing.Size(480, 450);
            this.panelEx4.TabIndex = 58;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExit.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnExit.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnExit.CornerTip.Height = 20;
            this.btnExit.CornerTip.MinValue = 99;
            this.btnExit.CornerTip.OffsetY = 0;
            this.btnExit.CornerTip.OffseX = 0;
            this.btnExit.CornerTip.Value = 0;
            this.btnExit.CornerTip.Width = 25;
            this.btnExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnExit.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnExit.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnExit.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExit.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExit.IgnoreFocused = false;
            this.btnExit.IgnoreMouseOver = true;
            this.btnExit.IgnoreMouseOverOffset = false;
            this.btnExit.Image = null;
            this.btnExit.ImageGrayLevelWhenDisable = 60;
            this.btnExit.ImageOffsetX = 0;
            this.btnExit.ImageOffsetY = 0;
            this.btnExit.IsAloneLayoutImage = false;
            this.btnExit.IsCallMouseDownWhenEnter = true;
            this.btnExit.IsHideVriticalBorder = false;
            this.btnExit.IsIgnoreBrushBorder = false;
            this.btnExit.IsIgnoreEnter = false;
            this.btnExit.IsProcessImageWhenDisable = true;
            this.btnExit.IsProcessTransparentBackground = true;
            this.btnExit.IsShowTip = false;
            this.btnExit.Location = new System.Drawing.Point(254, 294);
            this.btnExit.Margin = new System.Windows.Forms.Padding(5);
            this.btnExit.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnExit.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnExit.Name = "btnExit";
            this.btnExit.Radius = 8;
            this.btnExit.Size = new System.Drawing.Size(188, 46);
            this.btnExit.TabIndex = 157;
            this.btnExit.Text = "退出";
            this.btnExit.TextOffsetX = 0;
            this.btnExit.TextOffsetY = 0;
            this.btnExit.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnExit.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnExit.Tip.Count = 0;
            this.btnExit.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnExit.Tip.ForeColor = System.Drawing.Color.White;
            this.btnExit.Tip.OffsetY = 0;
            this.btnExit.Tip.OffseX = 0;
            this.btnExit.Tip.Radius = 8;
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btn_Click);
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(164)))), ((int)(((byte)(164)))), ((int)(((byte)(164)))));
            this.label7.Location = new System.Drawing.Point(28, 365);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(245, 60);
            this.label7.TabIndex = 156;
            this.label7.Text = "连接不成功原因：\r\n\r\n1.请检查主收银是否开启，或是否关闭防火墙\r\n\r\n2.请检查主副收银是否连接的是同一个局域网";
            // 
            // btnEnabled
            // 
            this.btnEnabled.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnabled.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnabled.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEnabled.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnEnabled.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnEnabled.CornerTip.Height = 20;
            this.btnEnabled.CornerTip.MinValue = 99;
            this.btnEnabled.CornerTip.OffsetY = 0;
            this.btnEnabled.CornerTip.OffseX = 0;
            this.btnEnabled.CornerTip.Value = 0;
            this.btnEnabled.CornerTip.Width = 25;
            this.btnEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnabled.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnEnabled.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnEnabled.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnEnabled.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnabled.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnabled.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEnabled.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnEnabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEnabled.IgnoreFocused = false;
            this.btnEnabled.IgnoreMouseOver = true;
            this.btnEnabled.IgnoreMouseOverOffset = false;
            this.btnEnabled.Image = null;
            this.btnEnabled.ImageGrayLevelWhenDisable = 60;
            this.btnEnabled.ImageOffsetX = 0;
            this.btnEnabled.ImageOffsetY = 0;
            this.btnEnabled.IsAloneLayoutImage = false;
            this.btnEnabled.IsCallMouseDownWhenEnter = true;
            this.btnEnabled.IsHideVriticalBorder = false;
            this.btnEnabled.IsIgnoreBrushBorder = false;
            this.btnEnabled.IsIgnoreEnter = false;
            this.btnEnabled.IsProcessImageWhenDisable = true;
            this.btnEnabled.IsProcessTransparentBackground = true;
            this.btnEnabled.IsShowTip = false;
            this.btnEnabled.Location = new System.Drawing.Point(32, 294);
            this.btnEnabled.Margin = new System.Windows.Forms.Padding(5);
            this.btnEnabled.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnEnabled.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnEnabled.Name = "btnEnabled";
            this.btnEnabled.Radius = 8;
            this.btnEnabled.Size = new System.Drawing.Size(188, 46);
            this.btnEnabled.TabIndex = 155;
            this.btnEnabled.Text = "进入系统";
            this.btnEnabled.TextOffsetX = 0;
            this.btnEnabled.TextOffsetY = 0;
            this.btnEnabled.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnEnabled.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnEnabled.Tip.Count = 0;
            this.btnEnabled.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnEnabled.Tip.ForeColor = System.Drawing.Color.White;
            this.btnEnabled.Tip.OffsetY = 0;
            this.btnEnabled.Tip.OffseX = 0;
            this.btnEnabled.Tip.Radius = 8;
            this.btnEnabled.UseVisualStyleBackColor = false;
            this.btnEnabled.Click += new System.EventHandler(this.btn_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.picBoxWaiting1);
            this.panel1.Controls.Add(this.lblServerIp);
            this.panel1.Location = new System.Drawing.Point(32, 135);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(410, 107);
            this.panel1.TabIndex = 8;
            this.panel1.TabStop = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(3, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 21);
            this.label4.TabIndex = 8;
            this.label4.Text = "本机IP：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // picBoxWaiting1
            // 
            this.picBoxWaiting1.BackColor = System.Drawing.Color.Transparent;
            this.picBoxWaiting1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxWaiting1.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.picBoxWaiting1.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.waiting;
            this.picBoxWaiting1.Location = new System.Drawing.Point(178, 39);
            this.picBoxWaiting1.Name = "picBoxWaiting1";
            this.picBoxWaiting1.Size = new System.Drawing.Size(50, 50);
            this.picBoxWaiting1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxWaiting1.TabIndex = 225;
            this.picBoxWaiting1.TabStop = false;
            this.picBoxWaiting1.UseWaitCursor = true;
            this.picBoxWaiting1.Visible = false;
            // 
            // lblServerIp
            // 
            this.lblServerIp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblServerIp.AutoSize = true;
            this.lblServerIp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblServerIp.Location = new System.Drawing.Point(175, 22);
            this.lblServerIp.Name = "lblServerIp";
            this.lblServerIp.Size = new System.Drawing.Size(76, 21);
            this.lblServerIp.TabIndex = 10;
            this.lblServerIp.Text = "127.0.0.1";
            this.lblServerIp.UseWaitCursor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(32, 83);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 21);
            this.label3.TabIndex = 7;
            this.label3.Text = "本机角色：";
            this.label3.UseWaitCursor = true;
            // 
            // thcSyncSaleType
            // 
            this.thcSyncSaleType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.thcSyncSaleType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.thcSyncSaleType.CurBar = null;
            this.thcSyncSaleType.DefaultIndex = 0;
            this.thcSyncSaleType.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(134)));
            this.thcSyncSaleType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcSyncSaleType.ItemFillMode = Microsoft.WinControls.Default.TabHeader.ItemFillMode.Fill;
            tabHeaderData1.Data = null;
            tabHeaderData1.Form = null;
            tabHeaderData1.Icon = null;
            tabHeaderData1.IsCanClose = true;
            tabHeaderData1.LinkCtrl = null;
            tabHeaderData1.LinkNode = null;
            tabHeaderData1.LinkParentNode = null;
            tabHeaderData1.Name = "header0";
            tabHeaderData1.Tag = null;
            tabHeaderData1.Text = "主收银";
            tabHeaderData2.Data = null;
            tabHeaderData2.Form = null;
            tabHeaderData2.Icon = null;
            tabHeaderData2.IsCanClose = true;
            tabHeaderData2.LinkCtrl = null;
            tabHeaderData2.LinkNode = null;
            tabHeaderData2.LinkParentNode = null;
            tabHeaderData2.Name = "header0";
            tabHeaderData2.Tag = null;
            tabHeaderData2.Text = "副收银";
            this.thcSyncSaleType.Items.Add(tabHeaderData1);
            this.thcSyncSaleType.Items.Add(tabHeaderData2);
            this.thcSyncSaleType.ItemWidth = 100;
            this.thcSyncSaleType.LastIndex = -100;
            this.thcSyncSaleType.Location = new System.Drawing.Point(139, 72);
            this.thcSyncSaleType.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            tabHeaderMarkData1.BackColor = System.Drawing.Color.Green;
            tabHeaderMarkData1.Font = new System.Drawing.Font("Arial", 9F);
            tabHeaderMarkData1.ForeColor = System.Drawing.Color.White;
            tabHeaderMarkData1.IndentX = 30;
            tabHeaderMarkData1.IndentY = 30;
            tabHeaderMarkData1.LinkCtrl = null;
            tabHeaderMarkData1.TextOffsetX = 12;
            tabHeaderMarkData1.TextOffsetY = 3;
            this.thcSyncSaleType.MarkData = tabHeaderMarkData1;
            this.thcSyncSaleType.Name = "thcSyncSaleType";
            this.thcSyncSaleType.Padding = new System.Windows.Forms.Padding(1);
            this.thcSyncSaleType.SelectedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.thcSyncSaleType.SelectedForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.thcSyncSaleType.Size = new System.Drawing.Size(303, 44);
            this.thcSyncSaleType.TabIndex = 4;
            this.thcSyncSaleType.ItemClick += new System.EventHandler(this.tabsHeader_itemClick);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelRemoteServerIp);
            this.panel2.Controls.Add(this.picBoxWaiting2);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Location = new System.Drawing.Point(32, 138);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(410, 107);
            this.panel2.TabIndex = 59;
            // 
            // panelRemoteServerIp
            // 
            this.panelRemoteServerIp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRemoteServerIp.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRemoteServerIp.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.panelRemoteServerIp.ArrowHeight = 0;
            this.panelRemoteServerIp.ArrowOffset = 50;
            this.panelRemoteServerIp.ArrowWidth = 0;
            this.panelRemoteServerIp.BackColor = System.Drawing.Color.White;
            this.panelRemoteServerIp.BorderColor = System.Drawing.Color.Gainsboro;
            this.panelRemoteServerIp.BottomBorderIndent = 0;
            this.panelRemoteServerIp.Controls.Add(this.keyBoardRemoteServerIp);
            this.panelRemoteServerIp.Controls.Add(this.txtRemoteServerIp);
            this.panelRemoteServerIp.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelRemoteServerIp.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.panelRemoteServerIp.ForeColor = System.Drawing.Color.Black;
            this.panelRemoteServerIp.HeaderBackColor = System.Drawing.Color.Empty;
            this.panelRemoteServerIp.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.panelRemoteServerIp.HeaderBottomLineOffsetWidth = 0;
            this.panelRemoteServerIp.HeaderBottomLineOffsetX = 0;
            this.panelRemoteServerIp.HeaderBottomLineOffsetY = 0;
            this.panelRemoteServerIp.HeaderBottomLineVisible = false;
            this.panelRemoteServerIp.HeaderHeight = 0;
            this.panelRemoteServerIp.HeaderWidth = 0;
            this.panelRemoteServerIp.IsHideBottomBorder = false;
            this.panelRemoteServerIp.IsHideLeftBorder = false;
            this.panelRemoteServerIp.IsHideRightBorder = false;
            this.panelRemoteServerIp.IsHideTopBorder = false;
            this.panelRemoteServerIp.IsIgnoreBorder = false;
            this.panelRemoteServerIp.IsIgnoreFillHeaderBackColor = false;
            this.panelRemoteServerIp.LeftBorderIndent = 0;
            this.panelRemoteServerIp.Location = new System.Drawing.Point(109, 8);
            this.panelRemoteServerIp.Margin = new System.Windows.Forms.Padding(0);
            this.panelRemoteServerIp.Name = "panelRemoteServerIp";
            this.panelRemoteServerIp.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.panelRemoteServerIp.Radius = 16;
            this.panelRemoteServerIp.RightBorderIndent = 0;
            this.panelRemoteServerIp.ShadowColor = System.Drawing.Color.Empty;
            this.panelRemoteServerIp.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.panelRemoteServerIp.ShadowWidth = 0;
            this.panelRemoteServerIp.Size = new System.Drawing.Size(300, 46);
            this.panelRemoteServerIp.TabIndex = 226;
            this.panelRemoteServerIp.Tag = "1000";
            // 
            // keyBoardRemoteServerIp
            // 
            this.keyBoardRemoteServerIp.BackColor = System.Drawing.Color.White;
            this.keyBoardRemoteServerIp.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.keyboardn;
            this.keyBoardRemoteServerIp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoardRemoteServerIp.BorderColor = System.Drawing.Color.Transparent;
            this.keyBoardRemoteServerIp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.keyBoardRemoteServerIp.IsDisabledHideKey = false;
            this.keyBoardRemoteServerIp.IsEnterAsTab = false;
            this.keyBoardRemoteServerIp.IsFocused = false;
            this.keyBoardRemoteServerIp.IsSelectTextWhenEnter = false;
            this.keyBoardRemoteServerIp.KeyBackColor = System.Drawing.Color.White;
            this.keyBoardRemoteServerIp.KeyBoardBackColor = System.Drawing.Color.White;
            this.keyBoardRemoteServerIp.KeyboardOffsetX = -400;
            this.keyBoardRemoteServerIp.KeyboardOffsetY = 10;
            this.keyBoardRemoteServerIp.KeyboardPadding = new System.Windows.Forms.Padding(2);
            this.keyBoardRemoteServerIp.KeyBoardSize = new System.Drawing.Size(1000, 250);
            this.keyBoardRemoteServerIp.KeyBoardType = Microsoft.WinControls.Default.KeyBoard.KeyBoarType.Full;
            this.keyBoardRemoteServerIp.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardRemoteServerIp.KeyBorderIndent = 2;
            this.keyBoardRemoteServerIp.KeyBorderRadius = 16;
            this.keyBoardRemoteServerIp.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoardRemoteServerIp.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoardRemoteServerIp.KeyConfirmForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.keyBoardRemoteServerIp.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Fill;
            this.keyBoardRemoteServerIp.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoardRemoteServerIp.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoardRemoteServerIp.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardRemoteServerIp.KeyFont = new System.Drawing.Font("微软雅黑", 20F);
            this.keyBoardRemoteServerIp.KeyForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.keyBoardRemoteServerIp.KeyMoneyBackColor = System.Drawing.Color.Empty;
            this.keyBoardRemoteServerIp.KeyMoneyForeColor = System.Drawing.Color.White;
            this.keyBoardRemoteServerIp.KeyMoneyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Fill;
            this.keyBoardRemoteServerIp.KeySpace = 2;
            this.keyBoardRemoteServerIp.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Normal;
            this.keyBoardRemoteServerIp.LinkControl = null;
            this.keyBoardRemoteServerIp.Location = new System.Drawing.Point(262, 8);
            this.keyBoardRemoteServerIp.LocationReferForm = null;
            this.keyBoardRemoteServerIp.Margin = new System.Windows.Forms.Padding(103, 150, 103, 150);
            this.keyBoardRemoteServerIp.Name = "keyBoardRemoteServerIp";
            this.keyBoardRemoteServerIp.Radius = 8;
            this.keyBoardRemoteServerIp.Size = new System.Drawing.Size(30, 29);
            this.keyBoardRemoteServerIp.TabIndex = 1;
            this.keyBoardRemoteServerIp.TabStop = false;
            // 
            // txtRemoteServerIp
            // 
            this.txtRemoteServerIp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRemoteServerIp.BackColor = System.Drawing.Color.White;
            this.txtRemoteServerIp.BorderColor = System.Drawing.Color.White;
            this.txtRemoteServerIp.CausesValidation = false;
            this.txtRemoteServerIp.ClearButtonClickWidth = 40;
            this.txtRemoteServerIp.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.txtRemoteServerIp.ClearButtonOffsetX = -12;
            this.txtRemoteServerIp.ClearButtonOffsetY = -1;
            this.txtRemoteServerIp.ClearButtonSize = 9;
            this.txtRemoteServerIp.Cursor = System.Windows.Forms.Cursors.Default;
            this.txtRemoteServerIp.CustomPadding = new System.Windows.Forms.Padding(10, 2, 2, 0);
            this.txtRemoteServerIp.DecimalPlaces = 0;
            this.txtRemoteServerIp.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRemoteServerIp.ForeColor = System.Drawing.Color.Black;
            this.txtRemoteServerIp.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtRemoteServerIp.IsAutoModifyEmptyToZero = true;
            this.txtRemoteServerIp.IsInputOnlyInputChinese = false;
            this.txtRemoteServerIp.IsOnlyInputNumeric = false;
            this.txtRemoteServerIp.IsSelectTextWhenEnter = true;
            this.txtRemoteServerIp.IsShowClearButton = false;
            this.txtRemoteServerIp.IsShowZero = false;
            this.txtRemoteServerIp.IsTrimTailZero = false;
            this.txtRemoteServerIp.KeyBoardIcon = null;
            this.txtRemoteServerIp.Location = new System.Drawing.Point(5, 2);
            this.txtRemoteServerIp.Margin = new System.Windows.Forms.Padding(0);
            this.txtRemoteServerIp.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtRemoteServerIp.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtRemoteServerIp.Name = "txtRemoteServerIp";
            this.txtRemoteServerIp.Padding = new System.Windows.Forms.Padding(10, 10, 3, 10);
            this.txtRemoteServerIp.Radius = 16;
            this.txtRemoteServerIp.Size = new System.Drawing.Size(244, 41);
            this.txtRemoteServerIp.TabIndex = 0;
            this.txtRemoteServerIp.Tag = "0";
            this.txtRemoteServerIp.Tail = "";
            this.txtRemoteServerIp.TailOffsetX = 0;
            this.txtRemoteServerIp.TailOffsetY = 0;
            this.txtRemoteServerIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // picBoxWaiting2
            // 
            this.picBoxWaiting2.BackColor = System.Drawing.Color.Transparent;
            this.picBoxWaiting2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.picBoxWaiting2.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.picBoxWaiting2.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.waiting;
            this.picBoxWaiting2.Location = new System.Drawing.Point(178, 39);
            this.picBoxWaiting2.Name = "picBoxWaiting2";
            this.picBoxWaiting2.Size = new System.Drawing.Size(50, 50);
            this.picBoxWaiting2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxWaiting2.TabIndex = 226;
            this.picBoxWaiting2.TabStop = false;
            this.picBoxWaiting2.UseWaitCursor = true;
            this.picBoxWaiting2.Visible = false;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(3, 20);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(89, 21);
            this.label10.TabIndex = 8;
            this.label10.Text = "主收银IP：";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // FrmDataSynchronization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(489, 456);
            this.Controls.Add(this.panelEx4);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDataSynchronization";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmDataSynchronization";
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyDown);
            this.panelEx4.ResumeLayout(false);
            this.panelEx4.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWaiting1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panelRemoteServerIp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picBoxWaiting2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx panelEx4;
        private Microsoft.WinControls.Default.TabHeader.TabHeaderControl thcSyncSaleType;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblServerIp;
        private System.Windows.Forms.Label label4;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnEnabled;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.PictureBox picBoxWaiting1;
        private System.Windows.Forms.PictureBox picBoxWaiting2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;
        private Microsoft.WinControls.Default.PanelEx panelRemoteServerIp;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardIcon keyBoardRemoteServerIp;
        private Microsoft.WinControls.Default.TextBoxUC txtRemoteServerIp;
    }
}
