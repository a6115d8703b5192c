namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.Common
{
    partial class SaleCart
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
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.cartbd = new System.Windows.Forms.Panel();
            this.carthd = new System.Windows.Forms.Panel();
            this.areaRight = new System.Windows.Forms.Panel();
            this.bannerWork.SuspendLayout();
            this.areaLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.White;
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(0, 641);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Padding = new System.Windows.Forms.Padding(2, 0, 2, 5);
            this.bannerFooter.Size = new System.Drawing.Size(451, 70);
            this.bannerFooter.TabIndex = 4;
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
            this.bannerWork.BorderColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.areaLeft);
            this.bannerWork.Controls.Add(this.areaRight);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Round;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Transparent;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.FromArgb(201, 201, 201);
            this.bannerWork.HeaderBottomLineOffsetWidth = 0;
            this.bannerWork.HeaderBottomLineOffsetX = 0;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderBottomLineVisible = false;
            this.bannerWork.HeaderHeight = 68;
            this.bannerWork.HeaderWidth = 10;
            this.bannerWork.IsHideBottomBorder = false;
            this.bannerWork.IsHideLeftBorder = false;
            this.bannerWork.IsHideRightBorder = false;
            this.bannerWork.IsHideTopBorder = false;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.IsIgnoreFillHeaderBackColor = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(0, 0);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(0, 1, 5, 2);
            this.bannerWork.Radius = 12;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.Empty;
            this.bannerWork.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(451, 641);
            this.bannerWork.TabIndex = 5;
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.areaLeft.Controls.Add(this.cartbd);
            this.areaLeft.Controls.Add(this.carthd);
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaLeft.Location = new System.Drawing.Point(0, 1);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(355, 638);
            this.areaLeft.TabIndex = 6;
            // 
            // cartbd
            // 
            this.cartbd.BackColor = System.Drawing.Color.White;
            this.cartbd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cartbd.Location = new System.Drawing.Point(0, 120);
            this.cartbd.Name = "cartbd";
            this.cartbd.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.cartbd.Size = new System.Drawing.Size(355, 518);
            this.cartbd.TabIndex = 3;
            // 
            // carthd
            // 
            this.carthd.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.carthd.Dock = System.Windows.Forms.DockStyle.Top;
            this.carthd.Location = new System.Drawing.Point(0, 0);
            this.carthd.Margin = new System.Windows.Forms.Padding(0);
            this.carthd.Name = "carthd";
            this.carthd.Size = new System.Drawing.Size(355, 120);
            this.carthd.TabIndex = 2;
            // 
            // areaRight
            // 
            this.areaRight.BackColor = System.Drawing.Color.White;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.areaRight.Location = new System.Drawing.Point(355, 1);
            this.areaRight.Name = "areaRight";
            this.areaRight.Size = new System.Drawing.Size(91, 638);
            this.areaRight.TabIndex = 7;
            // 
            // SaleCart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SaleCart";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.Size = new System.Drawing.Size(451, 714);
            this.bannerWork.ResumeLayout(false);
            this.areaLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel cartbd;
        private System.Windows.Forms.Panel bannerFooter;
        public System.Windows.Forms.Panel carthd;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel areaRight;
    }
}
