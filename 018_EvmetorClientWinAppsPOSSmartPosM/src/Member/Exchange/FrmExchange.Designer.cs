namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Member.Exchange
{
    partial class FrmExchange
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Microsoft.WinControls.Base.SysLabel lblTitle;
        private System.Windows.Forms.Label lblMemberCode;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private Microsoft.WinControls.Default.TextBoxUC txtNewMemberCode;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric keyBoard;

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
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.lblTitle = new Microsoft.WinControls.Base.SysLabel();
            this.lblMemberCode = new System.Windows.Forms.Label();
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.txtNewMemberCode = new Microsoft.WinControls.Default.TextBoxUC();
            this.keyBoard = new Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.BorderColor = System.Drawing.Color.Empty;
            this.contentPanel.Controls.Add(this.keyBoard);
            this.contentPanel.Controls.Add(this.lblMemberCode);
            this.contentPanel.Controls.Add(this.btnSearch);
            this.contentPanel.Controls.Add(this.lblTitle);
            this.contentPanel.Controls.Add(this.txtNewMemberCode);
            this.contentPanel.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.contentPanel.Size = new System.Drawing.Size(443, 558);
            this.contentPanel.Controls.SetChildIndex(this.txtNewMemberCode, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblTitle, 0);
            this.contentPanel.Controls.SetChildIndex(this.btnSearch, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblMemberCode, 0);
            this.contentPanel.Controls.SetChildIndex(this.keyBoard, 0);
            // 
            // lblTitle
            // 
            this.lblTitle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblTitle.AutoSize = true;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblTitle.BorderParameters = borderParameters1;
            this.lblTitle.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.lblTitle.Format = null;
            this.lblTitle.Index = 0;
            this.lblTitle.IsCanMoveForm = false;
            this.lblTitle.Location = new System.Drawing.Point(194, 23);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(54, 28);
            this.lblTitle.TabIndex = 154;
            this.lblTitle.Text = "换卡";
            this.lblTitle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            // 
            // lblMemberCode
            // 
            this.lblMemberCode.AutoSize = true;
            this.lblMemberCode.BackColor = System.Drawing.Color.White;
            this.lblMemberCode.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemberCode.Location = new System.Drawing.Point(38, 88);
            this.lblMemberCode.Name = "lblMemberCode";
            this.lblMemberCode.Size = new System.Drawing.Size(90, 21);
            this.lblMemberCode.TabIndex = 169;
            this.lblMemberCode.Text = "新会员号：";
            // 
            // btnSearch
            // 
            this.btnSearch.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnSearch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnSearch.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnSearch.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.CornerTip.Height = 20;
            this.btnSearch.CornerTip.MinValue = 99;
            this.btnSearch.CornerTip.OffsetY = 0;
            this.btnSearch.CornerTip.OffseX = 0;
            this.btnSearch.CornerTip.Value = 0;
            this.btnSearch.CornerTip.Width = 25;
            this.btnSearch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSearch.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnSearch.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnSearch.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnSearch.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnSearch.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnSearch.FocusForeColor = System.Drawing.Color.White;
            this.btnSearch.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.IgnoreFocused = false;
            this.btnSearch.IgnoreMouseOver = true;
            this.btnSearch.IgnoreMouseOverOffset = false;
            this.btnSearch.Image = null;
            this.btnSearch.ImageGrayLevelWhenDisable = 60;
            this.btnSearch.ImageOffsetX = 6;
            this.btnSearch.ImageOffsetY = 3;
            this.btnSearch.IsAloneLayoutImage = false;
            this.btnSearch.IsCallMouseDownWhenEnter = true;
            this.btnSearch.IsHideVriticalBorder = false;
            this.btnSearch.IsIgnoreBrushBorder = false;
            this.btnSearch.IsIgnoreEnter = false;
            this.btnSearch.IsProcessImageWhenDisable = true;
            this.btnSearch.IsProcessTransparentBackground = true;
            this.btnSearch.IsShowTip = false;
            this.btnSearch.Location = new System.Drawing.Point(349, 71);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnSearch.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(108)))), ((int)(((byte)(139)))), ((int)(((byte)(211)))));
            this.btnSearch.MouseOverBorderColor = System.Drawing.Color.Empty;
            this.btnSearch.MouseOverForeColor = System.Drawing.Color.White;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Radius = 8;
            this.btnSearch.Size = new System.Drawing.Size(86, 56);
            this.btnSearch.TabIndex = 178;
            this.btnSearch.Text = "读卡";
            this.btnSearch.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnSearch.TextOffsetX = 0;
            this.btnSearch.TextOffsetY = 0;
            this.btnSearch.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnSearch.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnSearch.Tip.Count = 0;
            this.btnSearch.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnSearch.Tip.ForeColor = System.Drawing.Color.White;
            this.btnSearch.Tip.OffsetY = 0;
            this.btnSearch.Tip.OffseX = 0;
            this.btnSearch.Tip.Radius = 8;
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.buttons_click);
            // 
            // txtNewMemberCode
            // 
            this.txtNewMemberCode.BackColor = System.Drawing.Color.White;
            this.txtNewMemberCode.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtNewMemberCode.ClearButtonClickWidth = 40;
            this.txtNewMemberCode.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtNewMemberCode.ClearButtonOffsetX = -12;
            this.txtNewMemberCode.ClearButtonOffsetY = -1;
            this.txtNewMemberCode.ClearButtonSize = 12;
            this.txtNewMemberCode.CustomPadding = new System.Windows.Forms.Padding(105, 2, 2, 2);
            this.txtNewMemberCode.DecimalPlaces = 0;
            this.txtNewMemberCode.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtNewMemberCode.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtNewMemberCode.IsAutoModifyEmptyToZero = true;
            this.txtNewMemberCode.IsInputOnlyInputChinese = false;
            this.txtNewMemberCode.IsOnlyInputNumeric = true;
            this.txtNewMemberCode.IsSelectTextWhenEnter = true;
            this.txtNewMemberCode.IsShowClearButton = true;
            this.txtNewMemberCode.IsShowZero = false;
            this.txtNewMemberCode.IsTrimTailZero = false;
            this.txtNewMemberCode.KeyBoardIcon = null;
            this.txtNewMemberCode.Location = new System.Drawing.Point(25, 70);
            this.txtNewMemberCode.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtNewMemberCode.Maximum = new decimal(new int[] {
            -1530494977,
            232830,
            0,
            0});
            this.txtNewMemberCode.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtNewMemberCode.Name = "txtNewMemberCode";
            this.txtNewMemberCode.Padding = new System.Windows.Forms.Padding(105, 18, 45, 18);
            this.txtNewMemberCode.Radius = 16;
            this.txtNewMemberCode.Size = new System.Drawing.Size(320, 60);
            this.txtNewMemberCode.TabIndex = 180;
            this.txtNewMemberCode.Tail = "";
            this.txtNewMemberCode.TailOffsetX = 0;
            this.txtNewMemberCode.TailOffsetY = 0;
            this.txtNewMemberCode.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // keyBoard
            // 
            this.keyBoard.BackColor = System.Drawing.Color.White;
            this.keyBoard.Font = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyBoard.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(75)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.keyBoard.IsDisabledHideKey = false;
            this.keyBoard.IsEnterAsTab = false;
            this.keyBoard.KeyBackColor = System.Drawing.Color.White;
            this.keyBoard.KeyBoardIcon = null;
            this.keyBoard.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyBorderIndent = 2;
            this.keyBoard.KeyBorderRadius = 16;
            this.keyBoard.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyClickForeColor = System.Drawing.Color.Red;
            this.keyBoard.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.generalKeyPlacementHeight16;
            this.keyBoard.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.generalKeyPlacementWidth5;
            this.keyBoard.KeySpace = 2;
            this.keyBoard.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.generalKeyPlacement;
            this.keyBoard.LinkControl = null;
            this.keyBoard.LinkForm = null;
            this.keyBoard.Location = new System.Drawing.Point(20, 136);
            this.keyBoard.Margin = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Padding = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.keyBoard.Size = new System.Drawing.Size(418, 410);
            this.keyBoard.TabIndex = 181;
            // 
            // FrmExchange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(463, 578);
            this.IsShowCloseButton = true;
            this.Name = "FrmExchange";
            this.Text = "FrmAdd";
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
