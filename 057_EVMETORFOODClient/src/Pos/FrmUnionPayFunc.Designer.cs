namespace EVMETOR.FOOD.Client.Pos {
    partial class FrmUnionPayFunc {
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlBottom;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pftTop;
        private EVMETOR.Renbenor.ExControls.PanelEx pnlMain;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnExit;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSettle;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSign;
        private EVMETOR.Win.Controls.LabelEx lblTip;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtVoucherNo;
        private EVMETOR.Win.Controls.LabelEx lblVoucherNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnCancel;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrintVoucher;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnRePrint;
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.pnlBottom = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnExit = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pftTop = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.pnlMain = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSettle = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnSign = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnRePrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrintVoucher = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnCancel = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblVoucherNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtVoucherNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblTip = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pnlBottom.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBottom
            // 
            this.pnlBottom.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlBottom.Controls.Add(this.btnExit);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBottom.Location = new System.Drawing.Point(0, 315);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(424, 60);
            this.pnlBottom.TabIndex = 2;
            // 
            // btnExit
            // 
            this.btnExit.ForeColor = System.Drawing.Color.Transparent;
            this.btnExit.Location = new System.Drawing.Point(337, 25);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 0;
            this.btnExit.Text = "退出(ESC)";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // pftTop
            // 
            this.pftTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pftTop.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pftTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pftTop.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pftTop.ForeColor = System.Drawing.Color.Blue;
            this.pftTop.Location = new System.Drawing.Point(0, 0);
            this.pftTop.Name = "pftTop";
            this.pftTop.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pftTop.Size = new System.Drawing.Size(424, 39);
            this.pftTop.TabIndex = 3;
            this.pftTop.Text = "银联卡功能";
            this.pftTop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.White;
            this.pnlMain.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlMain.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlMain.Controls.Add(this.lblTip);
            this.pnlMain.Controls.Add(this.txtVoucherNo);
            this.pnlMain.Controls.Add(this.lblVoucherNo);
            this.pnlMain.Controls.Add(this.btnCancel);
            this.pnlMain.Controls.Add(this.btnPrintVoucher);
            this.pnlMain.Controls.Add(this.btnRePrint);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.btnSettle);
            this.pnlMain.Controls.Add(this.btnSign);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 39);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(424, 276);
            this.pnlMain.TabIndex = 4;
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(264, 30);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(100, 80);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "查询(F3)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // btnSettle
            // 
            this.btnSettle.ForeColor = System.Drawing.Color.Transparent;
            this.btnSettle.Location = new System.Drawing.Point(158, 30);
            this.btnSettle.Name = "btnSettle";
            this.btnSettle.Size = new System.Drawing.Size(100, 80);
            this.btnSettle.TabIndex = 5;
            this.btnSettle.Text = "结算(F2)";
            this.btnSettle.UseVisualStyleBackColor = true;
            this.btnSettle.Click += new System.EventHandler(this.btnSettle_Click);
            // 
            // btnSign
            // 
            this.btnSign.ForeColor = System.Drawing.Color.Transparent;
            this.btnSign.Location = new System.Drawing.Point(52, 30);
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(100, 80);
            this.btnSign.TabIndex = 4;
            this.btnSign.Text = "签到(F1)";
            this.btnSign.UseVisualStyleBackColor = true;
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // btnRePrint
            // 
            this.btnRePrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnRePrint.Location = new System.Drawing.Point(52, 116);
            this.btnRePrint.Name = "btnRePrint";
            this.btnRePrint.Size = new System.Drawing.Size(100, 80);
            this.btnRePrint.TabIndex = 7;
            this.btnRePrint.Text = "重打印(F4)";
            this.btnRePrint.UseVisualStyleBackColor = true;
            this.btnRePrint.Click += new System.EventHandler(this.btnRePrint_Click);
            // 
            // btnPrintVoucher
            // 
            this.btnPrintVoucher.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrintVoucher.Location = new System.Drawing.Point(158, 116);
            this.btnPrintVoucher.Name = "btnPrintVoucher";
            this.btnPrintVoucher.Size = new System.Drawing.Size(100, 80);
            this.btnPrintVoucher.TabIndex = 8;
            this.btnPrintVoucher.Text = "重打结算单(F5)";
            this.btnPrintVoucher.UseVisualStyleBackColor = true;
            this.btnPrintVoucher.Click += new System.EventHandler(this.btnPrintVoucher_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(264, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 80);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "撤销(F6)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblVoucherNo
            // 
            this.lblVoucherNo.AutoSize = true;
            this.lblVoucherNo.BackColor = System.Drawing.Color.Transparent;
            this.lblVoucherNo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblVoucherNo.Location = new System.Drawing.Point(49, 214);
            this.lblVoucherNo.Name = "lblVoucherNo";
            this.lblVoucherNo.Size = new System.Drawing.Size(82, 15);
            this.lblVoucherNo.TabIndex = 10;
            this.lblVoucherNo.Text = "原凭证号：";
            this.lblVoucherNo.UserProperty = "";
            // 
            // txtVoucherNo
            // 
            this.txtVoucherNo.Location = new System.Drawing.Point(137, 208);
            this.txtVoucherNo.Name = "txtVoucherNo";
            this.txtVoucherNo.Size = new System.Drawing.Size(227, 21);
            this.txtVoucherNo.TabIndex = 11;
            this.txtVoucherNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtVoucherNo_KeyDown);
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.BackColor = System.Drawing.Color.Transparent;
            this.lblTip.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTip.ForeColor = System.Drawing.Color.Blue;
            this.lblTip.Location = new System.Drawing.Point(49, 248);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(323, 15);
            this.lblTip.TabIndex = 12;
            this.lblTip.Text = "(重打印操作如果不输入凭证号代表打印上一笔)";
            this.lblTip.UserProperty = "";
            // 
            // FrmUnionPayFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 375);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pftTop);
            this.Controls.Add(this.pnlBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmUnionPayFunc";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "星河称心管家3门店管理系统";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmUnionPayFunc_KeyDown);
            this.pnlBottom.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
