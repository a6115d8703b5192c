namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetMD
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbbDbNo;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx2;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucSReason;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Win.Controls.LabelEx labelEx3;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucscnOrderMan;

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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cbbDbNo = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.labelEx2 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucSReason = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.labelEx3 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscnOrderMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucscnOrderMan);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.labelEx3);
            this.pnlMasterInfo.Controls.Add(this.ucSReason);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.labelEx2);
            this.pnlMasterInfo.Controls.Add(this.labelEx1);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Controls.Add(this.cbbDbNo);
            this.pnlMasterInfo.Controls.SetChildIndex(this.cbbDbNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx2, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucSReason, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.labelEx3, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucscnOrderMan, 0);
            // 
            // cbbDbNo
            // 
            this.cbbDbNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDbNo.FormattingEnabled = true;
            this.cbbDbNo.Items.AddRange(new object[] {
            "入库",
            "出库"});
            this.cbbDbNo.Location = new System.Drawing.Point(73, 80);
            this.cbbDbNo.Name = "cbbDbNo";
            this.cbbDbNo.Size = new System.Drawing.Size(177, 20);
            this.cbbDbNo.TabIndex = 2;
            this.cbbDbNo.SelectedIndexChanged += new System.EventHandler(this.cbbDbNo_SelectedIndexChanged);
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.CtlWidth = 440;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(65, 26);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(450, 22);
            this.uctlSheetNo.TabIndex = 2;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(14, 33);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(53, 12);
            this.labelEx1.TabIndex = 3;
            this.labelEx1.Text = "单   号:";
            this.labelEx1.UserProperty = "";
            // 
            // labelEx2
            // 
            this.labelEx2.AutoSize = true;
            this.labelEx2.BackColor = System.Drawing.Color.Transparent;
            this.labelEx2.Location = new System.Drawing.Point(14, 85);
            this.labelEx2.Name = "labelEx2";
            this.labelEx2.Size = new System.Drawing.Size(53, 12);
            this.labelEx2.TabIndex = 4;
            this.labelEx2.Text = "方   式:";
            this.labelEx2.UserProperty = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 50;
            this.ucBranchNO.Ctl2Width = 90;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.IsCancelTxtValueLeave = false;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(7, 53);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(250, 23);
            this.ucBranchNO.TabIndex = 5;
            this.ucBranchNO.TabStop = false;
            this.ucBranchNO.Title = "分店仓库:";
            this.ucBranchNO.Value = "";
            // 
            // ucSReason
            // 
            this.ucSReason.Ctl1Width = 50;
            this.ucSReason.Ctl2Width = 90;
            this.ucSReason.isButtonEnable = true;
            this.ucSReason.IsCancelTxtValueLeave = false;
            this.ucSReason.isEnable = true;
            this.ucSReason.IsValidate = true;
            this.ucSReason.Location = new System.Drawing.Point(266, 80);
            this.ucSReason.Name = "ucSReason";
            this.ucSReason.ObjName = "";
            this.ucSReason.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Reason;
            this.ucSReason.Size = new System.Drawing.Size(250, 23);
            this.ucSReason.TabIndex = 3;
            this.ucSReason.Title = "原   因:";
            this.ucSReason.Value = "";
            // 
            // labelEx3
            // 
            this.labelEx3.AutoSize = true;
            this.labelEx3.BackColor = System.Drawing.Color.Transparent;
            this.labelEx3.Location = new System.Drawing.Point(14, 112);
            this.labelEx3.Name = "labelEx3";
            this.labelEx3.Size = new System.Drawing.Size(53, 12);
            this.labelEx3.TabIndex = 8;
            this.labelEx3.Text = "备   注:";
            this.labelEx3.UserProperty = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.Enabled = false;
            this.uctvOperId.isReadOnly = false;
            this.uctvOperId.Location = new System.Drawing.Point(535, 26);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 22);
            this.uctvOperId.TabIndex = 9;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.Enabled = false;
            this.uctvConfirmMan.isReadOnly = false;
            this.uctvConfirmMan.Location = new System.Drawing.Point(535, 80);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 22);
            this.uctvConfirmMan.TabIndex = 11;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.Enabled = false;
            this.uctvOperDate.isReadOnly = false;
            this.uctvOperDate.Location = new System.Drawing.Point(535, 53);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 22);
            this.uctvOperDate.TabIndex = 10;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.Enabled = false;
            this.uctvWorkDate.isReadOnly = false;
            this.uctvWorkDate.Location = new System.Drawing.Point(535, 107);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 22);
            this.uctvWorkDate.TabIndex = 12;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(70, 106);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(440, 21);
            this.txtMemo.TabIndex = 4;
            // 
            // ucscnOrderMan
            // 
            this.ucscnOrderMan.Ctl1Width = 50;
            this.ucscnOrderMan.Ctl2Width = 90;
            this.ucscnOrderMan.isButtonEnable = true;
            this.ucscnOrderMan.IsCancelTxtValueLeave = false;
            this.ucscnOrderMan.isEnable = true;
            this.ucscnOrderMan.IsValidate = false;
            this.ucscnOrderMan.Location = new System.Drawing.Point(266, 52);
            this.ucscnOrderMan.Name = "ucscnOrderMan";
            this.ucscnOrderMan.ObjName = "";
            this.ucscnOrderMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Employee;
            this.ucscnOrderMan.Size = new System.Drawing.Size(250, 23);
            this.ucscnOrderMan.TabIndex = 1;
            this.ucscnOrderMan.Title = "经手人:";
            this.ucscnOrderMan.Value = "";
            // 
            // FrmSheetMD
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetOO";
            this.Text = "损溢单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
