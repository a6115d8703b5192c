namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Sale.SaleDesk.OpenDesk
{
    partial class FrmOpen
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.lblPrompt = new Microsoft.WinControls.Base.SysLabel();
            this.flash = new Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel();
            this.cc = new System.Windows.Forms.Panel();
            this.btnAdd = new Microsoft.WinControls.Default.Buttons.ButtonEx();
            this.lblAmount = new System.Windows.Forms.Label();
            this.txtConsumer = new Microsoft.WinControls.Default.TextBoxUC();
            this.lblDesks = new System.Windows.Forms.Label();
            this.txtDesks = new Microsoft.WinControls.Default.TextBoxUC();
            this.keyBoard = new Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric();
            this.contentPanel.SuspendLayout();
            this.cc.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.cc);
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Size = new System.Drawing.Size(403, 577);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.lblPrompt, 0);
            this.contentPanel.Controls.SetChildIndex(this.cc, 0);
            // 
            // lblPrompt
            // 
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblPrompt.BorderParameters = borderParameters1;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.ForeColor = System.Drawing.Color.Gray;
            this.lblPrompt.Format = null;
            this.lblPrompt.Index = 0;
            this.lblPrompt.IsCanMoveForm = true;
            this.lblPrompt.Location = new System.Drawing.Point(51, 11);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(280, 37);
            this.lblPrompt.TabIndex = 91;
            this.lblPrompt.Text = "设置人数、加台";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblPrompt.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
            // 
            // flash
            // 
            this.flash.BackColor = System.Drawing.Color.White;
            this.flash.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.flash.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.flash.IsApplyArcStyle = false;
            this.flash.IsAutoSize = false;
            this.flash.IsDynamicShow = true;
            this.flash.IsShowClose = false;
            this.flash.IsShowIcon = false;
            this.flash.Location = new System.Drawing.Point(17, 493);
            this.flash.Margin = new System.Windows.Forms.Padding(5);
            this.flash.Name = "flash";
            this.flash.Size = new System.Drawing.Size(50, 30);
            this.flash.TabIndex = 98;
            this.flash.Visible = false;
            // 
            // cc
            // 
            this.cc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cc.Controls.Add(this.btnAdd);
            this.cc.Controls.Add(this.lblAmount);
            this.cc.Controls.Add(this.txtConsumer);
            this.cc.Controls.Add(this.lblDesks);
            this.cc.Controls.Add(this.txtDesks);
            this.cc.Controls.Add(this.keyBoard);
            this.cc.Controls.Add(this.flash);
            this.cc.Location = new System.Drawing.Point(5, 51);
            this.cc.Name = "cc";
            this.cc.Size = new System.Drawing.Size(393, 521);
            this.cc.TabIndex = 201;
            // 
            // btnAdd
            // 
            this.btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.ArcAnchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.CornerTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAdd.CornerTip.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.btnAdd.CornerTip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.CornerTip.Height = 20;
            this.btnAdd.CornerTip.MinValue = 99;
            this.btnAdd.CornerTip.OffsetY = 0;
            this.btnAdd.CornerTip.OffseX = 0;
            this.btnAdd.CornerTip.Value = 0;
            this.btnAdd.CornerTip.Width = 25;
            this.btnAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAdd.DisabledBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.btnAdd.DisabledBorderColor = System.Drawing.Color.Silver;
            this.btnAdd.DisableForeColor = System.Drawing.SystemColors.GrayText;
            this.btnAdd.FaltStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.FocusBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.FocusForeColor = System.Drawing.Color.White;
            this.btnAdd.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAdd.ForeColor = System.Drawing.Color.White;
            this.btnAdd.IgnoreFocused = false;
            this.btnAdd.IgnoreMouseOver = true;
            this.btnAdd.IgnoreMouseOverOffset = false;
            this.btnAdd.Image = null;
            this.btnAdd.ImageGrayLevelWhenDisable = 60;
            this.btnAdd.ImageOffsetX = 6;
            this.btnAdd.ImageOffsetY = 3;
            this.btnAdd.IsAloneLayoutImage = false;
            this.btnAdd.IsCallMouseDownWhenEnter = true;
            this.btnAdd.IsHideVriticalBorder = false;
            this.btnAdd.IsIgnoreBrushBorder = false;
            this.btnAdd.IsIgnoreEnter = false;
            this.btnAdd.IsProcessImageWhenDisable = true;
            this.btnAdd.IsProcessTransparentBackground = true;
            this.btnAdd.IsShowTip = false;
            this.btnAdd.Location = new System.Drawing.Point(296, 77);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(5, 0, 3, 0);
            this.btnAdd.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.MouseOverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(89)))));
            this.btnAdd.MouseOverForeColor = System.Drawing.Color.White;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Radius = 16;
            this.btnAdd.Size = new System.Drawing.Size(81, 52);
            this.btnAdd.TabIndex = 196;
            this.btnAdd.Text = "加桌";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAdd.TextOffsetX = 0;
            this.btnAdd.TextOffsetY = 0;
            this.btnAdd.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.btnAdd.Tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(72)))), ((int)(((byte)(72)))));
            this.btnAdd.Tip.Count = 0;
            this.btnAdd.Tip.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.btnAdd.Tip.ForeColor = System.Drawing.Color.White;
            this.btnAdd.Tip.OffsetY = 0;
            this.btnAdd.Tip.OffseX = 0;
            this.btnAdd.Tip.Radius = 8;
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.BackColor = System.Drawing.Color.Transparent;
            this.lblAmount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmount.Location = new System.Drawing.Point(27, 25);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(58, 21);
            this.lblAmount.TabIndex = 195;
            this.lblAmount.Text = "人数：";
            // 
            // txtConsumer
            // 
            this.txtConsumer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtConsumer.BackColor = System.Drawing.Color.White;
            this.txtConsumer.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(201)))), ((int)(((byte)(201)))));
            this.txtConsumer.ClearButtonClickWidth = 40;
            this.txtConsumer.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtConsumer.ClearButtonOffsetX = -12;
            this.txtConsumer.ClearButtonOffsetY = -1;
            this.txtConsumer.ClearButtonSize = 12;
            this.txtConsumer.CustomPadding = new System.Windows.Forms.Padding(100, 2, 2, 2);
            this.txtConsumer.DecimalPlaces = 0;
            this.txtConsumer.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtConsumer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(90)))));
            this.txtConsumer.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtConsumer.IsAutoModifyEmptyToZero = true;
            this.txtConsumer.IsInputOnlyInputChinese = false;
            this.txtConsumer.IsOnlyInputNumeric = true;
            this.txtConsumer.IsSelectTextWhenEnter = true;
            this.txtConsumer.IsShowClearButton = true;
            this.txtConsumer.IsShowZero = false;
            this.txtConsumer.IsTrimTailZero = false;
            this.txtConsumer.KeyBoardIcon = null;
            this.txtConsumer.Location = new System.Drawing.Point(13, 10);
            this.txtConsumer.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtConsumer.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtConsumer.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtConsumer.Name = "txtConsumer";
            this.txtConsumer.Padding = new System.Windows.Forms.Padding(100, 15, 45, 15);
            this.txtConsumer.Radius = 16;
            this.txtConsumer.Size = new System.Drawing.Size(364, 53);
            this.txtConsumer.TabIndex = 193;
            this.txtConsumer.Tail = "";
            this.txtConsumer.TailOffsetX = 0;
            this.txtConsumer.TailOffsetY = 0;
            this.txtConsumer.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // lblDesks
            // 
            this.lblDesks.AutoSize = true;
            this.lblDesks.BackColor = System.Drawing.Color.Transparent;
            this.lblDesks.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblDesks.Location = new System.Drawing.Point(27, 90);
            this.lblDesks.Name = "lblDesks";
            this.lblDesks.Size = new System.Drawing.Size(58, 21);
            this.lblDesks.TabIndex = 194;
            this.lblDesks.Text = "桌台：";
            // 
            // txtDesks
            // 
            this.txtDesks.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDesks.BackColor = System.Drawing.Color.White;
            this.txtDesks.BorderColor = System.Drawing.Color.Gainsboro;
            this.txtDesks.ClearButtonClickWidth = 40;
            this.txtDesks.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtDesks.ClearButtonOffsetX = -12;
            this.txtDesks.ClearButtonOffsetY = -1;
            this.txtDesks.ClearButtonSize = 12;
            this.txtDesks.CustomPadding = new System.Windows.Forms.Padding(100, 2, 2, 2);
            this.txtDesks.DecimalPlaces = 0;
            this.txtDesks.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDesks.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(122)))), ((int)(((byte)(125)))), ((int)(((byte)(136)))));
            this.txtDesks.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtDesks.IsAutoModifyEmptyToZero = true;
            this.txtDesks.IsInputOnlyInputChinese = false;
            this.txtDesks.IsOnlyInputNumeric = false;
            this.txtDesks.IsSelectTextWhenEnter = true;
            this.txtDesks.IsShowClearButton = true;
            this.txtDesks.IsShowZero = false;
            this.txtDesks.IsTrimTailZero = false;
            this.txtDesks.KeyBoardIcon = null;
            this.txtDesks.Location = new System.Drawing.Point(13, 77);
            this.txtDesks.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.txtDesks.Maximum = new decimal(new int[] {
            999999999,
            0,
            0,
            0});
            this.txtDesks.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtDesks.Name = "txtDesks";
            this.txtDesks.Padding = new System.Windows.Forms.Padding(100, 15, 45, 15);
            this.txtDesks.Radius = 16;
            this.txtDesks.Size = new System.Drawing.Size(364, 53);
            this.txtDesks.TabIndex = 192;
            this.txtDesks.Tail = "";
            this.txtDesks.TailOffsetX = 0;
            this.txtDesks.TailOffsetY = 0;
            this.txtDesks.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // keyBoard
            // 
            this.keyBoard.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyBoard.BackColor = System.Drawing.Color.White;
            this.keyBoard.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyBoard.IsDisabledHideKey = false;
            this.keyBoard.IsEnterAsTab = false;
            this.keyBoard.KeyBackColor = System.Drawing.Color.White;
            this.keyBoard.KeyBoardIcon = null;
            this.keyBoard.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215)))));
            this.keyBoard.KeyBorderIndent = 3;
            this.keyBoard.KeyBorderRadius = 16;
            this.keyBoard.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyClickForeColor = System.Drawing.Color.Red;
            this.keyBoard.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Custom;
            this.keyBoard.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Custom;
            this.keyBoard.KeySpace = 0;
            this.keyBoard.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.Default;
            this.keyBoard.LinkControl = null;
            this.keyBoard.LinkForm = null;
            this.keyBoard.Location = new System.Drawing.Point(10, 143);
            this.keyBoard.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Padding = new System.Windows.Forms.Padding(0, 3, 0, 4);
            this.keyBoard.Size = new System.Drawing.Size(372, 356);
            this.keyBoard.TabIndex = 184;
            // 
            // FrmOpen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(423, 597);
            this.Name = "FrmOpen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "开桌设置";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.Shown += new System.EventHandler(this.FrmOpen_Shown);
            this.contentPanel.ResumeLayout(false);
            this.cc.ResumeLayout(false);
            this.cc.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Base.SysLabel lblPrompt;
        private Microsoft.WinControls.Default.FlashPanel.FlashMessagePanel flash;
        private System.Windows.Forms.Panel cc;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric keyBoard;
        private System.Windows.Forms.Label lblAmount;
        private Microsoft.WinControls.Default.TextBoxUC txtConsumer;
        private System.Windows.Forms.Label lblDesks;
        private Microsoft.WinControls.Default.TextBoxUC txtDesks;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnAdd;
    }
}
