namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSysNoticeInput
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
            this.lblTitle = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.lblNote = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtMsgSubject = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtMsgDetail = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.btnSave = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtMsgBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlFooter.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Size = new System.Drawing.Size(470, 49);
            this.pnlFooter.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlFooter.Controls.SetChildIndex(this.btnSave, 0);
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.txtMsgBranch);
            this.pnlMain.Controls.Add(this.labelEx1);
            this.pnlMain.Controls.Add(this.txtMsgDetail);
            this.pnlMain.Controls.Add(this.txtMsgSubject);
            this.pnlMain.Controls.Add(this.txtOperDate);
            this.pnlMain.Controls.Add(this.txtOperId);
            this.pnlMain.Size = new System.Drawing.Size(470, 282);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(347, 14);
            this.btnClose.Visible = true;
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblTitle);
            this.pnlTitle.Controls.Add(this.lblNote);
            this.pnlTitle.Size = new System.Drawing.Size(470, 49);
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.Location = new System.Drawing.Point(22, 10);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(57, 12);
            this.lblTitle.TabIndex = 14;
            this.lblTitle.Text = "系统公告";
            this.lblTitle.UserProperty = "";
            // 
            // lblNote
            // 
            this.lblNote.AutoSize = true;
            this.lblNote.BackColor = System.Drawing.Color.Transparent;
            this.lblNote.Location = new System.Drawing.Point(22, 26);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(77, 12);
            this.lblNote.TabIndex = 15;
            this.lblNote.Text = "发布系统公告";
            this.lblNote.UserProperty = "";
            // 
            // txtOperId
            // 
            this.txtOperId.ByteCount = 20000;
            this.txtOperId.CtlWidth = 124;
            this.txtOperId.isReadOnly = true;
            this.txtOperId.Location = new System.Drawing.Point(13, 8);
            this.txtOperId.Name = "txtOperId";
            this.txtOperId.PasswordChar = '\0';
            this.txtOperId.Size = new System.Drawing.Size(194, 22);
            this.txtOperId.TabIndex = 0;
            this.txtOperId.TextType = 5;
            this.txtOperId.Title = "发 布 人:";
            this.txtOperId.txtEnabled = true;
            this.txtOperId.Value = "";
            // 
            // txtOperDate
            // 
            this.txtOperDate.ByteCount = 20000;
            this.txtOperDate.CtlWidth = 124;
            this.txtOperDate.isReadOnly = true;
            this.txtOperDate.Location = new System.Drawing.Point(258, 8);
            this.txtOperDate.Name = "txtOperDate";
            this.txtOperDate.PasswordChar = '\0';
            this.txtOperDate.Size = new System.Drawing.Size(194, 22);
            this.txtOperDate.TabIndex = 1;
            this.txtOperDate.TextType = 5;
            this.txtOperDate.Title = "日    期:";
            this.txtOperDate.txtEnabled = true;
            this.txtOperDate.Value = "";
            // 
            // txtMsgSubject
            // 
            this.txtMsgSubject.ByteCount = 20000;
            this.txtMsgSubject.CtlWidth = 370;
            this.txtMsgSubject.isReadOnly = false;
            this.txtMsgSubject.Location = new System.Drawing.Point(11, 66);
            this.txtMsgSubject.Name = "txtMsgSubject";
            this.txtMsgSubject.PasswordChar = '\0';
            this.txtMsgSubject.Size = new System.Drawing.Size(441, 22);
            this.txtMsgSubject.TabIndex = 3;
            this.txtMsgSubject.Title = "公告标题:";
            this.txtMsgSubject.txtEnabled = true;
            this.txtMsgSubject.Value = "";
            // 
            // txtMsgDetail
            // 
            this.txtMsgDetail.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMsgDetail.Location = new System.Drawing.Point(76, 98);
            this.txtMsgDetail.Multiline = true;
            this.txtMsgDetail.Name = "txtMsgDetail";
            this.txtMsgDetail.Size = new System.Drawing.Size(370, 171);
            this.txtMsgDetail.TabIndex = 4;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(16, 97);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 5;
            this.labelEx1.Text = "公告内容:";
            this.labelEx1.UserProperty = "";
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(258, 14);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "保存(&S)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtMsgBranch
            // 
            this.txtMsgBranch.BackValue = null;
            this.txtMsgBranch.CtlWidth = 335;
            this.txtMsgBranch.isButtonEnable = true;
            this.txtMsgBranch.isEnable = false;
            this.txtMsgBranch.Location = new System.Drawing.Point(12, 36);
            this.txtMsgBranch.MuteChoose = true;
            this.txtMsgBranch.Name = "txtMsgBranch";
            this.txtMsgBranch.SearchFlag = ((EVMETOR.Renbenor.Model.SearchCodeFlag)(((EVMETOR.Renbenor.Model.SearchCodeFlag.BranchUsers | EVMETOR.Renbenor.Model.SearchCodeFlag.All)
                        | EVMETOR.Renbenor.Model.SearchCodeFlag.OnlyCode)));
            this.txtMsgBranch.Size = new System.Drawing.Size(434, 23);
            this.txtMsgBranch.TabIndex = 6;
            this.txtMsgBranch.Title = "收 件 人:";
            this.txtMsgBranch.TitleIsVisble = true;
            this.txtMsgBranch.Value = "";
            // 
            // FrmSysNoticeInput
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(470, 380);
            this.Name = "FrmSysNoticeInput";
            this.Text = "系统公告";
            this.Load += new System.EventHandler(this.FrmSysNoticeInput_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSysNoticeInput_FormClosing); 
            this.pnlFooter.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx lblTitle;
        private EVMETOR.Win.Controls.LabelEx lblNote;
        private EVMETOR.Renbenor.Client.UControls.UCTextView txtOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView txtOperDate;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMsgDetail;
        private EVMETOR.Renbenor.Client.UControls.UCTextView txtMsgSubject;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnSave;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode txtMsgBranch;
    }
}
