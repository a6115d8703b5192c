namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmVipItemSaleSumary
    {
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
        /// 设计器支持所必需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucSaleMan = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucClsNO = new EVMETOR.FOOD.Client.UControls.UCSearchCodeName();
            this.ucItemNO = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.btnShow = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.txtValue = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucBranchNo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucClsNO);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucSaleMan);
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSaleMan, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucClsNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 420);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(524, 84);
            this.btnSearch.Size = new System.Drawing.Size(76, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(744, 52);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 4, 23, 59, 59, 0);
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
            this.ucCardId.CtlWidth = 133;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(403, 30);
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(201, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡   ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // ucSaleMan
            // 
            this.ucSaleMan.ByteCount = 20000;
            this.ucSaleMan.CtlWidth = 124;
            this.ucSaleMan.isReadOnly = false;
            this.ucSaleMan.Location = new System.Drawing.Point(24, 84);
            this.ucSaleMan.Name = "ucSaleMan";
            this.ucSaleMan.PasswordChar = '\0';
            this.ucSaleMan.Size = new System.Drawing.Size(194, 22);
            this.ucSaleMan.TabIndex = 98;
            this.ucSaleMan.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucSaleMan.Title = "营 业 员:";
            this.ucSaleMan.txtEnabled = true;
            this.ucSaleMan.Value = "";
            this.ucSaleMan.Visible = false;
            // 
            // ucClsNO
            // 
            this.ucClsNO.Ctl1Width = 100;
            this.ucClsNO.Ctl2Width = 0;
            this.ucClsNO.isButtonEnable = true;
            this.ucClsNO.isEnable = true;
            this.ucClsNO.IsValidate = false;
            this.ucClsNO.Location = new System.Drawing.Point(196, 27);
            this.ucClsNO.Name = "ucClsNO";
            this.ucClsNO.ObjName = "";
            this.ucClsNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.HAS_ALL_QUERY;
            this.ucClsNO.Size = new System.Drawing.Size(198, 23);
            this.ucClsNO.TabIndex = 99;
            this.ucClsNO.Title = "类    别:";
            this.ucClsNO.Value = "";
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(194, 55);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.NONE;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 100;
            this.ucItemNO.Title = "货    号:";
            this.ucItemNO.TitleIsVisble = true;
            this.ucItemNO.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.Controls.Add(this.btnShow);
            this.ucBranchNo.Controls.Add(this.txtValue);
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(403, 54);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.HAS_ALL_QUERY | EVMETOR.FOOD.Common.SearchCodeFlag.BRANCH;
            this.ucBranchNo.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNo.TabIndex = 101;
            this.ucBranchNo.Title = "分店仓库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "";
            // 
            // btnShow
            // 
            this.btnShow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnShow.Enabled = false;
            this.btnShow.ForeColor = System.Drawing.Color.Transparent;
            this.btnShow.Location = new System.Drawing.Point(169, 0);
            this.btnShow.Name = "btnShow";
            this.btnShow.Size = new System.Drawing.Size(30, 22);
            this.btnShow.TabIndex = 9;
            this.btnShow.Text = "…";
            this.btnShow.UseVisualStyleBackColor = true;
            // 
            // txtValue
            // 
            this.txtValue.Enabled = false;
            this.txtValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtValue.Location = new System.Drawing.Point(65, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(100, 21);
            this.txtValue.TabIndex = 4;
            this.txtValue.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // FrmVipItemSaleSumary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmVipItemSaleSumary";
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Text = "充值卡项目消费记录";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucBranchNo.ResumeLayout(false);
            this.ucBranchNo.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private UControls.UCTextView ucSaleMan;
        private UControls.UCTextView ucCardId;
        private UControls.UCSearchCodeName ucClsNO;
        private UControls.UCSearchCode ucItemNO;
        private UControls.UCSearchCode ucBranchNo;
        private Microsoft.WinControls.Default.Buttons.ButtonEx btnShow;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtValue;
    }
}
