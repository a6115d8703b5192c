using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.SellOff.Index.ViewChoose
{
    partial class ChooseView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 区域二
        /// </summary>
        private Microsoft.WinControls.Default.PanelEx areaMiddle;
        /// <summary>
        /// 区域右侧
        /// </summary>
        private Panel areaRight;
        /// <summary>
        /// 区域左侧
        /// </summary>
        private Panel areaLeft;
        /// <summary>
        /// 分割线
        /// </summary>
        private Microsoft.WinControls.LineSpeator spLine;
        /// <summary>
        /// 分割线
        /// </summary>
        private Microsoft.WinControls.LineSpeator lineTop;

        private void InitializeComponent()
        {
            areaMiddle = new Microsoft.WinControls.Default.PanelEx();
            areaRight = new System.Windows.Forms.Panel();
            areaLeft = new System.Windows.Forms.Panel();
            spLine = new Microsoft.WinControls.LineSpeator();
            lineTop = new Microsoft.WinControls.LineSpeator();
            this.SuspendLayout();
            // 
            // areaMiddle
            // 
            this.areaMiddle.ArcAnchor = System.Windows.Forms.AnchorStyles.None;
            this.areaMiddle.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.areaMiddle.ArrowHeight = 0;
            this.areaMiddle.ArrowOffset = 50;
            this.areaMiddle.ArrowWidth = 0;
            this.areaMiddle.BackColor = System.Drawing.Color.LightGray;
            this.areaMiddle.BorderColor = System.Drawing.Color.White;
            this.areaMiddle.BottomBorderIndent = 0;
            this.areaMiddle.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.None;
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
            this.areaMiddle.LeftBorderIndent = 0;
            this.areaMiddle.Location = new System.Drawing.Point(350, 0);
            this.areaMiddle.Name = "areaMiddle";
            this.areaMiddle.Padding = new System.Windows.Forms.Padding(1);
            this.areaMiddle.Radius = 0;
            this.areaMiddle.RightBorderIndent = 0;
            this.areaMiddle.ShadowColor = System.Drawing.Color.Empty;
            this.areaMiddle.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.Bottom;
            this.areaMiddle.ShadowWidth = 0;
            this.areaMiddle.Size = new System.Drawing.Size(1, 733);
            this.areaMiddle.TabIndex = 6;
            this.areaMiddle.Visible = false;
            // 
            // areaRight
            // 
            this.areaRight.BackColor = System.Drawing.Color.FromArgb(255, 252, 225);
            this.areaRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaRight.Location = new System.Drawing.Point(353, 0);
            this.areaRight.Name = "areaRight";
            this.areaRight.Padding = new System.Windows.Forms.Padding(5);
            this.areaRight.Size = new System.Drawing.Size(750, 733);
            this.areaRight.TabIndex = 8;
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.areaLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 0);
            this.areaLeft.Margin = new System.Windows.Forms.Padding(0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Padding = new System.Windows.Forms.Padding(5);
            this.areaLeft.Size = new System.Drawing.Size(350, 733);
            this.areaLeft.TabIndex = 7;
            // 
            // spLine
            // 
            this.spLine.Direction = Microsoft.WinControls.SplitLineDirection.Vertical;
            this.spLine.Dock = System.Windows.Forms.DockStyle.Left;
            this.spLine.LineColorA = System.Drawing.Color.FromArgb(201, 201, 201);
            this.spLine.LineColorB = System.Drawing.Color.White;
            this.spLine.LinePattern = null;
            this.spLine.Location = new System.Drawing.Point(351, 0);
            this.spLine.Name = "spLine";
            this.spLine.OffsetLength = 0;
            this.spLine.ShadowColor = System.Drawing.Color.Empty;
            this.spLine.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.spLine.ShadowWidth = 0;
            this.spLine.Size = new System.Drawing.Size(2, 733);
            this.spLine.TabIndex = 20;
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
            this.lineTop.Size = new System.Drawing.Size(1038, 2);
            this.lineTop.TabIndex = 13;
            // 
            // ChooseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(areaRight);
            this.Controls.Add(spLine);
            this.Controls.Add(areaMiddle);
            this.Controls.Add(areaLeft);
            this.Controls.Add(lineTop);
            this.Name = "ChooseView";
            this.Size = new System.Drawing.Size(1103, 733);
            this.ResumeLayout(false);
        }
    }
}
