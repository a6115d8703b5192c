namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmVipItemSaleDetail
    {
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardId;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucClsNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucItemNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucBrandNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSaleMan;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSupcust;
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.ucClsNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucItemNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucBrandNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.ucSaleMan = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucSupcust = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlCondition
            //
            this.pnlCondition.Controls.Add(this.ucSupcust);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucSaleMan);
            this.pnlCondition.Controls.Add(this.ucBrandNO);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 121);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBrandNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSupcust, 0);
            //
            // pnlQuerry
            //
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 411);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            //
            // lblListTitle
            //
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            //
            // btnSearch
            //
            this.btnSearch.Location = new System.Drawing.Point(828, 88);
            //
            // btnExtQuery
            //
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            //
            // ucdtEnd
            //
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 5, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(24, 56);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 96;
            this.ucdtEnd.Title = "结束日期:";
            //
            // ucdtStart
            //
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 10, 9, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(24, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 95;
            this.ucdtStart.Title = "开始日期:";
            //
            // ucCardId
            //
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 120;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(489, 60);
            this.ucCardId.MaxLength = 32767;
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(194, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡    ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            //
            // ucClsNO
            //
            this.ucClsNO.Ctl1Width = 120;
            this.ucClsNO.Ctl2Width = 0;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.IsCancelTxtValueLeave = false;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.IsValidate = false;
            this.ucClsNO.Location = new System.Drawing.Point(235, 30);
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.ObjName = "";
            this.ucClsNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.品类;
            this.ucClsNO.Size = new System.Drawing.Size(225, 23);
            this.ucClsNO.TabIndex = 101;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.Value = "";
            //
            // ucItemNO
            //
            this.ucItemNO.Ctl1Width = 120;
            this.ucItemNO.Ctl2Width = 0;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.IsCancelTxtValueLeave = false;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.IsValidate = false;
            this.ucItemNO.Location = new System.Drawing.Point(235, 59);
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.ObjName = "";
            this.ucItemNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.商品;
            this.ucItemNO.Size = new System.Drawing.Size(225, 23);
            this.ucItemNO.TabIndex = 100;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.Value = "";
            //
            // ucBrandNO
            //
            this.ucBrandNO.Ctl1Width = 120;
            this.ucBrandNO.Ctl2Width = 0;
            this.ucBrandNO.isButtonEnable = true;
            this.ucBrandNO.IsCancelTxtValueLeave = false;
            this.ucBrandNO.isEnable = true;
            this.ucBrandNO.IsValidate = false;
            this.ucBrandNO.Location = new System.Drawing.Point(490, 30);
            this.ucBrandNO.Name = "ucBrandNO";
            this.ucBrandNO.ObjName = "";
            this.ucBrandNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.品牌;
            this.ucBrandNO.Size = new System.Drawing.Size(225, 23);
            this.ucBrandNO.TabIndex = 102;
            this.ucBrandNO.Title = "品    牌:";
            this.ucBrandNO.Value = "";
            //
            // ucSaleMan
            //
            this.ucSaleMan.BackValue = null;
            this.ucSaleMan.CodeName = null;
            this.ucSaleMan.CtlWidth = 100;
            this.ucSaleMan.isButtonEnable = true;
            this.ucSaleMan.isEnable = true;
            this.ucSaleMan.Location = new System.Drawing.Point(23, 88);
            this.ucSaleMan.MuteChoose = false;
            this.ucSaleMan.Name = "ucSaleMan";
            this.ucSaleMan.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.合作分店营业员;
            this.ucSaleMan.ShowName = false;
            this.ucSaleMan.Size = new System.Drawing.Size(200, 23);
            this.ucSaleMan.TabIndex = 103;
            this.ucSaleMan.Title = "营业员:";
            this.ucSaleMan.TitleIsVisble = true;
            this.ucSaleMan.Value = "";
            //
            // ucBranchNo
            //
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CodeName = null;
            this.ucBranchNo.CtlWidth = 116;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(233, 88);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.合作分店加客户加本店;
            this.ucBranchNo.ShowName = false;
            this.ucBranchNo.Size = new System.Drawing.Size(215, 23);
            this.ucBranchNo.TabIndex = 104;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            //
            // ucSupcust
            //
            this.ucSupcust.BackValue = null;
            this.ucSupcust.CodeName = null;
            this.ucSupcust.CtlWidth = 120;
            this.ucSupcust.isButtonEnable = true;
            this.ucSupcust.isEnable = true;
            this.ucSupcust.Location = new System.Drawing.Point(488, 88);
            this.ucSupcust.MuteChoose = false;
            this.ucSupcust.Name = "ucSupcust";
            this.ucSupcust.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.供应商所有加本店;
            this.ucSupcust.ShowName = false;
            this.ucSupcust.Size = new System.Drawing.Size(221, 23);
            this.ucSupcust.TabIndex = 105;
            this.ucSupcust.Title = "供 应 商:";
            this.ucSupcust.TitleIsVisble = true;
            this.ucSupcust.Value = "";
            //
            // FrmVipItemSaleDetail
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipItemSaleDetail";
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
