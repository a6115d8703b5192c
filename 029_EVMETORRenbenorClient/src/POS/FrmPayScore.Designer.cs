namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmPayScore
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayScore));
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.numKeyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbxMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.tBxNeedPay = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbRule = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbMaxAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbTranRMB = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbScore = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.panelFrameTitleEx1 = new EVMETOR.Win.Controls.PanelFrameTitleEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(366, 35);
            this.lbTitle.Text = "积分付款";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 380);
            this.plBottom.Size = new System.Drawing.Size(366, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(366, 345);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(6, 23);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(83, 12);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "积分兑换规则:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(30, 51);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 1;
            this.labelEx2.Text = "剩余积分:";
            this.labelEx2.UserProperty = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(214, 48);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(71, 12);
            this.labelEx3.TabIndex = 2;
            this.labelEx3.Text = "兑换人民币:";
            this.labelEx3.UserProperty = "";
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(30, 84);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "应付金额:";
            this.labelEx4.UserProperty = "";
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(237)))), ((int)(((byte)(241)))));
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(229)))), ((int)(((byte)(233)))));
            this.panelFrameEx1.Controls.Add(this.numKeyBoard1);
            this.panelFrameEx1.Controls.Add(this.labelEx6);
            this.panelFrameEx1.Controls.Add(this.labelEx5);
            this.panelFrameEx1.Controls.Add(this.tbxMemo);
            this.panelFrameEx1.Controls.Add(this.tBxNeedPay);
            this.panelFrameEx1.Controls.Add(this.lbRule);
            this.panelFrameEx1.Controls.Add(this.lbMaxAmt);
            this.panelFrameEx1.Controls.Add(this.lbTranRMB);
            this.panelFrameEx1.Controls.Add(this.lbScore);
            this.panelFrameEx1.Controls.Add(this.panelFrameTitleEx1);
            this.panelFrameEx1.Controls.Add(this.labelEx4);
            this.panelFrameEx1.Controls.Add(this.labelEx3);
            this.panelFrameEx1.Controls.Add(this.labelEx2);
            this.panelFrameEx1.Controls.Add(this.labelEx1);
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 4);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(365, 343);
            this.panelFrameEx1.TabIndex = 4;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.Location = new System.Drawing.Point(49, 176);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 13;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(54, 153);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(35, 12);
            this.labelEx6.TabIndex = 12;
            this.labelEx6.Text = "备注:";
            this.labelEx6.UserProperty = "";
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(6, 119);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(83, 12);
            this.labelEx5.TabIndex = 11;
            this.labelEx5.Text = "积分付款金额:";
            this.labelEx5.UserProperty = "";
            // 
            // tbxMemo
            // 
            this.tbxMemo.ByteCount = 19;
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbxMemo.Location = new System.Drawing.Point(91, 150);
            this.tbxMemo.MaxLength = 19;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(263, 21);
            this.tbxMemo.TabIndex = 10;
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tBxNeedPay.Location = new System.Drawing.Point(91, 116);
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(72, 21);
            this.tBxNeedPay.TabIndex = 9;
            this.tBxNeedPay.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // lbRule
            // 
            this.lbRule.Enabled = false;
            this.lbRule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbRule.Location = new System.Drawing.Point(91, 20);
            this.lbRule.Name = "lbRule";
            this.lbRule.Size = new System.Drawing.Size(263, 21);
            this.lbRule.TabIndex = 8;
            this.lbRule.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // lbMaxAmt
            // 
            this.lbMaxAmt.Enabled = false;
            this.lbMaxAmt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbMaxAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbMaxAmt.Location = new System.Drawing.Point(91, 81);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(72, 21);
            this.lbMaxAmt.TabIndex = 7;
            this.lbMaxAmt.Text = "0.00 元";
            this.lbMaxAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // lbTranRMB
            // 
            this.lbTranRMB.Enabled = false;
            this.lbTranRMB.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbTranRMB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbTranRMB.Location = new System.Drawing.Point(282, 44);
            this.lbTranRMB.Name = "lbTranRMB";
            this.lbTranRMB.Size = new System.Drawing.Size(72, 21);
            this.lbTranRMB.TabIndex = 6;
            this.lbTranRMB.Text = "0.00 元";
            this.lbTranRMB.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // lbScore
            // 
            this.lbScore.Enabled = false;
            this.lbScore.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbScore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbScore.Location = new System.Drawing.Point(91, 48);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(72, 21);
            this.lbScore.TabIndex = 5;
            this.lbScore.Text = "0.00 元";
            this.lbScore.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.AutoSize = true;
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(227)))), ((int)(((byte)(231)))));
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(209)))), ((int)(((byte)(213)))), ((int)(((byte)(218)))));
            this.panelFrameTitleEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameTitleEx1.Location = new System.Drawing.Point(1, 1);
            this.panelFrameTitleEx1.Name = "panelFrameTitleEx1";
            this.panelFrameTitleEx1.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.panelFrameTitleEx1.Size = new System.Drawing.Size(87, 12);
            this.panelFrameTitleEx1.TabIndex = 4;
            this.panelFrameTitleEx1.Text = "积分付款信息";
            this.panelFrameTitleEx1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FrmPayScore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(366, 380);
            this.Name = "FrmPayScore";
            this.Text = "积分付款";
            this.Load += new System.EventHandler(this.FrmPayScore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayscore_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Win.Controls.PanelFrameTitleEx panelFrameTitleEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx lbRule;
        private EVMETOR.Renbenor.ExControls.TextBoxEx lbMaxAmt;
        private EVMETOR.Renbenor.ExControls.TextBoxEx lbTranRMB;
        private EVMETOR.Renbenor.ExControls.TextBoxEx lbScore;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbxMemo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tBxNeedPay;
        private EVMETOR.Win.Controls.NumKeyBoard numKeyBoard1;
    }
} 
