namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components;
        private Microsoft.WinControls.Default.PanelEx dgcc;
        public System.Windows.Forms.Panel bannerReportBody;
        private System.Windows.Forms.Panel bannerTop;
        private System.Windows.Forms.Panel bannerMain;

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
            this.bannerReportBody = new System.Windows.Forms.Panel();
            this.dgcc = new Microsoft.WinControls.Default.PanelEx();
            this.bannerTop = new System.Windows.Forms.Panel();
            this.bannerMain = new System.Windows.Forms.Panel();
            this.bannerReportBody.SuspendLayout();
            this.dgcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerReportBody
            // 
            this.bannerReportBody.Controls.Add(this.dgcc);
            this.bannerReportBody.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerReportBody.Location = new System.Drawing.Point(0, 53);
            this.bannerReportBody.Name = "bannerReportBody";
            this.bannerReportBody.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.bannerReportBody.Size = new System.Drawing.Size(950, 517);
            this.bannerReportBody.TabIndex = 3;
            // 
            // dgcc
            // 
            this.dgcc.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgcc.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.dgcc.ArrowHeight = 0;
            this.dgcc.ArrowOffset = 50;
            this.dgcc.ArrowWidth = 0;
            this.dgcc.BackColor = System.Drawing.Color.White;
            this.dgcc.BorderColor = System.Drawing.Color.Gainsboro;
            this.dgcc.BottomBorderIndent = 0;
            this.dgcc.Controls.Add(this.bannerMain);
            this.dgcc.Controls.Add(this.bannerTop);
            this.dgcc.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.dgcc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgcc.HeaderBackColor = System.Drawing.Color.Empty;
            this.dgcc.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.dgcc.HeaderBottomLineOffsetWidth = 0;
            this.dgcc.HeaderBottomLineOffsetX = 0;
            this.dgcc.HeaderBottomLineOffsetY = 0;
            this.dgcc.HeaderBottomLineVisible = false;
            this.dgcc.HeaderHeight = 0;
            this.dgcc.HeaderWidth = 0;
            this.dgcc.IsHideBottomBorder = false;
            this.dgcc.IsHideLeftBorder = false;
            this.dgcc.IsHideRightBorder = false;
            this.dgcc.IsHideTopBorder = false;
            this.dgcc.IsIgnoreBorder = false;
            this.dgcc.LeftBorderIndent = 0;
            this.dgcc.Location = new System.Drawing.Point(10, 5);
            this.dgcc.Margin = new System.Windows.Forms.Padding(0);
            this.dgcc.Name = "dgcc";
            this.dgcc.Padding = new System.Windows.Forms.Padding(2);
            this.dgcc.Radius = 12;
            this.dgcc.RightBorderIndent = 0;
            this.dgcc.ShadowColor = System.Drawing.Color.Empty;
            this.dgcc.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.dgcc.ShadowWidth = 0;
            this.dgcc.Size = new System.Drawing.Size(930, 507);
            this.dgcc.TabIndex = 168;
            // 
            // bannerTop
            // 
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(2, 2);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(926, 115);
            this.bannerTop.TabIndex = 4;
            // 
            // bannerMain
            // 
            this.bannerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerMain.Location = new System.Drawing.Point(2, 117);
            this.bannerMain.Name = "bannerMain";
            this.bannerMain.Size = new System.Drawing.Size(926, 388);
            this.bannerMain.TabIndex = 5;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(950, 570);
            this.Controls.Add(this.bannerReportBody);
            this.Name = "FrmMain";
            this.Text = "点菜";
            this.Controls.SetChildIndex(this.bannerReportBody, 0);
            this.bannerReportBody.ResumeLayout(false);
            this.dgcc.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
