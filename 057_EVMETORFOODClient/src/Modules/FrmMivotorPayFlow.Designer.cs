using EVMETOR.FOOD.Client.UControls;

namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmMivotorPayFlow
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscitemNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPPNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscPayWay = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucPosNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.cbSellWay = new EVMETOR.Renbenor.ExControls.ComboBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucVipNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSaleman = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucSheetNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucCardID = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucscClsNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscClsNo);
            this.pnlCondition.Controls.Add(this.ucCardID);
            this.pnlCondition.Controls.Add(this.ucSheetNo);
            this.pnlCondition.Controls.Add(this.ucscSaleman);
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucVipNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.cbSellWay);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucPosNo);
            this.pnlCondition.Controls.Add(this.ucscPayWay);
            this.pnlCondition.Controls.Add(this.ucscPPNo);
            this.pnlCondition.Controls.Add(this.ucscitemNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 173);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscitemNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPPNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscPayWay, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucPosNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.cbSellWay, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucVipNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSaleman, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardID, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 359);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(468, 136);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(16, 29);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucscitemNo
            // 
            this.ucscitemNo.BackValue = null;
            this.ucscitemNo.CtlWidth = 90;
            this.ucscitemNo.isButtonEnable = true;
            this.ucscitemNo.isEnable = true;
            this.ucscitemNo.Location = new System.Drawing.Point(16, 82);
            this.ucscitemNo.MuteChoose = false;
            this.ucscitemNo.Name = "ucscitemNo";
            this.ucscitemNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SearCh_ItemNo_QryAll;
            this.ucscitemNo.Size = new System.Drawing.Size(187, 23);
            this.ucscitemNo.TabIndex = 97;
            this.ucscitemNo.Title = "货    号:";
            this.ucscitemNo.TitleIsVisble = true;
            this.ucscitemNo.Value = "";
            // 
            // ucscPPNo
            // 
            this.ucscPPNo.BackValue = null;
            this.ucscPPNo.CtlWidth = 80;
            this.ucscPPNo.isButtonEnable = true;
            this.ucscPPNo.isEnable = true;
            this.ucscPPNo.Location = new System.Drawing.Point(402, 57);
            this.ucscPPNo.MuteChoose = false;
            this.ucscPPNo.Name = "ucscPPNo";
            this.ucscPPNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SearCh_Brand_QueryAll;
            this.ucscPPNo.Size = new System.Drawing.Size(178, 23);
            this.ucscPPNo.TabIndex = 98;
            this.ucscPPNo.Title = "品    牌:";
            this.ucscPPNo.TitleIsVisble = true;
            this.ucscPPNo.Value = "";
            this.ucscPPNo.Visible = false;
            // 
            // ucscPayWay
            // 
            this.ucscPayWay.BackValue = null;
            this.ucscPayWay.CtlWidth = 80;
            this.ucscPayWay.isButtonEnable = true;
            this.ucscPayWay.isEnable = true;
            this.ucscPayWay.Location = new System.Drawing.Point(16, 108);
            this.ucscPayWay.MuteChoose = false;
            this.ucscPayWay.Name = "ucscPayWay";
            this.ucscPayWay.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Search_CusSuppCode;
            this.ucscPayWay.Size = new System.Drawing.Size(178, 23);
            this.ucscPayWay.TabIndex = 99;
            this.ucscPayWay.Title = "付款方式:";
            this.ucscPayWay.TitleIsVisble = true;
            this.ucscPayWay.Value = "";
            // 
            // ucPosNo
            // 
            this.ucPosNo.ByteCount = 20000;
            this.ucPosNo.CtlWidth = 110;
            this.ucPosNo.isReadOnly = false;
            this.ucPosNo.Location = new System.Drawing.Point(403, 83);
            this.ucPosNo.Name = "ucPosNo";
            this.ucPosNo.PasswordChar = '\0';
            this.ucPosNo.Size = new System.Drawing.Size(178, 23);
            this.ucPosNo.TabIndex = 102;
            this.ucPosNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucPosNo.Title = "POS机 号:";
            this.ucPosNo.txtEnabled = true;
            this.ucPosNo.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 80;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(215, 109);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Search_Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(178, 23);
            this.ucBranchNo.TabIndex = 103;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // cbSellWay
            // 
            this.cbSellWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSellWay.FormattingEnabled = true;
            this.cbSellWay.Items.AddRange(new object[] {
            "全部",
            "销售",
            "退货"});
            this.cbSellWay.Location = new System.Drawing.Point(468, 111);
            this.cbSellWay.Name = "cbSellWay";
            this.cbSellWay.Size = new System.Drawing.Size(111, 20);
            this.cbSellWay.TabIndex = 104;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(407, 119);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 105;
            this.labelEx1.Text = "销售方式:";
            this.labelEx1.UserProperty = "";
            // 
            // ucVipNo
            // 
            this.ucVipNo.ByteCount = 20000;
            this.ucVipNo.CtlWidth = 122;
            this.ucVipNo.isReadOnly = false;
            this.ucVipNo.Location = new System.Drawing.Point(15, 137);
            this.ucVipNo.Name = "ucVipNo";
            this.ucVipNo.PasswordChar = '\0';
            this.ucVipNo.Size = new System.Drawing.Size(194, 22);
            this.ucVipNo.TabIndex = 106;
            this.ucVipNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucVipNo.Title = "会 员 号:";
            this.ucVipNo.txtEnabled = true;
            this.ucVipNo.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 14, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = false;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(15, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(212, 29);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Search_Cashier;
            this.ucscOperId.Size = new System.Drawing.Size(178, 23);
            this.ucscOperId.TabIndex = 109;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // ucscSaleman
            // 
            this.ucscSaleman.BackValue = null;
            this.ucscSaleman.CtlWidth = 80;
            this.ucscSaleman.isButtonEnable = true;
            this.ucscSaleman.isEnable = true;
            this.ucscSaleman.Location = new System.Drawing.Point(212, 55);
            this.ucscSaleman.MuteChoose = false;
            this.ucscSaleman.Name = "ucscSaleman";
            this.ucscSaleman.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Search_Employee;
            this.ucscSaleman.Size = new System.Drawing.Size(178, 23);
            this.ucscSaleman.TabIndex = 110;
            this.ucscSaleman.Title = "营 业 员:";
            this.ucscSaleman.TitleIsVisble = true;
            this.ucscSaleman.Value = "";
            // 
            // ucSheetNo
            // 
            this.ucSheetNo.ByteCount = 20000;
            this.ucSheetNo.CtlWidth = 110;
            this.ucSheetNo.isReadOnly = false;
            this.ucSheetNo.Location = new System.Drawing.Point(212, 81);
            this.ucSheetNo.Name = "ucSheetNo";
            this.ucSheetNo.PasswordChar = '\0';
            this.ucSheetNo.Size = new System.Drawing.Size(178, 22);
            this.ucSheetNo.TabIndex = 111;
            this.ucSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucSheetNo.Title = "单    号:";
            this.ucSheetNo.txtEnabled = true;
            this.ucSheetNo.Value = "";
            // 
            // ucCardID
            // 
            this.ucCardID.ByteCount = 20000;
            this.ucCardID.CtlWidth = 110;
            this.ucCardID.isReadOnly = false;
            this.ucCardID.Location = new System.Drawing.Point(215, 137);
            this.ucCardID.Name = "ucCardID";
            this.ucCardID.PasswordChar = '\0';
            this.ucCardID.Size = new System.Drawing.Size(178, 22);
            this.ucCardID.TabIndex = 112;
            this.ucCardID.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardID.Title = "卡 券 号:";
            this.ucCardID.txtEnabled = true;
            this.ucCardID.Value = "";
            // 
            // ucscClsNo
            // 
            this.ucscClsNo.BackValue = null;
            this.ucscClsNo.CtlWidth = 80;
            this.ucscClsNo.isButtonEnable = true;
            this.ucscClsNo.isEnable = true;
            this.ucscClsNo.Location = new System.Drawing.Point(401, 29);
            this.ucscClsNo.MuteChoose = false;
            this.ucscClsNo.Name = "ucscClsNo";
            this.ucscClsNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Search_ItemClass;
            this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
            this.ucscClsNo.TabIndex = 113;
            this.ucscClsNo.Title = "类    别:";
            this.ucscClsNo.TitleIsVisble = true;
            this.ucscClsNo.Value = "";
            this.ucscClsNo.Visible = false;
            // 
            // FrmMivotorPayFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorPayFlow";
            this.Text = "收银流水";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private UCDateTime ucdtStart;
        private UCSearchCode ucscitemNo;
        private UCSearchCode ucscPPNo;
        private UCSearchCode ucscPayWay;
        private UCTextView ucPosNo;
        private UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.ExControls.ComboBoxEx cbSellWay;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private UCTextView ucVipNo;
        private UCDateTime ucdtEnd;
        private UCSearchCode ucscOperId;
        private UCSearchCode ucscSaleman;
        private UCTextView ucSheetNo;
        private UCTextView ucCardID;
        private UCSearchCode ucscClsNo;

    }
}
