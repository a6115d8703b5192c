namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.WineStorage.Home
{
    partial class FrmWineStorage
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        public System.Windows.Forms.Panel bannerWork;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Panel line;
        private Microsoft.WinControls.LineSpeator lineTop;
        private System.Windows.Forms.Label lblCaption;
        private Microsoft.WinControls.Default.PanelEx panel1;
        private Report.Common.BlinkBrowser blinkBrowser1;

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
            this.components = new System.ComponentModel.Container();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.line = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.panel1 = new Microsoft.WinControls.Default.PanelEx();
            this.blinkBrowser1 = new Report.Common.BlinkBrowser();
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
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.Both;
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
            this.lblCaption.Text = "酒水寄存";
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
            this.panel1.Controls.Add(this.blinkBrowser1);
            this.panel1.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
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
            this.panel1.Location = new System.Drawing.Point(3, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(1);
            this.panel1.Radius = 10;
            this.panel1.RightBorderIndent = 0;
            this.panel1.ShadowColor = System.Drawing.Color.Empty;
            this.panel1.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Top;
            this.panel1.ShadowWidth = 0;
            this.panel1.Size = new System.Drawing.Size(1019, 643);
            this.panel1.TabIndex = 59;
            // 
            // blinkBrowser1
            // 
            this.blinkBrowser1._ZoomFactor = 0F;
            this.blinkBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blinkBrowser1.HTML = "";
            this.blinkBrowser1.Location = new System.Drawing.Point(1, 1);
            this.blinkBrowser1.Name = "blinkBrowser1";
            this.blinkBrowser1.Size = new System.Drawing.Size(1017, 641);
            this.blinkBrowser1.TabIndex = 0;
            this.blinkBrowser1.Text = "blinkBrowser1";
            this.blinkBrowser1.Url = "";
            this.blinkBrowser1.ZoomFactor = 0F;
            // 
            // FrmWineStorage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1022, 695);
            this.Controls.Add(this.bannerTop);
            this.Controls.Add(this.bannerWork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmWineStorage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmDeskSub_Subscribe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
