namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmPointPrize
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;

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
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnPointPrize = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtPointValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plInfo = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.txtResidualAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx9 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRalvibexNum = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx5 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardStatus = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx17 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txttel = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx11 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSocialId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lblCredential = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardName = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx8 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardFlow = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx4 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCard = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtRemark = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx6 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lbinfo = new System.Windows.Forms.Label();
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnPrint = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.plInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnPrint);
            this.pnlFooter.Controls.Add(this.lbinfo);
            this.pnlFooter.Location = new System.Drawing.Point(0, 309);
            this.pnlFooter.Size = new System.Drawing.Size(493, 46);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.lbinfo, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnPrint, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.btnGetIC);
            this.pnlMain.Controls.Add(this.txtRemark);
            this.pnlMain.Controls.Add(this.labelEx6);
            this.pnlMain.Controls.Add(this.txtPointValue);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.btnPointPrize);
            this.pnlMain.Controls.Add(this.txtCardId);
            this.pnlMain.Controls.Add(this.labelEx2);
            this.pnlMain.Controls.Add(this.btnSearch);
            this.pnlMain.Controls.Add(this.plInfo);
            this.pnlMain.Size = new System.Drawing.Size(493, 260);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(398, 11);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(493, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 12;
            this.lblTitle.Text = "积分奖励";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(14, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 13;
            this.lblNote.Text = "积分奖励操作";
            this.lblNote.UserProperty = "";
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(403, 18);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(77, 20);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(265, 21);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardNo_KeyDown);
            this.txtCardId.Leave += new System.EventHandler(this.txtCardNo_Leave);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(17, 24);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 2;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // btnPointPrize
            // 
            this.btnPointPrize.ForeColor = System.Drawing.Color.Transparent;
            this.btnPointPrize.Location = new System.Drawing.Point(403, 47);
            this.btnPointPrize.Name = "btnPointPrize";
            this.btnPointPrize.Size = new System.Drawing.Size(75, 23);
            this.btnPointPrize.TabIndex = 5;
            this.btnPointPrize.Text = "奖励(&E)";
            this.btnPointPrize.UseVisualStyleBackColor = true;
            this.btnPointPrize.Click += new System.EventHandler(this.btnPointPrize_Click);
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(16, 50);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(59, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "奖励积分:";
            this.labelEx2.UserProperty = "";
            // 
            // txtPointValue
            // 
            this.txtPointValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtPointValue.Location = new System.Drawing.Point(76, 47);
            this.txtPointValue.Name = "txtPointValue";
            this.txtPointValue.Size = new System.Drawing.Size(308, 21);
            this.txtPointValue.TabIndex = 4;
            this.txtPointValue.TextType = EVMETOR.Renbenor.ExControls.InputType.Number;
            // 
            // plInfo
            // 
            this.plInfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plInfo.BorderType = System.Windows.Forms.DockStyle.Top;
            this.plInfo.Controls.Add(this.txtResidualAmt);
            this.plInfo.Controls.Add(this.labelEx9);
            this.plInfo.Controls.Add(this.txtRalvibexNum);
            this.plInfo.Controls.Add(this.labelEx5);
            this.plInfo.Controls.Add(this.txtCardStatus);
            this.plInfo.Controls.Add(this.labelEx17);
            this.plInfo.Controls.Add(this.txttel);
            this.plInfo.Controls.Add(this.labelEx11);
            this.plInfo.Controls.Add(this.txtSocialId);
            this.plInfo.Controls.Add(this.lblCredential);
            this.plInfo.Controls.Add(this.txtCardName);
            this.plInfo.Controls.Add(this.labelEx8);
            this.plInfo.Controls.Add(this.txtCardFlow);
            this.plInfo.Controls.Add(this.labelEx4);
            this.plInfo.Controls.Add(this.txtCard);
            this.plInfo.Controls.Add(this.labelEx3);
            this.plInfo.Location = new System.Drawing.Point(12, 105);
            this.plInfo.Name = "plInfo";
            this.plInfo.Size = new System.Drawing.Size(470, 145);
            this.plInfo.TabIndex = 6;
            // 
            // txtResidualAmt
            // 
            this.txtResidualAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResidualAmt.Location = new System.Drawing.Point(64, 110);
            this.txtResidualAmt.Name = "txtResidualAmt";
            this.txtResidualAmt.ReadOnly = true;
            this.txtResidualAmt.Size = new System.Drawing.Size(134, 21);
            this.txtResidualAmt.TabIndex = 13;
            this.txtResidualAmt.TabStop = false;
            this.txtResidualAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx9
            // 
            this.labelEx9.AutoSize = true;
            this.labelEx9.BackColor = System.Drawing.Color.Transparent;
            this.labelEx9.Location = new System.Drawing.Point(4, 113);
            this.labelEx9.Name = "labelEx9";
            this.labelEx9.Size = new System.Drawing.Size(59, 12);
            this.labelEx9.TabIndex = 32;
            this.labelEx9.Text = "卡 余 额:";
            this.labelEx9.UserProperty = "";
            // 
            // txtRalvibexNum
            // 
            this.txtRalvibexNum.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRalvibexNum.Location = new System.Drawing.Point(64, 79);
            this.txtRalvibexNum.Name = "txtRalvibexNum";
            this.txtRalvibexNum.ReadOnly = true;
            this.txtRalvibexNum.Size = new System.Drawing.Size(134, 21);
            this.txtRalvibexNum.TabIndex = 11;
            this.txtRalvibexNum.TabStop = false;
            this.txtRalvibexNum.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx5
            // 
            this.labelEx5.AutoSize = true;
            this.labelEx5.BackColor = System.Drawing.Color.Transparent;
            this.labelEx5.Location = new System.Drawing.Point(4, 82);
            this.labelEx5.Name = "labelEx5";
            this.labelEx5.Size = new System.Drawing.Size(59, 12);
            this.labelEx5.TabIndex = 28;
            this.labelEx5.Text = "卡 积 分:";
            this.labelEx5.UserProperty = "";
            // 
            // txtCardStatus
            // 
            this.txtCardStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardStatus.Location = new System.Drawing.Point(279, 108);
            this.txtCardStatus.Name = "txtCardStatus";
            this.txtCardStatus.ReadOnly = true;
            this.txtCardStatus.Size = new System.Drawing.Size(187, 21);
            this.txtCardStatus.TabIndex = 14;
            this.txtCardStatus.TabStop = false;
            this.txtCardStatus.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(217, 113);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 24;
            this.labelEx17.Text = "卡 状 态:";
            this.labelEx17.UserProperty = "";
            // 
            // txttel
            // 
            this.txttel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txttel.Location = new System.Drawing.Point(279, 78);
            this.txttel.Name = "txttel";
            this.txttel.ReadOnly = true;
            this.txttel.Size = new System.Drawing.Size(187, 21);
            this.txttel.TabIndex = 12;
            this.txttel.TabStop = false;
            this.txttel.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(217, 81);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 12;
            this.labelEx11.Text = "联系电话:";
            this.labelEx11.UserProperty = "";
            // 
            // txtSocialId
            // 
            this.txtSocialId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSocialId.Location = new System.Drawing.Point(279, 48);
            this.txtSocialId.Name = "txtSocialId";
            this.txtSocialId.ReadOnly = true;
            this.txtSocialId.Size = new System.Drawing.Size(187, 21);
            this.txtSocialId.TabIndex = 10;
            this.txtSocialId.TabStop = false;
            this.txtSocialId.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // lblCredential
            // 
            this.lblCredential.AutoSize = true;
            this.lblCredential.BackColor = System.Drawing.Color.Transparent;
            this.lblCredential.Location = new System.Drawing.Point(217, 51);
            this.lblCredential.Name = "lblCredential";
            this.lblCredential.Size = new System.Drawing.Size(59, 12);
            this.lblCredential.TabIndex = 8;
            this.lblCredential.Text = "身 份 证:";
            this.lblCredential.UserProperty = "";
            // 
            // txtCardName
            // 
            this.txtCardName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardName.Location = new System.Drawing.Point(64, 48);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(134, 21);
            this.txtCardName.TabIndex = 9;
            this.txtCardName.TabStop = false;
            this.txtCardName.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx8
            // 
            this.labelEx8.AutoSize = true;
            this.labelEx8.BackColor = System.Drawing.Color.Transparent;
            this.labelEx8.Location = new System.Drawing.Point(4, 51);
            this.labelEx8.Name = "labelEx8";
            this.labelEx8.Size = new System.Drawing.Size(59, 12);
            this.labelEx8.TabIndex = 6;
            this.labelEx8.Text = "会员姓名:";
            this.labelEx8.UserProperty = "";
            // 
            // txtCardFlow
            // 
            this.txtCardFlow.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardFlow.Location = new System.Drawing.Point(279, 18);
            this.txtCardFlow.Name = "txtCardFlow";
            this.txtCardFlow.ReadOnly = true;
            this.txtCardFlow.Size = new System.Drawing.Size(187, 21);
            this.txtCardFlow.TabIndex = 8;
            this.txtCardFlow.TabStop = false;
            this.txtCardFlow.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(217, 21);
            this.labelEx4.Name = "labelEx4";
            this.labelEx4.Size = new System.Drawing.Size(59, 12);
            this.labelEx4.TabIndex = 2;
            this.labelEx4.Text = "卡    号:";
            this.labelEx4.UserProperty = "";
            // 
            // txtCard
            // 
            this.txtCard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCard.Location = new System.Drawing.Point(64, 18);
            this.txtCard.Name = "txtCard";
            this.txtCard.ReadOnly = true;
            this.txtCard.Size = new System.Drawing.Size(134, 21);
            this.txtCard.TabIndex = 7;
            this.txtCard.TabStop = false;
            this.txtCard.TextType = EVMETOR.Renbenor.ExControls.InputType.Money;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(4, 22);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "会员卡ID:";
            this.labelEx3.UserProperty = "";
            // 
            // txtRemark
            // 
            this.txtRemark.ByteCount = 40;
            this.txtRemark.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtRemark.Location = new System.Drawing.Point(76, 74);
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(308, 21);
            this.txtRemark.TabIndex = 6;
            // 
            // labelEx6
            // 
            this.labelEx6.AutoSize = true;
            this.labelEx6.BackColor = System.Drawing.Color.Transparent;
            this.labelEx6.Location = new System.Drawing.Point(17, 77);
            this.labelEx6.Name = "labelEx6";
            this.labelEx6.Size = new System.Drawing.Size(59, 12);
            this.labelEx6.TabIndex = 8;
            this.labelEx6.Text = "备    注:";
            this.labelEx6.UserProperty = "";
            // 
            // lbinfo
            // 
            this.lbinfo.AutoSize = true;
            this.lbinfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbinfo.ForeColor = System.Drawing.Color.Red;
            this.lbinfo.Location = new System.Drawing.Point(12, 16);
            this.lbinfo.Name = "lbinfo";
            this.lbinfo.Size = new System.Drawing.Size(228, 12);
            this.lbinfo.TabIndex = 23;
            this.lbinfo.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(344, 19);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 2;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(304, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 23);
            this.btnPrint.TabIndex = 24;
            this.btnPrint.Text = "打印(&P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // FrmPointPrize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(493, 355);
            this.KeyPreview = true;
            this.Name = "FrmPointPrize";
            this.Text = "积分奖励";
            this.Load += new System.EventHandler(this.FrmPointPrize_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPointPrize_KeyDown);
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.plInfo.ResumeLayout(false);
            this.plInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPointPrize;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPointValue;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private EVMETOR.Renbenor.ExControls.PanelEx plInfo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardStatus;
        private EVMETOR.Win.Controls.LabelEx labelEx17;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txttel;
        private EVMETOR.Win.Controls.LabelEx labelEx11;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSocialId;
        private EVMETOR.Win.Controls.LabelEx lblCredential;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardName;
        private EVMETOR.Win.Controls.LabelEx labelEx8;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardFlow;
        private EVMETOR.Win.Controls.LabelEx labelEx4;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCard;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexNum;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtResidualAmt;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRemark;
        private EVMETOR.Win.Controls.LabelEx labelEx6;
        private System.Windows.Forms.Label lbinfo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnPrint;
    }
}
