namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDefault.Index.ViewChoose
{
    partial class ChooseView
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.areaMiddle = new Microsoft.WinControls.Default.PanelEx();
            this.areaRight = new Microsoft.WinControls.Default.PanelEx();
            this.areaLeft = new System.Windows.Forms.Panel();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.SuspendLayout();
            // 
            // areaMiddle
            // 
            this.areaMiddle.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.areaMiddle.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Center;
            this.areaMiddle.ArrowHeight = 0;
            this.areaMiddle.ArrowOffset = 50;
            this.areaMiddle.ArrowWidth = 0;
            this.areaMiddle.BackColor = System.Drawing.Color.LightGray;
            this.areaMiddle.BorderColor = System.Drawing.Color.White;
            this.areaMiddle.BottomBorderIndent = 0;
            this.areaMiddle.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.DefaultMenuStyle;
            this.areaMiddle.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaMiddle.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaMiddle.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaMiddle.HeaderBottomLineOffsetWidth = 0;
            this.areaMiddle.HeaderBottomLineOffsetX = 0;
            this.areaMiddle.HeaderBottomLineOffsetY = 0;
            this.areaMiddle.HeaderBottomLineVisible = false;
            this.areaMiddle.HeaderHeight = 0;
            this.areaMiddle.HeaderWidth = 0;
            this.areaMiddle.IsHideBottomBorder = false;
            this.areaMiddle.IsHideLeftBorder = false;
            this.areaMiddle.IsHideRightBorder = false;
            this.areaMiddle.IsHideTopBorder = false;
            this.areaMiddle.IsIgnoreBorder = false;
            this.areaMiddle.IsIgnoreFillHeaderBackColor = false;
            this.areaMiddle.LeftBorderIndent = 0;
            this.areaMiddle.Location = new System.Drawing.Point(425, 2);
            this.areaMiddle.Name = "areaMiddle";
            this.areaMiddle.Padding = new System.Windows.Forms.Padding(1);
            this.areaMiddle.Radius = 0;
            this.areaMiddle.RightBorderIndent = 0;
            this.areaMiddle.ShadowColor = System.Drawing.Color.Empty;
            this.areaMiddle.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.DefaultRightDown;
            this.areaMiddle.ShadowWidth = 0;
            this.areaMiddle.Size = new System.Drawing.Size(1, 731);
            this.areaMiddle.TabIndex = 6;
            this.areaMiddle.Visible = false;
            // 
            // areaRight
            // 
            this.areaRight.ArcAnchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.areaRight.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.Center;
            this.areaRight.ArrowHeight = 13;
            this.areaRight.ArrowOffset = 50;
            this.areaRight.ArrowWidth = 20;
            this.areaRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.areaRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaRight.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.areaRight.BottomBorderIndent = 0;
            this.areaRight.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.DefaultMainArea;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.HeaderBackColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.areaRight.HeaderBottomLineOffsetWidth = 0;
            this.areaRight.HeaderBottomLineOffsetX = 0;
            this.areaRight.HeaderBottomLineOffsetY = 0;
            this.areaRight.HeaderBottomLineVisible = false;
            this.areaRight.HeaderHeight = 0;
            this.areaRight.HeaderWidth = 0;
            this.areaRight.IsHideBottomBorder = false;
            this.areaRight.IsHideLeftBorder = false;
            this.areaRight.IsHideRightBorder = false;
            this.areaRight.IsHideTopBorder = true;
            this.areaRight.IsIgnoreBorder = false;
            this.areaRight.IsIgnoreFillHeaderBackColor = false;
            this.areaRight.LeftBorderIndent = 0;
            this.areaRight.Location = new System.Drawing.Point(426, 2);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(2, 8, 3, 3);
            this.areaRight.Radius = 0;
            this.areaRight.RightBorderIndent = 0;
            this.areaRight.ShadowColor = System.Drawing.Color.Empty;
            this.areaRight.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.DefaultRightDown;
            this.areaRight.ShadowWidth = 0;
            this.areaRight.Size = new System.Drawing.Size(677, 731);
            this.areaRight.TabIndex = 8;
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.areaLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 2);
            this.areaLeft.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(8, 8, 8, 2);
            this.areaLeft.Size = new System.Drawing.Size(425, 731);
            this.areaLeft.TabIndex = 7;
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(1103, 2);
            this.lineTop.TabIndex = 13;
            // 
            // ChooseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.areaRight);
            this.Controls.Add(this.areaMiddle);
            this.Controls.Add(this.areaLeft);
            this.Controls.Add(this.lineTop);
            this.Name = "ChooseView";
            this.Size = new System.Drawing.Size(1103, 733);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel areaLeft;
        private Microsoft.WinControls.LineSpeator lineTop;
        public Microsoft.WinControls.Default.PanelEx areaRight;
        private Microsoft.WinControls.Default.PanelEx areaMiddle;
     
    }
}
