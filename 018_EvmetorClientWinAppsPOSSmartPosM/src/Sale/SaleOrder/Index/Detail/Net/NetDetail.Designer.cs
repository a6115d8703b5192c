namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleOrder.Index.Detail.Net

{
    partial class NetDetail
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Microsoft.WinControls.Default.PanelEx bannerWork;
        private System.Windows.Forms.Panel bannerFooter;
        private System.Windows.Forms.Panel icc;
        private System.Windows.Forms.TableLayoutPanel tblPage;
        private System.Windows.Forms.Label spLineBottom;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrevious;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnNext;
        private System.Windows.Forms.Label sp2;
        private System.Windows.Forms.Panel bannerHeader;
        private System.Windows.Forms.Panel bannerList;
        private System.Windows.Forms.Panel bannerSummary;
        private System.Windows.Forms.Panel occ;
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerWork = new Microsoft.WinControls.Default.PanelEx();
            this.occ = new System.Windows.Forms.Panel();
            this.icc = new System.Windows.Forms.Panel();
            this.bannerSummary = new System.Windows.Forms.Panel();
            this.bannerList = new System.Windows.Forms.Panel();
            this.bannerHeader = new System.Windows.Forms.Panel();
            this.spLineBottom = new System.Windows.Forms.Label();
            this.tblPage = new System.Windows.Forms.TableLayoutPanel();
            this.sp2 = new System.Windows.Forms.Label();
            this.btnPrevious = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnNext = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.bannerFooter = new System.Windows.Forms.Panel();
            this.bannerWork.SuspendLayout();
            this.occ.SuspendLayout();
            this.icc.SuspendLayout();
            this.tblPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.bannerWork.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerWork.ArrowHeight = 0;
            this.bannerWork.ArrowOffset = 50;
            this.bannerWork.ArrowWidth = 0;
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;

            this.bannerWork.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.bannerWork.BottomBorderIndent = 0;
            this.bannerWork.Controls.Add(this.occ);
            this.bannerWork.Controls.Add(this.spLineBottom);
            this.bannerWork.Controls.Add(this.tblPage);
            this.bannerWork.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.All;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerWork.HeaderBottomLineOffsetY = 0;
            this.bannerWork.HeaderHeight = 0;
            this.bannerWork.HeaderWidth = 0;
            this.bannerWork.IsIgnoreBorder = false;
            this.bannerWork.LeftBorderIndent = 0;
            this.bannerWork.Location = new System.Drawing.Point(8, 8);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.bannerWork.Radius = 8;
            this.bannerWork.RightBorderIndent = 0;
            this.bannerWork.ShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.bannerWork.ShadowWidth = 0;
            this.bannerWork.Size = new System.Drawing.Size(414, 545);
            this.bannerWork.TabIndex = 30;
            // 
            // occ
            // 
            this.occ.Controls.Add(this.icc);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(5, 2);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(404, 490);
            this.occ.TabIndex = 49;
            // 
            // icc
            // 
            this.icc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.icc.Controls.Add(this.bannerSummary);
            this.icc.Controls.Add(this.bannerList);
            this.icc.Controls.Add(this.bannerHeader);
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(404, 490);
            this.icc.TabIndex = 30;
            // 
            // bannerSummary
            // 
            this.bannerSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSummary.Location = new System.Drawing.Point(0, 271);
            this.bannerSummary.Name = "bannerSummary";
            this.bannerSummary.Padding = new System.Windows.Forms.Padding(10, 0, 10, 5);
            this.bannerSummary.Size = new System.Drawing.Size(404, 130);
            this.bannerSummary.TabIndex = 32;
            // 
            // bannerList
            // 
            this.bannerList.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerList.Location = new System.Drawing.Point(0, 190);
            this.bannerList.Name = "bannerList";
            this.bannerList.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.bannerList.Size = new System.Drawing.Size(404, 81);
            this.bannerList.TabIndex = 31;
            // 
            // bannerHeader
            // 
            this.bannerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerHeader.Location = new System.Drawing.Point(0, 0);
            this.bannerHeader.Name = "bannerHeader";
            this.bannerHeader.Padding = new System.Windows.Forms.Padding(10, 0, 10, 10);
            this.bannerHeader.Size = new System.Drawing.Size(404, 190);
            this.bannerHeader.TabIndex = 30;
            // 
            // spLineBottom
            // 
            this.spLineBottom.BackColor = System.Drawing.Color.LightGray;
            this.spLineBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.spLineBottom.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.spLineBottom.Location = new System.Drawing.Point(5, 492);

            this.spLineBottom.Name = "spLineBottom";
            this.spLineBottom.Size = new System.Drawing.Size(404, 1);
            this.spLineBottom.TabIndex = 48;
            // 
            // tblPage
            // 
            this.tblPage.ColumnCount = 3;
            this.tblPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
            this.tblPage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblPage.Controls.Add(this.sp2, 0, 0);
            this.tblPage.Controls.Add(this.btnPrevious, 0, 0);
            this.tblPage.Controls.Add(this.btnNext, 2, 0);
            this.tblPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tblPage.Location = new System.Drawing.Point(5, 493);
            this.tblPage.Name = "tblPage";
            this.tblPage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.tblPage.RowCount = 1;
            this.tblPage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPage.Size = new System.Drawing.Size(404, 50);
            this.tblPage.TabIndex = 47;
            // 
            // sp2
            // 
            this.sp2.BackColor = System.Drawing.Color.LightGray;
            this.sp2.Dock = System.Windows.Forms.DockStyle.Left;
            this.sp2.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.sp2.Location = new System.Drawing.Point(202, 5);
            this.sp2.Name = "sp2";
            this.sp2.Size = new System.Drawing.Size(1, 40);
            this.sp2.TabIndex = 49;
            // 
            // btnPrevious
            // 
            this.btnPrevious.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrevious.BackColor = System.Drawing.Color.White;
            this.btnPrevious.BorderColor = System.Drawing.Color.White;
            this.btnPrevious.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPrevious.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnPrevious.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnPrevious.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnPrevious.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnPrevious.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.FocusBackColor = System.Drawing.Color.White;
            this.btnPrevious.FocusBorderColor = System.Drawing.Color.White;
            this.btnPrevious.FocusForeColor = System.Drawing.Color.Silver;
            this.btnPrevious.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.btnPrevious.Location = new System.Drawing.Point(5, 5);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnPrevious.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnPrevious.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnPrevious.MouseOverForeColor = System.Drawing.Color.White;
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Radius = 8;
            this.btnPrevious.Size = new System.Drawing.Size(189, 40);
            this.btnPrevious.TabIndex = 31;
            this.btnPrevious.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPrevious.TextOffsetX = 0;
            this.btnPrevious.TextOffsetY = 1;
            this.btnPrevious.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnPrevious.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnPrevious.Tip.Count = 0;
            this.btnPrevious.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnPrevious.Tip.ForeColor = System.Drawing.Color.White;
            this.btnPrevious.Tip.OffsetY = 0;
            this.btnPrevious.Tip.OffseX = 0;
            this.btnPrevious.Tip.Radius = 8;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.buttons_click);
            // 
            // btnNext
            // 
            this.btnNext.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNext.BackColor = System.Drawing.Color.White;
            this.btnNext.BorderColor = System.Drawing.Color.White;
            this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnNext.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.btnNext.DisabledBorderColor = System.Drawing.Color.White;
            this.btnNext.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnNext.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnNext.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.FocusBackColor = System.Drawing.Color.White;
            this.btnNext.FocusBorderColor = System.Drawing.Color.White;
            this.btnNext.FocusForeColor = System.Drawing.Color.Silver;
            this.btnNext.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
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
            this.btnNext.Location = new System.Drawing.Point(209, 5);
            this.btnNext.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.btnNext.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnNext.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnNext.MouseOverForeColor = System.Drawing.Color.White;
            this.btnNext.Name = "btnNext";
            this.btnNext.Radius = 8;
            this.btnNext.Size = new System.Drawing.Size(190, 40);
            this.btnNext.TabIndex = 32;
            this.btnNext.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnNext.TextOffsetX = 2;
            this.btnNext.TextOffsetY = 1;
            this.btnNext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnNext.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnNext.Tip.Count = 0;
            this.btnNext.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnNext.Tip.ForeColor = System.Drawing.Color.White;
            this.btnNext.Tip.OffsetY = 0;
            this.btnNext.Tip.OffseX = 0;
            this.btnNext.Tip.Radius = 8;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.buttons_click);
            // 
            // bannerFooter
            // 
            this.bannerFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.bannerFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bannerFooter.Location = new System.Drawing.Point(8, 553);
            this.bannerFooter.Name = "bannerFooter";
            this.bannerFooter.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.bannerFooter.Size = new System.Drawing.Size(414, 75);
            this.bannerFooter.TabIndex = 31;
            // 
            // NetDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.bannerWork);
            this.Controls.Add(this.bannerFooter);
            this.Name = "NetDetail";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.Size = new System.Drawing.Size(430, 636);
            this.bannerWork.ResumeLayout(false);
            this.occ.ResumeLayout(false);
            this.icc.ResumeLayout(false);
            this.tblPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
