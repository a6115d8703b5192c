namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetDO
    {
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSheetDO));
            this.uctvWorkDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvConfirmMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucDBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.uctvOperDate = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctvOperId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.uctlSheetNo = new EVMETOR.Renbenor.Client.UControls.UCTextLine();
            this.ucBranchNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.lbSheetNo = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucConsigner = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.txtMemo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbmeno = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVoucherNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.rdbAP = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdbPI = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdbDY = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdbMD = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.pnlContent.SuspendLayout();
            this.pnlMasterInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMasterInfo
            // 
            this.pnlMasterInfo.Controls.Add(this.rdbMD);
            this.pnlMasterInfo.Controls.Add(this.rdbDY);
            this.pnlMasterInfo.Controls.Add(this.rdbPI);
            this.pnlMasterInfo.Controls.Add(this.rdbAP);
            this.pnlMasterInfo.Controls.Add(this.ucVoucherNo);
            this.pnlMasterInfo.Controls.Add(this.txtMemo);
            this.pnlMasterInfo.Controls.Add(this.lbmeno);
            this.pnlMasterInfo.Controls.Add(this.ucConsigner);
            this.pnlMasterInfo.Controls.Add(this.lbSheetNo);
            this.pnlMasterInfo.Controls.Add(this.uctvWorkDate);
            this.pnlMasterInfo.Controls.Add(this.ucBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctvConfirmMan);
            this.pnlMasterInfo.Controls.Add(this.uctvOperDate);
            this.pnlMasterInfo.Controls.Add(this.uctvOperId);
            this.pnlMasterInfo.Controls.Add(this.ucDBranchNO);
            this.pnlMasterInfo.Controls.Add(this.uctlSheetNo);
            this.pnlMasterInfo.Size = new System.Drawing.Size(1000, 180);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctlSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperId, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvOperDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvConfirmMan, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.uctvWorkDate, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbSheetNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucConsigner, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.lbmeno, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.txtMemo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.ucVoucherNo, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbAP, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbPI, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbDY, 0);
            this.pnlMasterInfo.Controls.SetChildIndex(this.rdbMD, 0);
            // 
            // pnlRight
            // 
            this.pnlRight.Size = new System.Drawing.Size(323, 366);
            // 
            // uctvWorkDate
            // 
            this.uctvWorkDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvWorkDate.ByteCount = 20000;
            this.uctvWorkDate.CtlWidth = 120;
            this.uctvWorkDate.isReadOnly = true;
            this.uctvWorkDate.Location = new System.Drawing.Point(742, 124);
            this.uctvWorkDate.Name = "uctvWorkDate";
            this.uctvWorkDate.PasswordChar = '\0';
            this.uctvWorkDate.Size = new System.Drawing.Size(200, 26);
            this.uctvWorkDate.TabIndex = 75;
            this.uctvWorkDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvWorkDate.Title = "审核日期:";
            this.uctvWorkDate.txtEnabled = true;
            this.uctvWorkDate.Value = "";
            // 
            // uctvConfirmMan
            // 
            this.uctvConfirmMan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvConfirmMan.ByteCount = 20000;
            this.uctvConfirmMan.CtlWidth = 120;
            this.uctvConfirmMan.isReadOnly = true;
            this.uctvConfirmMan.Location = new System.Drawing.Point(742, 97);
            this.uctvConfirmMan.Name = "uctvConfirmMan";
            this.uctvConfirmMan.PasswordChar = '\0';
            this.uctvConfirmMan.Size = new System.Drawing.Size(200, 30);
            this.uctvConfirmMan.TabIndex = 74;
            this.uctvConfirmMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvConfirmMan.Title = "审 核 人:";
            this.uctvConfirmMan.txtEnabled = true;
            this.uctvConfirmMan.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.Ctl1Width = 80;
            this.ucDBranchNO.Ctl2Width = 150;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.IsValidate = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(10, 58);
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.ObjName = "";
            this.ucDBranchNO.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucDBranchNO.Result")));
            this.ucDBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucDBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucDBranchNO.TabIndex = 65;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.Value = "";
            // 
            // uctvOperDate
            // 
            this.uctvOperDate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctvOperDate.ByteCount = 20000;
            this.uctvOperDate.CtlWidth = 120;
            this.uctvOperDate.isReadOnly = true;
            this.uctvOperDate.Location = new System.Drawing.Point(742, 71);
            this.uctvOperDate.Name = "uctvOperDate";
            this.uctvOperDate.PasswordChar = '\0';
            this.uctvOperDate.Size = new System.Drawing.Size(200, 30);
            this.uctvOperDate.TabIndex = 73;
            this.uctvOperDate.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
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
            this.uctvOperId.Location = new System.Drawing.Point(742, 45);
            this.uctvOperId.Name = "uctvOperId";
            this.uctvOperId.PasswordChar = '\0';
            this.uctvOperId.Size = new System.Drawing.Size(200, 30);
            this.uctvOperId.TabIndex = 72;
            this.uctvOperId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.uctvOperId.Title = "制 单 人:";
            this.uctvOperId.txtEnabled = true;
            this.uctvOperId.Value = "";
            // 
            // uctlSheetNo
            // 
            this.uctlSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.uctlSheetNo.CtlWidth = 635;
            this.uctlSheetNo.isReadOnly = true;
            this.uctlSheetNo.Location = new System.Drawing.Point(67, 29);
            this.uctlSheetNo.Name = "uctlSheetNo";
            this.uctlSheetNo.Size = new System.Drawing.Size(641, 22);
            this.uctlSheetNo.TabIndex = 64;
            this.uctlSheetNo.TextFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.uctlSheetNo.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.Ctl1Width = 80;
            this.ucBranchNO.Ctl2Width = 150;
            this.ucBranchNO.isButtonEnable = false;
            this.ucBranchNO.isEnable = false;
            this.ucBranchNO.IsValidate = false;
            this.ucBranchNO.Location = new System.Drawing.Point(375, 57);
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.ObjName = "";
            this.ucBranchNO.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucBranchNO.Result")));
            this.ucBranchNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.ViewSheet;
            this.ucBranchNO.Size = new System.Drawing.Size(350, 23);
            this.ucBranchNO.TabIndex = 76;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.Value = "";
            // 
            // lbSheetNo
            // 
            this.lbSheetNo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbSheetNo.AutoSize = true;
            this.lbSheetNo.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetNo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSheetNo.Location = new System.Drawing.Point(18, 36);
            this.lbSheetNo.Name = "lbSheetNo";
            this.lbSheetNo.Size = new System.Drawing.Size(52, 12);
            this.lbSheetNo.TabIndex = 77;
            this.lbSheetNo.Text = "单  号:";
            this.lbSheetNo.UserProperty = "";
            // 
            // ucConsigner
            // 
            this.ucConsigner.Ctl1Width = 80;
            this.ucConsigner.Ctl2Width = 150;
            this.ucConsigner.isButtonEnable = true;
            this.ucConsigner.isEnable = true;
            this.ucConsigner.IsValidate = true;
            this.ucConsigner.Location = new System.Drawing.Point(10, 88);
            this.ucConsigner.Name = "ucConsigner";
            this.ucConsigner.ObjName = "";
            this.ucConsigner.Result = ((System.Collections.Generic.Dictionary<string, object>)(resources.GetObject("ucConsigner.Result")));
            this.ucConsigner.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Seller;
            this.ucConsigner.Size = new System.Drawing.Size(350, 23);
            this.ucConsigner.TabIndex = 78;
            this.ucConsigner.Title = "业 务 员:";
            this.ucConsigner.Value = "";
            // 
            // txtMemo
            // 
            this.txtMemo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtMemo.ByteCount = 60;
            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtMemo.Location = new System.Drawing.Point(73, 148);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(635, 21);
            this.txtMemo.TabIndex = 80;
            // 
            // lbmeno
            // 
            this.lbmeno.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lbmeno.AutoSize = true;
            this.lbmeno.BackColor = System.Drawing.Color.Transparent;
            this.lbmeno.Location = new System.Drawing.Point(11, 154);
            this.lbmeno.Name = "lbmeno";
            this.lbmeno.Size = new System.Drawing.Size(59, 12);
            this.lbmeno.TabIndex = 81;
            this.lbmeno.Text = "备    注:";
            this.lbmeno.UserProperty = "";
            // 
            // ucVoucherNo
            // 
            this.ucVoucherNo.BackValue = null;
            this.ucVoucherNo.CtlWidth = 235;
            this.ucVoucherNo.isButtonEnable = true;
            this.ucVoucherNo.isEnable = true;
            this.ucVoucherNo.Location = new System.Drawing.Point(7, 118);
            this.ucVoucherNo.MuteChoose = false;
            this.ucVoucherNo.Name = "ucVoucherNo";
            this.ucVoucherNo.SearchCodeName = null;
            this.ucVoucherNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.APorders;
            this.ucVoucherNo.Size = new System.Drawing.Size(335, 23);
            this.ucVoucherNo.TabIndex = 82;
            this.ucVoucherNo.Title = "原始单号:";
            this.ucVoucherNo.TitleIsVisble = true;
            this.ucVoucherNo.Value = "";
            // 
            // rdbAP
            // 
            this.rdbAP.AutoSize = true;
            this.rdbAP.Checked = true;
            this.rdbAP.Location = new System.Drawing.Point(400, 88);
            this.rdbAP.Name = "rdbAP";
            this.rdbAP.Size = new System.Drawing.Size(107, 16);
            this.rdbAP.TabIndex = 83;
            this.rdbAP.TabStop = true;
            this.rdbAP.Text = "店间直调申请单";
            this.rdbAP.UseVisualStyleBackColor = true;
            this.rdbAP.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbPI
            // 
            this.rdbPI.AutoSize = true;
            this.rdbPI.Location = new System.Drawing.Point(586, 88);
            this.rdbPI.Name = "rdbPI";
            this.rdbPI.Size = new System.Drawing.Size(83, 16);
            this.rdbPI.TabIndex = 84;
            this.rdbPI.Text = "采购收货单";
            this.rdbPI.UseVisualStyleBackColor = true;
            this.rdbPI.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbDY
            // 
            this.rdbDY.AutoSize = true;
            this.rdbDY.Location = new System.Drawing.Point(586, 124);
            this.rdbDY.Name = "rdbDY";
            this.rdbDY.Size = new System.Drawing.Size(83, 16);
            this.rdbDY.TabIndex = 85;
            this.rdbDY.Text = "调货申请单";
            this.rdbDY.UseVisualStyleBackColor = true;
            this.rdbDY.Visible = false;
            this.rdbDY.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbMD
            // 
            this.rdbMD.AutoSize = true;
            this.rdbMD.Location = new System.Drawing.Point(400, 124);
            this.rdbMD.Name = "rdbMD";
            this.rdbMD.Size = new System.Drawing.Size(83, 16);
            this.rdbMD.TabIndex = 86;
            this.rdbMD.Text = "调拨差异单";
            this.rdbMD.UseVisualStyleBackColor = true;
            // 
            // FrmSheetDO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 720);
            this.Name = "FrmSheetDO";
            this.Text = "直调出库单";
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.pnlMasterInfo.ResumeLayout(false);
            this.pnlMasterInfo.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.FOOD.Client.UControls.UCTextView uctvWorkDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvConfirmMan;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucDBranchNO;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperDate;
        private EVMETOR.FOOD.Client.UControls.UCTextView uctvOperId;
        private EVMETOR.Renbenor.Client.UControls.UCTextLine uctlSheetNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucBranchNO;
        private EVMETOR.Win.Controls.LabelEx lbSheetNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCodeName ucConsigner;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtMemo;
        private EVMETOR.Win.Controls.LabelEx lbmeno;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucVoucherNo;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbPI;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbAP;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbDY;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdbMD;
    }
}
