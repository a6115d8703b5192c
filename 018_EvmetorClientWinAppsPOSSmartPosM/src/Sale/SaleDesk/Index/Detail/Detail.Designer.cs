namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.Index.Detail
{
    partial class Detail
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.areaLeft_bd = new System.Windows.Forms.Panel();
            this.areaLeft_hd = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.bannerWork.SuspendLayout();
            this.areaLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 50;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.RoundRect;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.White;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Silver;
            this.bannerWork.HeaderBottomLineOffsetWidth = 0;
            this.bannerWork.HeaderBottomLineOffsetX = 0;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderBottomLineVisible = false;
            this.bannerWork.HeaderHeight = 111;
            this.bannerWork.HeaderWidth = 10;
            this.bannerWork.IsHideBottomBorder = false;
            this.bannerWork.IsHideLeftBorder = false;
            this.bannerWork.IsHideRightBorder = false;
            this.bannerWork.IsHideTopBorder = false;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.IsIgnoreFillHeaderBackColor = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(5, 5);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(2, 2, 3, 2);
            this.bannerWork.Radius = 12;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(429, 639);
            this.bannerWork.TabIndex = 6;
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.Color.WhiteSmoke;
            this.areaLeft.Controls.Add(this.areaLeft_bd);
            this.areaLeft.Controls.Add(this.areaLeft_hd);
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaLeft.Location = new System.Drawing.Point(2, 2);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(334, 635);
            this.areaLeft.TabIndex = 6;
            // 
            // areaLeft_bd
            // 
            this.areaLeft_bd.BackColor = System.Drawing.Color.White;
            this.areaLeft_bd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaLeft_bd.Location = new System.Drawing.Point(0, 115);
            this.areaLeft_bd.Name = "areaLeft_bd";
            this.areaLeft_bd.Padding = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.areaLeft_bd.Size = new System.Drawing.Size(334, 520);
            this.areaLeft_bd.TabIndex = 3;
            // 
            // areaLeft_hd
            // 
            this.areaLeft_hd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(232)))), ((int)(((byte)(233)))), ((int)(((byte)(238)))));
            this.areaLeft_hd.Dock = System.Windows.Forms.DockStyle.Top;
            this.areaLeft_hd.Location = new System.Drawing.Point(0, 0);
            this.areaLeft_hd.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft_hd.Name = "areaLeft_hd";
            this.areaLeft_hd.Size = new System.Drawing.Size(334, 115);
            this.areaLeft_hd.TabIndex = 2;
            // 
            // areaRight
            // 
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.areaRight.Location = new System.Drawing.Point(336, 2);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(90, 635);
            this.areaRight.TabIndex = 7;
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.White;
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(5, 644);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Padding = new System.Windows.Forms.Padding(2, 0, 2, 5);
            this.bannerFooter.Size = new System.Drawing.Size(429, 70);
            this.bannerFooter.TabIndex = 7;
            // 
            // Detail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Detail";
            this.Padding = new System.Windows.Forms.Padding(5, 5, 2, 0);
            this.Size = new System.Drawing.Size(436, 714);
            this.bannerWork.ResumeLayout(false);
            this.areaLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel areaLeft_bd;
        public System.Windows.Forms.Panel areaLeft_hd;
        private System.Windows.Forms.Panel areaRight;
        private System.Windows.Forms.Panel bannerFooter;
    }
}
