using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Body;
using Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Common.Top;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Designer.DeskSub.Home {
    partial class FrmDeskSub_Subscribe {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.bannerTop = new System.Windows.Forms.Panel();
            this.btnReturn = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.btnFunction = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.line = new System.Windows.Forms.Panel();
            this.lblCaption = new System.Windows.Forms.Label();
            this.bannerWork = new System.Windows.Forms.Panel();
            this.areaDeskList = new System.Windows.Forms.Panel();
            this.deskBody = new Microsoft.WinControls.Default.PanelEx();
            this.TimeSelectTop = new System.Windows.Forms.Panel();
            this.areaDetail = new System.Windows.Forms.Panel();
            this.bannerTop.SuspendLayout();
            this.bannerWork.SuspendLayout();
            this.areaDeskList.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.bannerTop.Controls.Add(this.btnReturn);
            this.bannerTop.Controls.Add(this.btnFunction);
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
            // btnFunction
            // 
            this.btnFunction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFunction.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFunction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnFunction.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnFunction.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnFunction.CornerTip.Height = 20;
            this.btnFunction.CornerTip.MinValue = 99;
            this.btnFunction.CornerTip.OffsetY = 0;
            this.btnFunction.CornerTip.OffseX = 0;
            this.btnFunction.CornerTip.Value = 0;
            this.btnFunction.CornerTip.Width = 25;
            this.btnFunction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFunction.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnFunction.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnFunction.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnFunction.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFunction.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFunction.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.FocusForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnFunction.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnFunction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnFunction.IgnoreFocused = false;
            this.btnFunction.IgnoreMouseOver = true;
            this.btnFunction.IgnoreMouseOverOffset = false;
            this.btnFunction.Image = null;
            this.btnFunction.ImageGrayLevelWhenDisable = 60;
            this.btnFunction.ImageOffsetX = 0;
            this.btnFunction.ImageOffsetY = 0;
            this.btnFunction.IsAloneLayoutImage = false;
            this.btnFunction.IsCallMouseDownWhenEnter = true;
            this.btnFunction.IsHideVriticalBorder = false;
            this.btnFunction.IsIgnoreBrushBorder = false;
            this.btnFunction.IsIgnoreEnter = false;
            this.btnFunction.IsProcessImageWhenDisable = true;
            this.btnFunction.IsProcessTransparentBackground = true;
            this.btnFunction.IsShowTip = false;
            this.btnFunction.Location = new System.Drawing.Point(870, 3);
            this.btnFunction.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnFunction.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.btnFunction.MouseOverForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.btnFunction.Name = "btnFunction";
            this.btnFunction.Radius = 8;
            this.btnFunction.Size = new System.Drawing.Size(135, 46);
            this.btnFunction.TabIndex = 62;
            this.btnFunction.Text = "查看所有预订";
            this.btnFunction.TextOffsetX = 0;
            this.btnFunction.TextOffsetY = 0;
            this.btnFunction.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.btnFunction.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnFunction.Tip.Count = 0;
            this.btnFunction.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnFunction.Tip.ForeColor = System.Drawing.Color.White;
            this.btnFunction.Tip.OffsetY = 0;
            this.btnFunction.Tip.OffseX = 0;
            this.btnFunction.Tip.Radius = 8;
            this.btnFunction.UseVisualStyleBackColor = false;
            this.btnFunction.Click += new System.EventHandler(this.btnFunction_Click);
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
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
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
            this.lblCaption.Text = "桌台预订";
            this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // bannerWork
            // 
            this.bannerWork.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bannerWork.Controls.Add(this.areaDeskList);
            this.bannerWork.Controls.Add(this.areaDetail);
            this.bannerWork.Location = new System.Drawing.Point(0, 52);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Size = new System.Drawing.Size(1022, 643);
            this.bannerWork.TabIndex = 10;
            // 
            // areaDeskList
            // 
            this.areaDeskList.BackColor = System.Drawing.Color.White;
            this.areaDeskList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaDeskList.Controls.Add(this.deskBody);
            this.areaDeskList.Controls.Add(this.TimeSelectTop);
            this.areaDeskList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaDeskList.Location = new System.Drawing.Point(0, 0);
            this.areaDeskList.Name = "areaDeskList";
            this.areaDeskList.Padding = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.areaDeskList.Size = new System.Drawing.Size(748, 643);
            this.areaDeskList.TabIndex = 9;
            // 
            // deskBody
            // 
            this.deskBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deskBody.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.deskBody.ArrowDockStyle = Microsoft.WinControls.Common.ArrowDockStyle.None;
            this.deskBody.ArrowHeight = 0;
            this.deskBody.ArrowOffset = 50;
            this.deskBody.ArrowWidth = 0;
            this.deskBody.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(225)))));
            this.deskBody.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.deskBody.BottomBorderIndent = 0;
            this.deskBody.CustomBoderStyle = Microsoft.WinControls.Default.CustomBorderStyle.Simple;
            this.deskBody.HeaderBackColor = System.Drawing.Color.Empty;
            this.deskBody.HeaderBottomLineColor = System.Drawing.Color.Empty;
            this.deskBody.HeaderBottomLineOffsetWidth = 0;
            this.deskBody.HeaderBottomLineOffsetX = 0;
            this.deskBody.HeaderBottomLineOffsetY = 0;
            this.deskBody.HeaderBottomLineVisible = false;
            this.deskBody.HeaderHeight = 0;
            this.deskBody.HeaderWidth = 0;
            this.deskBody.IsHideBottomBorder = false;
            this.deskBody.IsHideLeftBorder = false;
            this.deskBody.IsHideRightBorder = false;
            this.deskBody.IsHideTopBorder = false;
            this.deskBody.IsIgnoreBorder = false;
            this.deskBody.IsIgnoreFillHeaderBackColor = false;
            this.deskBody.LeftBorderIndent = 0;
            this.deskBody.Location = new System.Drawing.Point(5, 69);
            this.deskBody.Margin = new System.Windows.Forms.Padding(0);
            this.deskBody.Name = "deskBody";
            this.deskBody.Padding = new System.Windows.Forms.Padding(8, 3, 8, 3);
            this.deskBody.Radius = 12;
            this.deskBody.RightBorderIndent = 0;
            this.deskBody.ShadowColor = System.Drawing.Color.Empty;
            this.deskBody.ShadowDirection = Microsoft.WinControls.Default.ShadowDirection.None;
            this.deskBody.ShadowWidth = 0;
            this.deskBody.Size = new System.Drawing.Size(737, 573);
            this.deskBody.TabIndex = 169;
            // 
            // TimeSelectTop
            // 
            this.TimeSelectTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeSelectTop.BackColor = System.Drawing.Color.White;
            this.TimeSelectTop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.TimeSelectTop.Location = new System.Drawing.Point(0, 1);
            this.TimeSelectTop.Name = "TimeSelectTop";
            this.TimeSelectTop.Padding = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.TimeSelectTop.Size = new System.Drawing.Size(748, 65);
            this.TimeSelectTop.TabIndex = 9;
            // 
            // areaDetail
            // 
            this.areaDetail.BackColor = System.Drawing.Color.White;
            this.areaDetail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.areaDetail.Dock = System.Windows.Forms.DockStyle.Right;
            this.areaDetail.Location = new System.Drawing.Point(748, 0);
            this.areaDetail.Name = "areaDetail";
            this.areaDetail.Padding = new System.Windows.Forms.Padding(0, 1, 5, 1);
            this.areaDetail.Size = new System.Drawing.Size(274, 643);
            this.areaDetail.TabIndex = 8;
            // 
            // FrmDeskSub_Subscribe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1022, 695);
            this.Controls.Add(this.bannerTop);
            this.Controls.Add(this.bannerWork);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDeskSub_Subscribe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmDeskSub_Subscribe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.FrmDeskSub_Subscribe_Shown);
            this.bannerTop.ResumeLayout(false);
            this.bannerWork.ResumeLayout(false);
            this.areaDeskList.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public DeskList deskList;//主界面
        public SubInfo subInfo;//主界面小窗口
        public SubList subList;//主界面list
        private System.Windows.Forms.Panel areaDeskList;
        private System.Windows.Forms.Panel areaDetail;
        public System.Windows.Forms.Panel bannerWork;
        public TimeSelect timeSelect;//时间选择
        private System.Windows.Forms.Panel TimeSelectTop;
        private Microsoft.WinControls.Default.PanelEx deskBody;
        private System.Windows.Forms.Panel bannerTop;
        //
        //自定义控件 
        //
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnReturn;
        private System.Windows.Forms.Panel line;
        private Microsoft.WinControls.LineSpeator lineTop;
        private System.Windows.Forms.Label lblCaption;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnFunction;
    }
}
