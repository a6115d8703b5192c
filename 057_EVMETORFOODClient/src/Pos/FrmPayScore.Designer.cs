namespace EVMETOR.FOOD.Client.Pos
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
        /// 设计器支持所需的方法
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
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbxCardType = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbxVipName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx7 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.tbxCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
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
            this.lbTitle.Size = new System.Drawing.Size(387, 35);
            this.lbTitle.Text = "积分付款";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 380);
            this.plBottom.Size = new System.Drawing.Size(387, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(387, 345);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(4, 23);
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
            this.labelEx2.Location = new System.Drawing.Point(27, 87);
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
            this.labelEx3.Location = new System.Drawing.Point(205, 87);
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
            this.labelEx4.Location = new System.Drawing.Point(27, 120);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 3;
            this.labelEx4.Text = "应付金额:";
            this.labelEx4.UserProperty = "";
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.panelFrameEx1.Controls.Add(this.labelEx9);
            this.panelFrameEx1.Controls.Add(this.tbxCardType);
            this.panelFrameEx1.Controls.Add(this.labelEx8);
            this.panelFrameEx1.Controls.Add(this.tbxVipName);
            this.panelFrameEx1.Controls.Add(this.labelEx7);
            this.panelFrameEx1.Controls.Add(this.tbxCardId);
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
            this.panelFrameEx1.Size = new System.Drawing.Size(386, 343);
            this.panelFrameEx1.TabIndex = 4;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(242, 23);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(35, 12);
            this.labelEx9.TabIndex = 19;
            this.labelEx9.Text = "等级:";
            this.labelEx9.UserProperty = "";
            // 
            // tbxCardType
            // 
            this.tbxCardType.Enabled = false;
            this.tbxCardType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbxCardType.Location = new System.Drawing.Point(277, 20);
            this.tbxCardType.Name = "tbxCardType";
            this.tbxCardType.Size = new System.Drawing.Size(89, 21);
            this.tbxCardType.TabIndex = 18;
            this.tbxCardType.TextType = 2;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(218, 54);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 17;
            this.labelEx8.Text = "会员姓名:";
            this.labelEx8.UserProperty = "";
            // 
            // tbxVipName
            // 
            this.tbxVipName.Enabled = false;
            this.tbxVipName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbxVipName.Location = new System.Drawing.Point(277, 51);
            this.tbxVipName.Name = "tbxVipName";
            this.tbxVipName.Size = new System.Drawing.Size(89, 21);
            this.tbxVipName.TabIndex = 16;
            this.tbxVipName.TextType = 2;
            // 
            // labelEx7
            // 
            this.labelEx7.AutoSize = true;
            this.labelEx7.BackColor = System.Drawing.Color.Transparent;
            this.labelEx7.Location = new System.Drawing.Point(27, 54);
            this.labelEx7.Name = "labelEx7";
            this.labelEx7.Size = new System.Drawing.Size(59, 12);
            this.labelEx7.TabIndex = 15;
            this.labelEx7.Text = "会员卡号:";
            this.labelEx7.UserProperty = "";
            // 
            // tbxCardId
            // 
            this.tbxCardId.Enabled = false;
            this.tbxCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbxCardId.Location = new System.Drawing.Point(86, 51);
            this.tbxCardId.Name = "tbxCardId";
            this.tbxCardId.Size = new System.Drawing.Size(130, 21);
            this.tbxCardId.TabIndex = 14;
            this.tbxCardId.TextType = 2;
            // 
            // numKeyBoard1
            // 
            this.numKeyBoard1.BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
            this.numKeyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("numKeyBoard1.BackgroundImage")));
            this.numKeyBoard1.IsSendEnter = true;
            this.numKeyBoard1.IsSendEsc = true;
            this.numKeyBoard1.Location = new System.Drawing.Point(49, 176);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new System.Drawing.Size(305, 164);
            this.numKeyBoard1.TabIndex = 13;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(51, 153);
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
            this.labelEx5.Location = new System.Drawing.Point(217, 120);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 11;
            this.labelEx5.Text = "待付金额:";
            this.labelEx5.UserProperty = "";
            // 
            // tbxMemo
            // 
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tbxMemo.Location = new System.Drawing.Point(86, 150);
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(280, 21);
            this.tbxMemo.TabIndex = 10;
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tBxNeedPay.Location = new System.Drawing.Point(277, 117);
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(89, 21);
            this.tBxNeedPay.TabIndex = 9;
            this.tBxNeedPay.TextType = 2;
            // 
            // lbRule
            // 
            this.lbRule.Enabled = false;
            this.lbRule.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbRule.Location = new System.Drawing.Point(86, 20);
            this.lbRule.Name = "lbRule";
            this.lbRule.Size = new System.Drawing.Size(156, 21);
            this.lbRule.TabIndex = 8;
            this.lbRule.TextType = 5;
            // 
            // lbMaxAmt
            // 
            this.lbMaxAmt.Enabled = false;
            this.lbMaxAmt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbMaxAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbMaxAmt.Location = new System.Drawing.Point(86, 117);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(100, 21);
            this.lbMaxAmt.TabIndex = 7;
            this.lbMaxAmt.Text = "0.00 元";
            this.lbMaxAmt.TextType = 5;
            // 
            // lbTranRMB
            // 
            this.lbTranRMB.Enabled = false;
            this.lbTranRMB.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbTranRMB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbTranRMB.Location = new System.Drawing.Point(277, 84);
            this.lbTranRMB.Name = "lbTranRMB";
            this.lbTranRMB.Size = new System.Drawing.Size(89, 21);
            this.lbTranRMB.TabIndex = 6;
            this.lbTranRMB.Text = "0.00 元";
            this.lbTranRMB.TextType = 5;
            // 
            // lbScore
            // 
            this.lbScore.Enabled = false;
            this.lbScore.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbScore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbScore.Location = new System.Drawing.Point(86, 84);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(100, 21);
            this.lbScore.TabIndex = 5;
            this.lbScore.Text = "0.00 元";
            this.lbScore.TextType = 5;
            // 
            // panelFrameTitleEx1
            // 
            this.panelFrameTitleEx1.AutoSize = true;
            this.panelFrameTitleEx1.BackColor = System.Drawing.Color.FromArgb(222, 227, 231);
            this.panelFrameTitleEx1.BorderBottomColor = System.Drawing.Color.FromArgb(209, 213, 218);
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
            this.ClientSize = new System.Drawing.Size(387, 380);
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
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbxCardType;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbxVipName;
        private EVMETOR.Win.Controls.LabelEx labelEx7;
        private EVMETOR.Renbenor.ExControls.TextBoxEx tbxCardId;
    }
}
