namespace EVMETOR.FOOD.Client.Pos {
    partial class FrmUnionPay {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUnionPay));
            this.pnlPay = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblMemo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.nkeyBoard = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtPayAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblPayAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtNeedPayAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblNeedPayAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.cboPayWay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.lblPayWay = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.pftTitle = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.pnlPay.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(358, 35);
            this.lbTitle.Text = "银联支付";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 385);
            this.plBottom.Size = new System.Drawing.Size(358, 50);
            this.plBottom.Visible = false;
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.pnlPay);
            this.plMain.Size = new System.Drawing.Size(358, 350);
            // 
            // pnlPay
            // 
            this.pnlPay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.pnlPay.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlPay.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.pnlPay.Controls.Add(this.txtMemo);
            this.pnlPay.Controls.Add(this.lblMemo);
            this.pnlPay.Controls.Add(this.nkeyBoard);
            this.pnlPay.Controls.Add(this.txtPayAmt);
            this.pnlPay.Controls.Add(this.lblPayAmt);
            this.pnlPay.Controls.Add(this.txtNeedPayAmt);
            this.pnlPay.Controls.Add(this.lblNeedPayAmt);
            this.pnlPay.Controls.Add(this.cboPayWay);
            this.pnlPay.Controls.Add(this.lblPayWay);
            this.pnlPay.Controls.Add(this.pftTitle);
            this.pnlPay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPay.Location = new System.Drawing.Point(0, 0);
            this.pnlPay.Margin = new System.Windows.Forms.Padding(1);
            this.pnlPay.Name = "pnlPay";
            this.pnlPay.Padding = new System.Windows.Forms.Padding(1);
            this.pnlPay.ShowBorder = true;
            this.pnlPay.Size = new System.Drawing.Size(358, 350);
            this.pnlPay.TabIndex = 0;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(109, 130);
            this.txtMemo.MaxLength = 10;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(210, 21);
            this.txtMemo.TabIndex = 9;
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.BackColor = System.Drawing.Color.Transparent;
            this.lblMemo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.Location = new System.Drawing.Point(23, 132);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(80, 16);
            this.lblMemo.TabIndex = 8;
            this.lblMemo.Text = "备注信息:";
            this.lblMemo.UserProperty = "";
            // 
            // nkeyBoard
            // 
            this.nkeyBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.nkeyBoard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nkeyBoard.BackgroundImage")));
            this.nkeyBoard.IsSendEnter = true;
            this.nkeyBoard.IsSendEsc = true;
            this.nkeyBoard.Location = new System.Drawing.Point(26, 166);
            this.nkeyBoard.Name = "nkeyBoard";
            this.nkeyBoard.Size = new System.Drawing.Size(305, 164);
            this.nkeyBoard.TabIndex = 7;
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.Location = new System.Drawing.Point(109, 99);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(210, 21);
            this.txtPayAmt.TabIndex = 6;
            this.txtPayAmt.TextType = 2;
            // 
            // lblPayAmt
            // 
            this.lblPayAmt.AutoSize = true;
            this.lblPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblPayAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayAmt.Location = new System.Drawing.Point(23, 101);
            this.lblPayAmt.Name = "lblPayAmt";
            this.lblPayAmt.Size = new System.Drawing.Size(80, 16);
            this.lblPayAmt.TabIndex = 5;
            this.lblPayAmt.Text = "实付金额:";
            this.lblPayAmt.UserProperty = "";
            // 
            // txtNeedPayAmt
            // 
            this.txtNeedPayAmt.Enabled = false;
            this.txtNeedPayAmt.Location = new System.Drawing.Point(109, 67);
            this.txtNeedPayAmt.Name = "txtNeedPayAmt";
            this.txtNeedPayAmt.Size = new System.Drawing.Size(210, 21);
            this.txtNeedPayAmt.TabIndex = 4;
            this.txtNeedPayAmt.TextType = 2;
            // 
            // lblNeedPayAmt
            // 
            this.lblNeedPayAmt.AutoSize = true;
            this.lblNeedPayAmt.BackColor = System.Drawing.Color.Transparent;
            this.lblNeedPayAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblNeedPayAmt.Location = new System.Drawing.Point(23, 69);
            this.lblNeedPayAmt.Name = "lblNeedPayAmt";
            this.lblNeedPayAmt.Size = new System.Drawing.Size(80, 16);
            this.lblNeedPayAmt.TabIndex = 3;
            this.lblNeedPayAmt.Text = "应收金额:";
            this.lblNeedPayAmt.UserProperty = "";
            // 
            // cboPayWay
            // 
            this.cboPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayWay.Enabled = false;
            this.cboPayWay.FormattingEnabled = true;
            this.cboPayWay.Location = new System.Drawing.Point(109, 35);
            this.cboPayWay.Name = "cboPayWay";
            this.cboPayWay.Size = new System.Drawing.Size(210, 20);
            this.cboPayWay.TabIndex = 2;
            // 
            // lblPayWay
            // 
            this.lblPayWay.AutoSize = true;
            this.lblPayWay.BackColor = System.Drawing.Color.Transparent;
            this.lblPayWay.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPayWay.Location = new System.Drawing.Point(23, 37);
            this.lblPayWay.Name = "lblPayWay";
            this.lblPayWay.Size = new System.Drawing.Size(80, 16);
            this.lblPayWay.TabIndex = 1;
            this.lblPayWay.Text = "付款方式:";
            this.lblPayWay.UserProperty = "";
            // 
            // pftTitle
            // 
            this.pftTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.pftTitle.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.pftTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.pftTitle.Location = new System.Drawing.Point(1, 1);
            this.pftTitle.Name = "pftTitle";
            this.pftTitle.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.pftTitle.Size = new System.Drawing.Size(356, 20);
            this.pftTitle.TabIndex = 0;
            this.pftTitle.Text = "付款信息";
            this.pftTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmUnionPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 435);
            this.Name = "FrmUnionPay";
            this.Text = "银联支付";
            this.Load += new System.EventHandler(this.FrmUnionPay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmUnionPay_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.pnlPay.ResumeLayout(false);
            this.pnlPay.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx pnlPay;
        private EVMETOR.Win.Controls.PanelFrameTitleEx pftTitle;
        private EVMETOR.Win.Controls.LabelEx lblPayWay;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cboPayWay;
        private EVMETOR.Win.Controls.LabelEx lblNeedPayAmt;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtNeedPayAmt;
        private EVMETOR.Win.Controls.LabelEx lblPayAmt;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPayAmt;
        private EVMETOR.Win.Controls.NumKeyBoard nkeyBoard;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lblMemo;
    }
}
