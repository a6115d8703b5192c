namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetAP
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
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucConsigner = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.uctvWorkDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucDBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctvConfirmMan = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperDate = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucVoucherNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.ucVoucherNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.ucDBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 150);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucVoucherNo, 0);
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtMemo.Location = new System.Drawing.Point(78, 115);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 106;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(16, 119);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 104;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.IsCancelTxtValueLeave = false;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(15, 87);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Salesman;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 102;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(23, 37);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 101;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(747, 110);
            this.uctvWorkDate.MaxLength = 32767;
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 99;
            this.uctvWorkDate.TabStop = false;
            this.uctvWorkDate.TextType = 5;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.Ctl1Width = 80;
            this.ucDBranchNO.Ctl2Width = 150;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.IsCancelTxtValueLeave = false;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.IsValidate = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(380, 58);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.ObjName = "";
            this.ucDBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.DistBranch;
            this.ucDBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucDBranchNO.TabIndex = 100;
            this.ucDBranchNO.Title = "调出分店:";
            this.ucDBranchNO.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(747, 83);
            this.uctvConfirmMan.MaxLength = 32767;
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 98;
            this.uctvConfirmMan.TabStop = false;
            this.uctvConfirmMan.TextType = 5;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(747, 57);
            this.uctvOperDate.MaxLength = 32767;
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 97;
            this.uctvOperDate.TabStop = false;
            this.uctvOperDate.TextType = 5;
            this.uctvOperDate.Title = "制单日期:";
            this.uctvOperDate.txtEnabled = true;
            this.uctvOperDate.Value = "";
            // 
            // uctvOperId
            // 
            this.uctvOperId.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperId.ByteCount = 20000;
            this.uctvOperId.CtlWidth = 120;
            this.uctvOperId.isReadOnly = true;
            this.uctvOperId.Location = new System.Drawing.Point(747, 31);
            this.uctvOperId.MaxLength = 32767;
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 96;
            this.uctvOperId.TabStop = false;
            this.uctvOperId.TextType = 5;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 150;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.IsCancelTxtValueLeave = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(15, 58);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 95;
            this.ucBranchNO.TabStop = false;
            this.ucBranchNO.Title = "调入仓库:";
            this.ucBranchNO.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(72, 30);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 94;
            this.uctlSheetNo.TabStop = false;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucVoucherNo
            // 
            this.ucVoucherNo.BackValue = null;
            this.ucVoucherNo.CodeName = null;
            this.ucVoucherNo.CtlWidth = 230;
            this.ucVoucherNo.isButtonEnable = false;
            this.ucVoucherNo.isEnable = false;
            this.ucVoucherNo.Location = new System.Drawing.Point(378, 87);
            this.ucVoucherNo.MuteChoose = false;
            this.ucVoucherNo.Name = "ucVoucherNo";
            this.ucVoucherNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.PISheet;
            this.ucVoucherNo.ShowName = false;
            this.ucVoucherNo.Size = new System.Drawing.Size(335, 23);
            this.ucVoucherNo.TabIndex = 105;
            this.ucVoucherNo.Title = "采购收货:";
            this.ucVoucherNo.TitleIsVisble = true;
            this.ucVoucherNo.Value = "";
            // 
            // FrmSheetAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetAP";
            this.Text = "店间调拨申请单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.Renbenor.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucDBranchNO;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucConsigner;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucVoucherNo;
    }
}
