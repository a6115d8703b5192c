namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetYP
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
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.txtSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucSearchBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucSearchBranch);
            this.pnlMasterInfo.Controls.Add(this.txtSheetNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSearchBranch, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(15, 30);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 106;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 40;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(75, 89);
            this.txtMemo.MaxLength = 20;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 130;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(17, 92);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 113;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.CtlWidth = 635;
            this.txtSheetNo.Enabled = false;
            this.txtSheetNo.isReadOnly = false;
            this.txtSheetNo.Location = new System.Drawing.Point(70, 24);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(325, 24);
            this.txtSheetNo.TabIndex = 118;
            this.txtSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSheetNo.Value = "";
            // 
            // ucSearchBranch
            // 
            this.ucSearchBranch.Ctl1Width = 95;
            this.ucSearchBranch.Ctl2Width = 185;
            this.ucSearchBranch.isButtonEnable = false;
            this.ucSearchBranch.IsCancelTxtValueLeave = false;
            this.ucSearchBranch.isEnable = false;
            this.ucSearchBranch.IsValidate = false;
            this.ucSearchBranch.Location = new System.Drawing.Point(12, 56);
            this.ucSearchBranch.Name = "ucSearchBranch";
            this.ucSearchBranch.ObjName = "";
            this.ucSearchBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.DataAuthority;
            this.ucSearchBranch.Size = new System.Drawing.Size(400, 23);
            this.ucSearchBranch.TabIndex = 120;
            this.ucSearchBranch.TabStop = false;
            this.ucSearchBranch.Title = "分店仓库:";
            this.ucSearchBranch.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 124;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(520, 26);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(194, 22);
            this.uctvOperId.TabIndex = 122;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            this.uctvOperId.Title = "操 作 员:";
            this.uctvOperId.txtEnabled = false;
            this.uctvOperId.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 124;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(520, 54);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(194, 22);
            this.uctvOperDate.TabIndex = 123;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.String;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = false;
            this.uctvOperDate.Value = "";
            // 
            // FrmSheetYP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetYP";
            this.Text = "预盘单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine txtSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucSearchBranch;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
    }
}
