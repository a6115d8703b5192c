namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common
{
    partial class FrmSetBase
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
            this.basebannerTop = new System.Windows.Forms.Panel();
            this.btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.line = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.basebannerTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // basebannerTop
            // 
            this.basebannerTop.Controls.Add(this.btnReturn);
            this.basebannerTop.Controls.Add(this.line);
            this.basebannerTop.Controls.Add(this.lblCaption);
            this.basebannerTop.Controls.Add(this.lineTop);
            this.basebannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.basebannerTop.Location = new System.Drawing.Point(0, 0);
            this.basebannerTop.Name = "basebannerTop";
            this.basebannerTop.Size = new System.Drawing.Size(922, 53);
            this.basebannerTop.TabIndex = 63;
            // 
            // btnReturn
            // 
            this.btnReturn.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturn.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.BorderColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.CornerTip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReturn.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnReturn.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.CornerTip.Height = 20;
            this.btnReturn.CornerTip.MinValue = 99;
            this.btnReturn.CornerTip.OffsetY = 0;
            this.btnReturn.CornerTip.OffseX = 0;
            this.btnReturn.CornerTip.Value = 0;
            this.btnReturn.CornerTip.Width = 25;
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.DisabledBackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.btnReturn.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnReturn.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnReturn.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnReturn.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReturn.FocusBackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.FocusBorderColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.FocusForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReturn.IgnoreFocused = false;
            this.btnReturn.IgnoreMouseOver = true;
            this.btnReturn.IgnoreMouseOverOffset = false;
            this.btnReturn.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrowBack;
            this.btnReturn.ImageGrayLevelWhenDisable = 60;
            this.btnReturn.ImageOffsetX = 6;
            this.btnReturn.ImageOffsetY = 3;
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
            this.btnReturn.MouseOverBackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.MouseOverBorderColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.btnReturn.MouseOverForeColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Radius = 0;
            this.btnReturn.Size = new System.Drawing.Size(88, 50);
            this.btnReturn.TabIndex = 65;
            this.btnReturn.Text = "  返回";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReturn.TextOffsetX = 0;
            this.btnReturn.TextOffsetY = 2;
            this.btnReturn.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnReturn.Tip.BackColor = System.Drawing.Color.FromArgb(203, 72, 72);
            this.btnReturn.Tip.Count = 0;
            this.btnReturn.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnReturn.Tip.ForeColor = System.Drawing.Color.White;
            this.btnReturn.Tip.OffsetY = 0;
            this.btnReturn.Tip.OffseX = 0;
            this.btnReturn.Tip.Radius = 8;
            this.btnReturn.UseVisualStyleBackColor = false;
            this.btnReturn.Click += new System.EventHandler(this.btnBack_click);
            // 
            // line
            // 
            this.line.BackColor = System.Drawing.Color.Silver;
            this.line.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.line.Location = new System.Drawing.Point(0, 52);
            this.line.Name = "line";
            this.line.Size = new System.Drawing.Size(922, 1);
            this.line.TabIndex = 64;
            // 
            // lblCaption
            // 
            this.lblCaption.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.lblCaption.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCaption.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblCaption.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCaption.ForeColor = System.Drawing.Color.Black;
            this.lblCaption.Location = new System.Drawing.Point(0, 2);
            this.lblCaption.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.lblCaption.Name = "lblCaption";
            this.lblCaption.Size = new System.Drawing.Size(922, 51);
            this.lblCaption.TabIndex = 66;
            this.lblCaption.Text = "标题";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(201, 201, 201);
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(922, 2);
            this.lineTop.TabIndex = 13;
            // 
            // FrmSetBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(922, 595);
            this.Controls.Add(this.basebannerTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmSetBase";
            this.Text = "FrmSetBase";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.basebannerTop.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel basebannerTop;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        private System.Windows.Forms.Panel line;
        private Microsoft.WinControls.LineSpeator lineTop;
        private System.Windows.Forms.Label lblCaption;
    }
}
