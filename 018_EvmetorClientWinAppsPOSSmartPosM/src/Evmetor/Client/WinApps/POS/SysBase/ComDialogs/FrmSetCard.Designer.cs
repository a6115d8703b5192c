namespace Evmetor.Client.WinApps.POS.SysBase.ComDialogs
{
    partial class FrmSetCard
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
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lblCardNo = new System.Windows.Forms.Label();
            this.lblConsumerCount = new System.Windows.Forms.Label();
            this.txtCardNo = new Microsoft.WinControls.Default.TextBoxUC();
            this.txtConsumerCount = new Microsoft.WinControls.Default.TextBoxUC();
            this.keyBoard = new Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.lblConsumerCount);
            this.contentPanel.Controls.Add(this.lblCardNo);
            this.contentPanel.Controls.Add(this.keyBoard);
            this.contentPanel.Controls.Add(this.txtConsumerCount);
            this.contentPanel.Controls.Add(this.txtCardNo);
            this.contentPanel.Controls.Add(this.lblPrompt);
            this.contentPanel.Location = new System.Drawing.Point(10, 10);
            this.contentPanel.Padding = new System.Windows.Forms.Padding(5);
            this.contentPanel.Size = new System.Drawing.Size(409, 539);
            this.contentPanel.Visible = true;
            this.contentPanel.Controls.SetChildIndex(this.lblPrompt, 0);
            this.contentPanel.Controls.SetChildIndex(this.txtCardNo, 0);
            this.contentPanel.Controls.SetChildIndex(this.txtConsumerCount, 0);
            this.contentPanel.Controls.SetChildIndex(this.keyBoard, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblCardNo, 0);
            this.contentPanel.Controls.SetChildIndex(this.lblConsumerCount, 0);
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPrompt.ForeColor = System.Drawing.Color.Gray;
            this.lblPrompt.Location = new System.Drawing.Point(141, 23);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(138, 21);
            this.lblPrompt.TabIndex = 91;
            this.lblPrompt.Text = "请输入牌号、人数";
            this.lblPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCardNo
            // 
            this.lblCardNo.AutoSize = true;
            this.lblCardNo.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCardNo.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblCardNo.Location = new System.Drawing.Point(19, 78);
            this.lblCardNo.Name = "lblCardNo";
            this.lblCardNo.Size = new System.Drawing.Size(46, 21);
            this.lblCardNo.TabIndex = 99;
            this.lblCardNo.Text = "牌号:";
            this.lblCardNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblConsumerCount
            // 
            this.lblConsumerCount.AutoSize = true;
            this.lblConsumerCount.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblConsumerCount.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblConsumerCount.Location = new System.Drawing.Point(19, 135);
            this.lblConsumerCount.Name = "lblConsumerCount";
            this.lblConsumerCount.Size = new System.Drawing.Size(46, 21);
            this.lblConsumerCount.TabIndex = 100;
            this.lblConsumerCount.Text = "人数:";
            this.lblConsumerCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtCardNo
            // 
            this.txtCardNo.BorderColor = System.Drawing.Color.Silver;
            this.txtCardNo.ClearButtonClickWidth = 40;
            this.txtCardNo.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtCardNo.ClearButtonOffsetX = -12;
            this.txtCardNo.ClearButtonOffsetY = -1;
            this.txtCardNo.ClearButtonSize = 12;
            this.txtCardNo.CustomPadding = new System.Windows.Forms.Padding(80, 2, 2, 2);
            this.txtCardNo.DecimalPlaces = 0;
            this.txtCardNo.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtCardNo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(90)))));
            this.txtCardNo.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtCardNo.IsAutoModifyEmptyToZero = true;
            this.txtCardNo.IsInputOnlyInputChinese = false;
            this.txtCardNo.IsOnlyInputNumeric = true;
            this.txtCardNo.IsSelectTextWhenEnter = true;
            this.txtCardNo.IsShowClearButton = true;
            this.txtCardNo.IsShowZero = false;
            this.txtCardNo.IsTrimTailZero = false;
            this.txtCardNo.KeyBoardIcon = null;
            this.txtCardNo.Location = new System.Drawing.Point(8, 63);
            this.txtCardNo.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.txtCardNo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.txtCardNo.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtCardNo.Name = "txtCardNo";
            this.txtCardNo.Padding = new System.Windows.Forms.Padding(80, 12, 45, 12);
            this.txtCardNo.Radius = 16;
            this.txtCardNo.Size = new System.Drawing.Size(392, 50);
            this.txtCardNo.TabIndex = 1;
            this.txtCardNo.Tail = "";
            this.txtCardNo.TailOffsetX = 0;
            this.txtCardNo.TailOffsetY = 2;
            this.txtCardNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtConsumerCount
            // 
            this.txtConsumerCount.BorderColor = System.Drawing.Color.Silver;
            this.txtConsumerCount.ClearButtonClickWidth = 40;
            this.txtConsumerCount.ClearButtonForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.txtConsumerCount.ClearButtonOffsetX = -12;
            this.txtConsumerCount.ClearButtonOffsetY = -1;
            this.txtConsumerCount.ClearButtonSize = 12;
            this.txtConsumerCount.CustomPadding = new System.Windows.Forms.Padding(80, 2, 2, 2);
            this.txtConsumerCount.DecimalPlaces = 0;
            this.txtConsumerCount.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtConsumerCount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(100)))), ((int)(((byte)(90)))));
            this.txtConsumerCount.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtConsumerCount.IsAutoModifyEmptyToZero = true;
            this.txtConsumerCount.IsInputOnlyInputChinese = false;
            this.txtConsumerCount.IsOnlyInputNumeric = true;
            this.txtConsumerCount.IsSelectTextWhenEnter = true;
            this.txtConsumerCount.IsShowClearButton = true;
            this.txtConsumerCount.IsShowZero = false;
            this.txtConsumerCount.IsTrimTailZero = false;
            this.txtConsumerCount.KeyBoardIcon = null;
            this.txtConsumerCount.Location = new System.Drawing.Point(8, 120);
            this.txtConsumerCount.Margin = new System.Windows.Forms.Padding(8, 7, 8, 7);
            this.txtConsumerCount.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.txtConsumerCount.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txtConsumerCount.Name = "txtConsumerCount";
            this.txtConsumerCount.Padding = new System.Windows.Forms.Padding(80, 12, 45, 12);
            this.txtConsumerCount.Radius = 16;
            this.txtConsumerCount.Size = new System.Drawing.Size(392, 50);
            this.txtConsumerCount.TabIndex = 2;
            this.txtConsumerCount.Tail = "";
            this.txtConsumerCount.TailOffsetX = 0;
            this.txtConsumerCount.TailOffsetY = 2;
            this.txtConsumerCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // keyBoard
            // 
            this.keyBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.keyBoard.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.keyBoard.IsDisabledHideKey = false;
            this.keyBoard.IsEnterAsTab = false;
            this.keyBoard.KeyBackColor = System.Drawing.Color.White;
            this.keyBoard.KeyBoardIcon = null;
            this.keyBoard.KeyBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyBorderIndent = 3;
            this.keyBoard.KeyBorderRadius = 16;
            this.keyBoard.KeyClickBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(210)))));
            this.keyBoard.KeyClickForeColor = System.Drawing.Color.Red;
            this.keyBoard.KeyConfirmBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyConfirmForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyConfirmStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.EnterColor;
            this.keyBoard.KeyDeleteBackColor = System.Drawing.Color.Orange;
            this.keyBoard.KeyDeleteForeColor = System.Drawing.Color.White;
            this.keyBoard.KeyDeleteStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.EnterColor;
            this.keyBoard.KeySpace = 0;
            this.keyBoard.KeyStyle = Microsoft.WinControls.Default.KeyBoard.KeyBoardStyle.NoEvent;
            this.keyBoard.LinkControl = null;
            this.keyBoard.LinkForm = null;
            this.keyBoard.Location = new System.Drawing.Point(5, 181);
            this.keyBoard.Margin = new System.Windows.Forms.Padding(6, 8, 6, 8);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Padding = new System.Windows.Forms.Padding(7, 8, 7, 8);
            this.keyBoard.Size = new System.Drawing.Size(394, 349);
            this.keyBoard.TabIndex = 182;
            // 
            // FrmSetCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(429, 559);
            this.Name = "FrmSetCard";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmInputNumeric";
            this.TransparencyKey = System.Drawing.Color.Empty;
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblConsumerCount;
        private System.Windows.Forms.Label lblCardNo;
        private Microsoft.WinControls.Default.TextBoxUC txtCardNo;
        private Microsoft.WinControls.Default.TextBoxUC txtConsumerCount;
        private Microsoft.WinControls.Default.KeyBoard.KeyBoardNumeric keyBoard;
    }
}
