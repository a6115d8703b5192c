namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Designer.FrmRpt_InSale
{
    partial class Main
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerSummary = new Microsoft.WinControls.Default.PanelEx();
            this.bannerDetail = new Microsoft.WinControls.Default.PanelEx();
            this.bannerExOperate = new Microsoft.WinControls.Default.PanelEx();
            this.bannerSummaryTitle = new Microsoft.WinControls.Default.PanelEx();
            this.txtSummary = new System.Windows.Forms.Label();
            this.bannerDetailTitle = new Microsoft.WinControls.Default.PanelEx();
            this.txtDetail = new System.Windows.Forms.Label();
            this.bannerExOperateTitle = new Microsoft.WinControls.Default.PanelEx();
            this.txtExOperate = new System.Windows.Forms.Label();
            this.bannerSummaryTitle.SuspendLayout();
            this.bannerDetailTitle.SuspendLayout();
            this.bannerExOperateTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerSummary
            // 
            this.bannerSummary.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerSummary.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSummary.ArrowHeight = 0;
            this.bannerSummary.ArrowOffset = 0;
            this.bannerSummary.ArrowWidth = 0;
            this.bannerSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerSummary.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSummary.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerSummary.BottomBorderIndent = 0;
            this.bannerSummary.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerSummary.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSummary.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSummary.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSummary.HeaderBottomLineOffsetWidth = 0;
            this.bannerSummary.HeaderBottomLineOffsetX = 0;
            this.bannerSummary.HeaderBottomLineOffsetY = 0;
            this.bannerSummary.HeaderBottomLineVisible = false;
            this.bannerSummary.HeaderHeight = 0;
            this.bannerSummary.HeaderWidth = 0;
            this.bannerSummary.IsHideBottomBorder = false;
            this.bannerSummary.IsHideLeftBorder = false;
            this.bannerSummary.IsHideRightBorder = false;
            this.bannerSummary.IsHideTopBorder = false;
            this.bannerSummary.IsIgnoreBorder = false;
            this.bannerSummary.LeftBorderIndent = 0;
            this.bannerSummary.Location = new System.Drawing.Point(0, 51);
            this.bannerSummary.Name = "bannerSummary";
            this.bannerSummary.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerSummary.Radius = 0;
            this.bannerSummary.RightBorderIndent = 0;
            this.bannerSummary.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSummary.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerSummary.ShadowWidth = 0;
            this.bannerSummary.Size = new System.Drawing.Size(825, 79);
            this.bannerSummary.TabIndex = 2;
            // 
            // bannerDetail
            // 
            this.bannerDetail.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerDetail.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerDetail.ArrowHeight = 0;
            this.bannerDetail.ArrowOffset = 0;
            this.bannerDetail.ArrowWidth = 0;
            this.bannerDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerDetail.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerDetail.BottomBorderIndent = 0;
            this.bannerDetail.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerDetail.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerDetail.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerDetail.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerDetail.HeaderBottomLineOffsetWidth = 0;
            this.bannerDetail.HeaderBottomLineOffsetX = 0;
            this.bannerDetail.HeaderBottomLineOffsetY = 0;
            this.bannerDetail.HeaderBottomLineVisible = false;
            this.bannerDetail.HeaderHeight = 0;
            this.bannerDetail.HeaderWidth = 0;
            this.bannerDetail.IsHideBottomBorder = false;
            this.bannerDetail.IsHideLeftBorder = false;
            this.bannerDetail.IsHideRightBorder = false;
            this.bannerDetail.IsHideTopBorder = false;
            this.bannerDetail.IsIgnoreBorder = false;
            this.bannerDetail.LeftBorderIndent = 0;
            this.bannerDetail.Location = new System.Drawing.Point(0, 181);
            this.bannerDetail.Name = "bannerDetail";
            this.bannerDetail.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerDetail.Radius = 0;
            this.bannerDetail.RightBorderIndent = 0;
            this.bannerDetail.ShadowColor = System.Drawing.Color.Empty;
            this.bannerDetail.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerDetail.ShadowWidth = 0;
            this.bannerDetail.Size = new System.Drawing.Size(825, 94);
            this.bannerDetail.TabIndex = 4;
            // 
            // bannerExOperate
            // 
            this.bannerExOperate.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerExOperate.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerExOperate.ArrowHeight = 0;
            this.bannerExOperate.ArrowOffset = 0;
            this.bannerExOperate.ArrowWidth = 0;
            this.bannerExOperate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerExOperate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerExOperate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerExOperate.BottomBorderIndent = 0;
            this.bannerExOperate.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerExOperate.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerExOperate.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerExOperate.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerExOperate.HeaderBottomLineOffsetWidth = 0;
            this.bannerExOperate.HeaderBottomLineOffsetX = 0;
            this.bannerExOperate.HeaderBottomLineOffsetY = 0;
            this.bannerExOperate.HeaderBottomLineVisible = false;
            this.bannerExOperate.HeaderHeight = 0;
            this.bannerExOperate.HeaderWidth = 0;
            this.bannerExOperate.IsHideBottomBorder = false;
            this.bannerExOperate.IsHideLeftBorder = false;
            this.bannerExOperate.IsHideRightBorder = false;
            this.bannerExOperate.IsHideTopBorder = false;
            this.bannerExOperate.IsIgnoreBorder = false;
            this.bannerExOperate.LeftBorderIndent = 0;
            this.bannerExOperate.Location = new System.Drawing.Point(0, 326);
            this.bannerExOperate.Name = "bannerExOperate";
            this.bannerExOperate.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerExOperate.Radius = 0;
            this.bannerExOperate.RightBorderIndent = 0;
            this.bannerExOperate.ShadowColor = System.Drawing.Color.Empty;
            this.bannerExOperate.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerExOperate.ShadowWidth = 0;
            this.bannerExOperate.Size = new System.Drawing.Size(825, 75);
            this.bannerExOperate.TabIndex = 6;
            // 
            // bannerSummaryTitle
            // 
            this.bannerSummaryTitle.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerSummaryTitle.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerSummaryTitle.ArrowHeight = 0;
            this.bannerSummaryTitle.ArrowOffset = 0;
            this.bannerSummaryTitle.ArrowWidth = 0;
            this.bannerSummaryTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerSummaryTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerSummaryTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerSummaryTitle.BottomBorderIndent = 0;
            this.bannerSummaryTitle.Controls.Add(this.txtSummary);
            this.bannerSummaryTitle.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerSummaryTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerSummaryTitle.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerSummaryTitle.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerSummaryTitle.HeaderBottomLineOffsetWidth = 0;
            this.bannerSummaryTitle.HeaderBottomLineOffsetX = 0;
            this.bannerSummaryTitle.HeaderBottomLineOffsetY = 0;
            this.bannerSummaryTitle.HeaderBottomLineVisible = false;
            this.bannerSummaryTitle.HeaderHeight = 0;
            this.bannerSummaryTitle.HeaderWidth = 0;
            this.bannerSummaryTitle.IsHideBottomBorder = false;
            this.bannerSummaryTitle.IsHideLeftBorder = false;
            this.bannerSummaryTitle.IsHideRightBorder = false;
            this.bannerSummaryTitle.IsHideTopBorder = false;
            this.bannerSummaryTitle.IsIgnoreBorder = false;
            this.bannerSummaryTitle.LeftBorderIndent = 0;
            this.bannerSummaryTitle.Location = new System.Drawing.Point(0, 0);
            this.bannerSummaryTitle.Name = "bannerSummaryTitle";
            this.bannerSummaryTitle.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerSummaryTitle.Radius = 0;
            this.bannerSummaryTitle.RightBorderIndent = 0;
            this.bannerSummaryTitle.ShadowColor = System.Drawing.Color.Empty;
            this.bannerSummaryTitle.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerSummaryTitle.ShadowWidth = 0;
            this.bannerSummaryTitle.Size = new System.Drawing.Size(825, 51);
            this.bannerSummaryTitle.TabIndex = 1;
            // 
            // txtSummary
            // 
            this.txtSummary.AutoSize = true;
            this.txtSummary.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtSummary.Location = new System.Drawing.Point(24, 16);
            this.txtSummary.Name = "txtSummary";
            this.txtSummary.Size = new System.Drawing.Size(74, 21);
            this.txtSummary.TabIndex = 166;
            this.txtSummary.Text = "营业概况";
            // 
            // bannerDetailTitle
            // 
            this.bannerDetailTitle.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerDetailTitle.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerDetailTitle.ArrowHeight = 0;
            this.bannerDetailTitle.ArrowOffset = 0;
            this.bannerDetailTitle.ArrowWidth = 0;
            this.bannerDetailTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerDetailTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerDetailTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerDetailTitle.BottomBorderIndent = 0;
            this.bannerDetailTitle.Controls.Add(this.txtDetail);
            this.bannerDetailTitle.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerDetailTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerDetailTitle.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerDetailTitle.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerDetailTitle.HeaderBottomLineOffsetWidth = 0;
            this.bannerDetailTitle.HeaderBottomLineOffsetX = 0;
            this.bannerDetailTitle.HeaderBottomLineOffsetY = 0;
            this.bannerDetailTitle.HeaderBottomLineVisible = false;
            this.bannerDetailTitle.HeaderHeight = 0;
            this.bannerDetailTitle.HeaderWidth = 0;
            this.bannerDetailTitle.IsHideBottomBorder = false;
            this.bannerDetailTitle.IsHideLeftBorder = false;
            this.bannerDetailTitle.IsHideRightBorder = false;
            this.bannerDetailTitle.IsHideTopBorder = false;
            this.bannerDetailTitle.IsIgnoreBorder = false;
            this.bannerDetailTitle.LeftBorderIndent = 0;
            this.bannerDetailTitle.Location = new System.Drawing.Point(0, 130);
            this.bannerDetailTitle.Name = "bannerDetailTitle";
            this.bannerDetailTitle.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerDetailTitle.Radius = 0;
            this.bannerDetailTitle.RightBorderIndent = 0;
            this.bannerDetailTitle.ShadowColor = System.Drawing.Color.Empty;
            this.bannerDetailTitle.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerDetailTitle.ShadowWidth = 0;
            this.bannerDetailTitle.Size = new System.Drawing.Size(825, 51);
            this.bannerDetailTitle.TabIndex = 3;
            // 
            // txtDetail
            // 
            this.txtDetail.AutoSize = true;
            this.txtDetail.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtDetail.Location = new System.Drawing.Point(24, 16);
            this.txtDetail.Name = "txtDetail";
            this.txtDetail.Size = new System.Drawing.Size(74, 21);
            this.txtDetail.TabIndex = 166;
            this.txtDetail.Text = "营业数据";
            // 
            // bannerExOperateTitle
            // 
            this.bannerExOperateTitle.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerExOperateTitle.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.bannerExOperateTitle.ArrowHeight = 0;
            this.bannerExOperateTitle.ArrowOffset = 0;
            this.bannerExOperateTitle.ArrowWidth = 0;
            this.bannerExOperateTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(248)))), ((int)(((byte)(248)))));
            this.bannerExOperateTitle.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bannerExOperateTitle.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.bannerExOperateTitle.BottomBorderIndent = 0;
            this.bannerExOperateTitle.Controls.Add(this.txtExOperate);
            this.bannerExOperateTitle.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Bottom;
            this.bannerExOperateTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerExOperateTitle.HeaderBackColor = System.Drawing.Color.Empty;
            this.bannerExOperateTitle.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.bannerExOperateTitle.HeaderBottomLineOffsetWidth = 0;
            this.bannerExOperateTitle.HeaderBottomLineOffsetX = 0;
            this.bannerExOperateTitle.HeaderBottomLineOffsetY = 0;
            this.bannerExOperateTitle.HeaderBottomLineVisible = false;
            this.bannerExOperateTitle.HeaderHeight = 0;
            this.bannerExOperateTitle.HeaderWidth = 0;
            this.bannerExOperateTitle.IsHideBottomBorder = false;
            this.bannerExOperateTitle.IsHideLeftBorder = false;
            this.bannerExOperateTitle.IsHideRightBorder = false;
            this.bannerExOperateTitle.IsHideTopBorder = false;
            this.bannerExOperateTitle.IsIgnoreBorder = false;
            this.bannerExOperateTitle.LeftBorderIndent = 0;
            this.bannerExOperateTitle.Location = new System.Drawing.Point(0, 275);
            this.bannerExOperateTitle.Name = "bannerExOperateTitle";
            this.bannerExOperateTitle.Padding = new System.Windows.Forms.Padding(3, 7, 3, 2);
            this.bannerExOperateTitle.Radius = 0;
            this.bannerExOperateTitle.RightBorderIndent = 0;
            this.bannerExOperateTitle.ShadowColor = System.Drawing.Color.Empty;
            this.bannerExOperateTitle.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.bannerExOperateTitle.ShadowWidth = 0;
            this.bannerExOperateTitle.Size = new System.Drawing.Size(825, 51);
            this.bannerExOperateTitle.TabIndex = 5;
            // 
            // txtExOperate
            // 
            this.txtExOperate.AutoSize = true;
            this.txtExOperate.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtExOperate.Location = new System.Drawing.Point(24, 16);
            this.txtExOperate.Name = "txtExOperate";
            this.txtExOperate.Size = new System.Drawing.Size(106, 21);
            this.txtExOperate.TabIndex = 166;
            this.txtExOperate.Text = "异常操作统计";
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bannerExOperate);
            this.Controls.Add(this.bannerExOperateTitle);
            this.Controls.Add(this.bannerDetail);
            this.Controls.Add(this.bannerDetailTitle);
            this.Controls.Add(this.bannerSummary);
            this.Controls.Add(this.bannerSummaryTitle);
            this.Name = "Main";
            this.Size = new System.Drawing.Size(825, 426);
            this.bannerSummaryTitle.ResumeLayout(false);
            this.bannerSummaryTitle.PerformLayout();
            this.bannerDetailTitle.ResumeLayout(false);
            this.bannerDetailTitle.PerformLayout();
            this.bannerExOperateTitle.ResumeLayout(false);
            this.bannerExOperateTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.PanelEx bannerSummary;
        private Microsoft.WinControls.Default.PanelEx bannerDetail;
        private Microsoft.WinControls.Default.PanelEx bannerExOperate;
        private Microsoft.WinControls.Default.PanelEx bannerSummaryTitle;
        private System.Windows.Forms.Label txtSummary;
        private Microsoft.WinControls.Default.PanelEx bannerDetailTitle;
        private System.Windows.Forms.Label txtDetail;
        private Microsoft.WinControls.Default.PanelEx bannerExOperateTitle;
        private System.Windows.Forms.Label txtExOperate;


    }
}
