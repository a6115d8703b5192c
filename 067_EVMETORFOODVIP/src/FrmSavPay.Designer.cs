namespace EVMETOR.FOOD.VIP
{
    partial class FrmSavPay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSavPay));
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lbCardNo = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.lbSumAmt = new System.Windows.Forms.Label();
            this.lbNeedPay = new System.Windows.Forms.Label();
            this.lbRemainAmt = new System.Windows.Forms.Label();
            this.lbCardName = new System.Windows.Forms.Label();
            this.lbCardType = new System.Windows.Forms.Label();
            this.lbCardId = new System.Windows.Forms.Label();
            this.panelFrameTitleEx2 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.keyBoard = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtCardPwd = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtPayAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.panelFrameEx2 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.lbtips = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.label11 = new System.Windows.Forms.Label();
            this.btnScanCode = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.panelFrameEx2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(566, 35);
            this.lbTitle.Text = "储值付款";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(371, 10);
            this.btnEsc.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(136, 10);
            this.btnOK.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.Controls.Add(this.label11);
            this.plBottom.Controls.Add(this.lbtips);
            this.plBottom.Location = new System.Drawing.Point(0, 340);
            this.plBottom.Size = new System.Drawing.Size(566, 39);
            this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
            this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
            this.plBottom.Controls.SetChildIndex(this.lbtips, 0);
            this.plBottom.Controls.SetChildIndex(this.label11, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx2);
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(566, 305);
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.lbCardNo);
            this.panelFrameEx1.Controls.Add(this.label10);
            this.panelFrameEx1.Controls.Add(this.lbSumAmt);
            this.panelFrameEx1.Controls.Add(this.lbNeedPay);
            this.panelFrameEx1.Controls.Add(this.lbRemainAmt);
            this.panelFrameEx1.Controls.Add(this.lbCardName);
            this.panelFrameEx1.Controls.Add(this.lbCardType);
            this.panelFrameEx1.Controls.Add(this.lbCardId);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx2);
            this.panelFrameEx1.Controls.Add(this.label9);
            this.panelFrameEx1.Controls.Add(this.label6);
            this.panelFrameEx1.Controls.Add(this.label3);
            this.panelFrameEx1.Controls.Add(this.label1);
            this.panelFrameEx1.Controls.Add(this.label2);
            this.panelFrameEx1.Controls.Add(this.label4);
            this.panelFrameEx1.Location = new System.Drawing.Point(12, 11);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(199, 283);
            this.panelFrameEx1.TabIndex = 0;
            // 
            // lbCardNo
            // 
            this.lbCardNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardNo.Location = new System.Drawing.Point(82, 102);
            this.lbCardNo.Name = "lbCardNo";
            this.lbCardNo.Size = new System.Drawing.Size(106, 14);
            this.lbCardNo.TabIndex = 22;
            this.lbCardNo.Text = "haoma";
            this.lbCardNo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label10.Location = new System.Drawing.Point(13, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 14);
            this.label10.TabIndex = 21;
            this.label10.Text = "卡号码：";
            // 
            // lbSumAmt
            // 
            this.lbSumAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSumAmt.Location = new System.Drawing.Point(110, 168);
            this.lbSumAmt.Name = "lbSumAmt";
            this.lbSumAmt.Size = new System.Drawing.Size(78, 14);
            this.lbSumAmt.TabIndex = 20;
            this.lbSumAmt.Text = "累计消费额：";
            this.lbSumAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbNeedPay
            // 
            this.lbNeedPay.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbNeedPay.ForeColor = System.Drawing.Color.Blue;
            this.lbNeedPay.Location = new System.Drawing.Point(82, 232);
            this.lbNeedPay.Name = "lbNeedPay";
            this.lbNeedPay.Size = new System.Drawing.Size(106, 14);
            this.lbNeedPay.TabIndex = 19;
            this.lbNeedPay.Text = "应付：";
            this.lbNeedPay.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbRemainAmt
            // 
            this.lbRemainAmt.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRemainAmt.Location = new System.Drawing.Point(82, 200);
            this.lbRemainAmt.Name = "lbRemainAmt";
            this.lbRemainAmt.Size = new System.Drawing.Size(106, 14);
            this.lbRemainAmt.TabIndex = 18;
            this.lbRemainAmt.Text = "卡余额：";
            this.lbRemainAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCardName
            // 
            this.lbCardName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardName.Location = new System.Drawing.Point(82, 136);
            this.lbCardName.Name = "lbCardName";
            this.lbCardName.Size = new System.Drawing.Size(106, 14);
            this.lbCardName.TabIndex = 17;
            this.lbCardName.Text = "姓名：";
            this.lbCardName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCardType
            // 
            this.lbCardType.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardType.Location = new System.Drawing.Point(82, 36);
            this.lbCardType.Name = "lbCardType";
            this.lbCardType.Size = new System.Drawing.Size(106, 14);
            this.lbCardType.TabIndex = 16;
            this.lbCardType.Text = "卡类型：";
            this.lbCardType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbCardId
            // 
            this.lbCardId.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCardId.Location = new System.Drawing.Point(82, 72);
            this.lbCardId.Name = "lbCardId";
            this.lbCardId.Size = new System.Drawing.Size(106, 14);
            this.lbCardId.TabIndex = 15;
            this.lbCardId.Text = "卡ID：";
            this.lbCardId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameTitleEx2
            // 
            this.panelFrameTitleEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx2.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx2.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx2.Name = "panelFrameTitleEx2";
            this.panelFrameTitleEx2.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx2.Size = new System.Drawing.Size(197, 20);
            this.panelFrameTitleEx2.TabIndex = 14;
            this.panelFrameTitleEx2.Text = "储值信息";
            this.panelFrameTitleEx2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(13, 168);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(91, 14);
            this.label9.TabIndex = 13;
            this.label9.Text = "累计消费额：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label6.ForeColor = System.Drawing.Color.Blue;
            this.label6.Location = new System.Drawing.Point(13, 234);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 14);
            this.label6.TabIndex = 5;
            this.label6.Text = "应付：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(13, 201);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 14);
            this.label3.TabIndex = 4;
            this.label3.Text = "卡余额：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(13, 135);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 14);
            this.label1.TabIndex = 3;
            this.label1.Text = "姓名：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(13, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "卡类型：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.Location = new System.Drawing.Point(13, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 14);
            this.label4.TabIndex = 1;
            this.label4.Text = "卡ID：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label8.Location = new System.Drawing.Point(17, 61);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(49, 14);
            this.label8.TabIndex = 7;
            this.label8.Text = "密码：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label5.Location = new System.Drawing.Point(17, 34);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 14);
            this.label5.TabIndex = 6;
            this.label5.Text = "卡号：";
            // 
            // keyBoard
            // 
            this.keyBoard.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.keyBoard.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoard.BackgroundImage")));
            this.keyBoard.IsSendEnter = true;
            this.keyBoard.IsSendEsc = true;
            this.keyBoard.Location = new System.Drawing.Point(16, 115);
            this.keyBoard.Name = "keyBoard";
            this.keyBoard.Size = new System.Drawing.Size(305, 164);
            this.keyBoard.TabIndex = 8;
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("宋体", 12F);
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(73, 26);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(125, 26);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // txtCardPwd
            // 
            this.txtCardPwd.Font = new System.Drawing.Font("宋体", 12F);
            this.txtCardPwd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardPwd.Location = new System.Drawing.Point(73, 56);
            this.txtCardPwd.Name = "txtCardPwd";
            this.txtCardPwd.Size = new System.Drawing.Size(243, 26);
            this.txtCardPwd.TabIndex = 10;
            this.txtCardPwd.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.txtCardPwd.UseSystemPasswordChar = true;
            // 
            // txtPayAmt
            // 
            this.txtPayAmt.Font = new System.Drawing.Font("宋体", 12F);
            this.txtPayAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPayAmt.Location = new System.Drawing.Point(73, 86);
            this.txtPayAmt.Name = "txtPayAmt";
            this.txtPayAmt.Size = new System.Drawing.Size(243, 26);
            this.txtPayAmt.TabIndex = 12;
            this.txtPayAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(17, 92);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(49, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "现付：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelFrameEx2
            // 
            this.panelFrameEx2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx2.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx2.Controls.Add(this.btnScanCode);
            this.panelFrameEx2.Controls.Add(this.btnGetIC);
            this.panelFrameEx2.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx2.Controls.Add(this.txtPayAmt);
            this.panelFrameEx2.Controls.Add(this.keyBoard);
            this.panelFrameEx2.Controls.Add(this.label7);
            this.panelFrameEx2.Controls.Add(this.label5);
            this.panelFrameEx2.Controls.Add(this.txtCardPwd);
            this.panelFrameEx2.Controls.Add(this.label8);
            this.panelFrameEx2.Controls.Add(this.txtCardId);
            this.panelFrameEx2.Location = new System.Drawing.Point(224, 12);
            this.panelFrameEx2.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.Name = "panelFrameEx2";
            this.panelFrameEx2.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx2.ShowBorder = true;
            this.panelFrameEx2.Size = new System.Drawing.Size(331, 282);
            this.panelFrameEx2.TabIndex = 1;
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(204, 25);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 28);
            this.btnGetIC.TabIndex = 13;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(329, 20);
            this.panelFrameTitleEx1.TabIndex = 0;
            this.panelFrameTitleEx1.Text = "信息输入";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtips.ForeColor = System.Drawing.Color.Red;
            this.lbtips.Location = new System.Drawing.Point(14, 15);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(228, 12);
            this.lbtips.TabIndex = 15;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label11.ForeColor = System.Drawing.Color.Red;
            this.label11.Location = new System.Drawing.Point(271, 15);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(283, 12);
            this.label11.TabIndex = 16;
            this.label11.Text = "按确定键或者Enter键校验卡号，按Enter键付款";
            // 
            // btnScanCode
            // 
            this.btnScanCode.ForeColor = System.Drawing.Color.Transparent;
            this.btnScanCode.Location = new System.Drawing.Point(251, 25);
            this.btnScanCode.Name = "btnScanCode";
            this.btnScanCode.Size = new System.Drawing.Size(65, 28);
            this.btnScanCode.TabIndex = 14;
            this.btnScanCode.Text = "扫二维码";
            this.btnScanCode.UseVisualStyleBackColor = true;
            this.btnScanCode.Click += new System.EventHandler(this.btnScanCode_Click);
            // 
            // FrmSavPay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 379);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmSavPay";
            this.Text = "FrmSavPay";
            this.Load += new System.EventHandler(this.FrmSavPay_Load);
            this.Shown += new System.EventHandler(this.FrmSavPay_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSavPay_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.panelFrameEx2.ResumeLayout(false);
            this.panelFrameEx2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPayAmt;
        private System.Windows.Forms.Label label7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardPwd;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private EVMETOR.Win.Controls.NumKeyBoard keyBoard;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx2;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lbtips;
        private System.Windows.Forms.Label lbSumAmt;
        private System.Windows.Forms.Label lbNeedPay;
        private System.Windows.Forms.Label lbRemainAmt;
        private System.Windows.Forms.Label lbCardName;
        private System.Windows.Forms.Label lbCardType;
        private System.Windows.Forms.Label lbCardId;
        private System.Windows.Forms.Label lbCardNo;
        private System.Windows.Forms.Label label10;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label11;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnScanCode;
    }
}
