namespace EVMETOR.FOOD.Client.Modules
{
    partial class FrmSheetListPX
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
            this.ucscOperNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscSupcustNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.txtSheetAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.lbSheetAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscBranch = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblConditionTitle
            // 
            this.lblConditionTitle.Size = new System.Drawing.Size(700, 20);
            // 
            // lblSheetListTitle
            // 
            this.lblSheetListTitle.Size = new System.Drawing.Size(700, 25);
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.lbSheetAmt);
            this.pnlCondition.Controls.Add(this.ucscSupcustNo);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.txtSheetAmt);
            this.pnlCondition.Controls.Add(this.ucscBranch);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(702, 111);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBranch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscSupcustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(620, 29);
            // 
            // btnESC
            // 
            this.btnESC.Location = new System.Drawing.Point(613, 2);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(496, 2);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(708, 440);
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CtlWidth = 85;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(236, 80);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_OPERATORS;
            this.ucscOperNo.Size = new System.Drawing.Size(190, 25);
            this.ucscOperNo.TabIndex = 60;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // ucscSupcustNo
            // 
            this.ucscSupcustNo.BackValue = null;
            this.ucscSupcustNo.CtlWidth = 85;
            this.ucscSupcustNo.isButtonEnable = true;
            this.ucscSupcustNo.isEnable = true;
            this.ucscSupcustNo.Location = new System.Drawing.Point(236, 56);
            this.ucscSupcustNo.MuteChoose = false;
            this.ucscSupcustNo.Name = "ucscSupcustNo";
            this.ucscSupcustNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_SUPCUST;
            this.ucscSupcustNo.Size = new System.Drawing.Size(190, 25);
            this.ucscSupcustNo.TabIndex = 40;
            this.ucscSupcustNo.Title = "供 应 商:";
            this.ucscSupcustNo.TitleIsVisble = true;
            this.ucscSupcustNo.Value = "";
            this.ucscSupcustNo.Visible = false;
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(87, 80);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(88, 21);
            this.txtSheetNo.TabIndex = 50;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(26, 84);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 32;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // rdoUn
            // 
            this.rdoUn.AutoSize = true;
            this.rdoUn.Checked = true;
            this.rdoUn.Location = new System.Drawing.Point(568, 60);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 90;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未审核";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdoUn_CheckedChanged);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(445, 62);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 37;
            this.lbApprove.Text = "审核状态:";
            this.lbApprove.UserProperty = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 89;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 9, 30, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(22, 57);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 2;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 89;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(21, 31);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 1;
            this.ucdtStart.Title = "开始时间:";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(519, 60);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 80;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(628, 60);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 100;
            this.rdoEn.Text = "已审核";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdoEn_CheckedChanged);
            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(520, 33);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(83, 21);
            this.txtSheetAmt.TabIndex = 70;
            this.txtSheetAmt.Text = "0.00";
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            this.txtSheetAmt.Visible = false;
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Location = new System.Drawing.Point(442, 36);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(77, 12);
            this.lbSheetAmt.TabIndex = 42;
            this.lbSheetAmt.Text = "单据金额 >= ";
            this.lbSheetAmt.UserProperty = "";
            this.lbSheetAmt.Visible = false;
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CtlWidth = 85;
            this.ucscBranch.isButtonEnable = false;
            this.ucscBranch.isEnable = false;
            this.ucscBranch.Location = new System.Drawing.Point(235, 31);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.SEARCH_BUSINESSDEPT;
            this.ucscBranch.Size = new System.Drawing.Size(190, 32);
            this.ucscBranch.TabIndex = 3;
            this.ucscBranch.Title = "分店仓库:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // FrmSheetListPX
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(708, 440);
            this.Name = "FrmSheetListPX";
            this.Text = "采购收货单";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetAmt;
        private UControls.UCSearchCode ucscOperNo;
        private EVMETOR.Win.Controls.LabelEx lbSheetAmt;
        private UControls.UCSearchCode ucscSupcustNo;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoUn;
        private EVMETOR.Win.Controls.LabelEx lbApprove;
        private UCDateTime ucdtEnd;
        private UCDateTime ucdtStart;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoAll;
        private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoEn;
        private UControls.UCSearchCode ucscBranch;

    }
}
