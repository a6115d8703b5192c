namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmVipCardChangeStatus
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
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
            this.btnStatusChange = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.btnSearch = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.plChange = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.buttonEx3 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx2 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.buttonEx1 = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.plInfo.SuspendLayout();
            this.plChange.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 324);
            this.pnlFooter.Size = new System.Drawing.Size(528, 49);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.plChange);
            this.pnlMain.Controls.Add(this.plInfo);
            this.pnlMain.Size = new System.Drawing.Size(528, 275);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(434, 12);
            this.btnClose.TabIndex = 13;
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(528, 49);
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
            this.plInfo.Location = new System.Drawing.Point(16, 91);
            this.plInfo.Name = "plInfo";
            this.plInfo.Size = new System.Drawing.Size(496, 148);
            this.plInfo.TabIndex = 8;
            // 
            // txtResidualAmt
            // 
            this.txtResidualAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtResidualAmt.Location = new System.Drawing.Point(64, 110);
            this.txtResidualAmt.Name = "txtResidualAmt";
            this.txtResidualAmt.ReadOnly = true;
            this.txtResidualAmt.Size = new System.Drawing.Size(134, 21);
            this.txtResidualAmt.TabIndex = 11;
            this.txtResidualAmt.TabStop = false;
            this.txtResidualAmt.TextType = 5;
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
            this.txtRalvibexNum.TabIndex = 9;
            this.txtRalvibexNum.TabStop = false;
            this.txtRalvibexNum.TextType = 5;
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
            this.txtCardStatus.Location = new System.Drawing.Point(297, 108);
            this.txtCardStatus.Name = "txtCardStatus";
            this.txtCardStatus.ReadOnly = true;
            this.txtCardStatus.Size = new System.Drawing.Size(187, 21);
            this.txtCardStatus.TabIndex = 12;
            this.txtCardStatus.TabStop = false;
            this.txtCardStatus.TextType = 5;
            // 
            // labelEx17
            // 
            this.labelEx17.AutoSize = true;
            this.labelEx17.BackColor = System.Drawing.Color.Transparent;
            this.labelEx17.Location = new System.Drawing.Point(235, 113);
            this.labelEx17.Name = "labelEx17";
            this.labelEx17.Size = new System.Drawing.Size(59, 12);
            this.labelEx17.TabIndex = 24;
            this.labelEx17.Text = "卡 状 态:";
            this.labelEx17.UserProperty = "";
            // 
            // txttel
            // 
            this.txttel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txttel.Location = new System.Drawing.Point(297, 78);
            this.txttel.Name = "txttel";
            this.txttel.ReadOnly = true;
            this.txttel.Size = new System.Drawing.Size(187, 21);
            this.txttel.TabIndex = 10;
            this.txttel.TabStop = false;
            this.txttel.TextType = 5;
            // 
            // labelEx11
            // 
            this.labelEx11.AutoSize = true;
            this.labelEx11.BackColor = System.Drawing.Color.Transparent;
            this.labelEx11.Location = new System.Drawing.Point(235, 81);
            this.labelEx11.Name = "labelEx11";
            this.labelEx11.Size = new System.Drawing.Size(59, 12);
            this.labelEx11.TabIndex = 12;
            this.labelEx11.Text = "联系电话:";
            this.labelEx11.UserProperty = "";
            // 
            // txtSocialId
            // 
            this.txtSocialId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSocialId.Location = new System.Drawing.Point(297, 48);
            this.txtSocialId.Name = "txtSocialId";
            this.txtSocialId.ReadOnly = true;
            this.txtSocialId.Size = new System.Drawing.Size(187, 21);
            this.txtSocialId.TabIndex = 8;
            this.txtSocialId.TabStop = false;
            this.txtSocialId.TextType = 5;
            // 
            // lblCredential
            // 
            this.lblCredential.AutoSize = true;
            this.lblCredential.BackColor = System.Drawing.Color.Transparent;
            this.lblCredential.Location = new System.Drawing.Point(235, 51);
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
            this.txtCardName.TabIndex = 7;
            this.txtCardName.TabStop = false;
            this.txtCardName.TextType = 5;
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
            this.txtCardFlow.Location = new System.Drawing.Point(297, 18);
            this.txtCardFlow.Name = "txtCardFlow";
            this.txtCardFlow.ReadOnly = true;
            this.txtCardFlow.Size = new System.Drawing.Size(187, 21);
            this.txtCardFlow.TabIndex = 6;
            this.txtCardFlow.TabStop = false;
            this.txtCardFlow.TextType = 5;
            // 
            // labelEx4
            // 
            this.labelEx4.AutoSize = true;
            this.labelEx4.BackColor = System.Drawing.Color.Transparent;
            this.labelEx4.Location = new System.Drawing.Point(235, 21);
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
            this.txtCard.TabIndex = 5;
            this.txtCard.TabStop = false;
            this.txtCard.TextType = 5;
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(4, 22);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(59, 12);
            this.labelEx3.TabIndex = 0;
            this.labelEx3.Text = "会 员 ID:";
            this.labelEx3.UserProperty = "";
            // 
            // btnStatusChange
            // 
            this.btnStatusChange.ForeColor = System.Drawing.Color.Transparent;
            this.btnStatusChange.Location = new System.Drawing.Point(3, 48);
            this.btnStatusChange.Name = "btnStatusChange";
            this.btnStatusChange.Size = new System.Drawing.Size(75, 23);
            this.btnStatusChange.TabIndex = 4;
            this.btnStatusChange.Text = "挂失(&L)";
            this.btnStatusChange.UseVisualStyleBackColor = true;
            this.btnStatusChange.Click += new System.EventHandler(this.btnbtnStatusChange_Click);
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(301, 14);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 23);
            this.btnGetIC.TabIndex = 2;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(4, 19);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 12;
            this.labelEx1.Text = "会 员 ID:";
            this.labelEx1.UserProperty = "";
            // 
            // txtCardId
            // 
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(64, 16);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(219, 21);
            this.txtCardId.TabIndex = 1;
            this.txtCardId.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCardId_KeyDown);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(359, 14);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 3;
            this.btnSearch.Text = "查询(&Q)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(14, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(70, 12);
            this.lblTitle.TabIndex = 16;
            this.lblTitle.Text = "充值卡管理";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(14, 25);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(89, 12);
            this.lblNote.TabIndex = 17;
            this.lblNote.Text = "管理充值卡状态";
            this.lblNote.UserProperty = "";
            // 
            // plChange
            // 
            this.plChange.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plChange.BorderType = System.Windows.Forms.DockStyle.None;
            this.plChange.Controls.Add(this.buttonEx3);
            this.plChange.Controls.Add(this.buttonEx2);
            this.plChange.Controls.Add(this.buttonEx1);
            this.plChange.Controls.Add(this.btnGetIC);
            this.plChange.Controls.Add(this.btnStatusChange);
            this.plChange.Controls.Add(this.txtCardId);
            this.plChange.Controls.Add(this.btnSearch);
            this.plChange.Controls.Add(this.labelEx1);
            this.plChange.Location = new System.Drawing.Point(16, 6);
            this.plChange.Name = "plChange";
            this.plChange.Size = new System.Drawing.Size(496, 79);
            this.plChange.TabIndex = 13;
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(246, 48);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(75, 23);
            this.buttonEx3.TabIndex = 15;
            this.buttonEx3.Text = "作废(&B)";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.btnbtnStatusChange_Click);
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(165, 48);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(75, 23);
            this.buttonEx2.TabIndex = 14;
            this.buttonEx2.Text = "退卡(&T)";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.btnbtnStatusChange_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(84, 48);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(75, 23);
            this.buttonEx1.TabIndex = 13;
            this.buttonEx1.Text = "恢复(&R)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.btnbtnStatusChange_Click);
            // 
            // FrmVipCardChangeStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 373);
            this.Name = "FrmVipCardChangeStatus";
            this.Text = "FrmVipCardChangeStatus";
            this.Load += new System.EventHandler(this.FrmVipCardChangeStatus_Load);
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.plInfo.ResumeLayout(false);
            this.plInfo.PerformLayout();
            this.plChange.ResumeLayout(false);
            this.plChange.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Renbenor.ExControls.PanelEx plInfo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtResidualAmt;
        private EVMETOR.Win.Controls.LabelEx labelEx9;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRalvibexNum;
        private EVMETOR.Win.Controls.LabelEx labelEx5;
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
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnStatusChange;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSearch;
        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private EVMETOR.Renbenor.ExControls.PanelEx plChange;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx3;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx2;
        private Microsoft.WinControls.Default.Buttons.ButtonEx buttonEx1;
    }
}
