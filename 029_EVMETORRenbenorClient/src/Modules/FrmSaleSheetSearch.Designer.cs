namespace EVMETOR.Renbenor.Client.Modules
{
	partial class FrmSaleSheetSearch
	{
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.txtSheetAmt = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.ucscOperNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucscCustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.rdoUn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.lbApprove = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.rdoAll = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.rdoEn = new EVMETOR.Renbenor.ExControls.RadioButtonEx(this.components);
            this.lbSheetAmt = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucscBranch = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscBranch);
            this.pnlCondition.Controls.Add(this.txtSheetAmt);
            this.pnlCondition.Controls.Add(this.ucscOperNo);
            this.pnlCondition.Controls.Add(this.ucscCustNo);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Controls.Add(this.lbSheetAmt);
            this.pnlCondition.Controls.Add(this.lbApprove);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.rdoUn);
            this.pnlCondition.Controls.Add(this.rdoEn);
            this.pnlCondition.Controls.Add(this.rdoAll);
            this.pnlCondition.Size = new System.Drawing.Size(632, 137);
            this.pnlCondition.Controls.SetChildIndex(this.rdoAll, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoEn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.rdoUn, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbApprove, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lbSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscCustNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetAmt, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscBranch, 0);

            // 
            // txtSheetAmt
            // 
            this.txtSheetAmt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetAmt.Location = new System.Drawing.Point(522, 31);
            this.txtSheetAmt.Name = "txtSheetAmt";
            this.txtSheetAmt.Size = new System.Drawing.Size(86, 21);
            this.txtSheetAmt.TabIndex = 70;
            this.txtSheetAmt.Text = "0.00";
            this.txtSheetAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // ucscOperNo
            // 
            this.ucscOperNo.BackValue = null;
            this.ucscOperNo.CodeName = null;
            this.ucscOperNo.CtlWidth = 105;
            this.ucscOperNo.isButtonEnable = true;
            this.ucscOperNo.isEnable = true;
            this.ucscOperNo.Location = new System.Drawing.Point(250, 80);
            this.ucscOperNo.MuteChoose = false;
            this.ucscOperNo.Name = "ucscOperNo";
            this.ucscOperNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Operator;
            this.ucscOperNo.ShowName = false;
            this.ucscOperNo.Size = new System.Drawing.Size(183, 25);
            this.ucscOperNo.TabIndex = 40;
            this.ucscOperNo.Title = "操 作 员:";
            this.ucscOperNo.TitleIsVisble = true;
            this.ucscOperNo.Value = "";
            // 
            // ucscCustNo
            // 
            this.ucscCustNo.BackValue = null;
            this.ucscCustNo.CodeName = null;
            this.ucscCustNo.CtlWidth = 105;
            this.ucscCustNo.isButtonEnable = true;
            this.ucscCustNo.isEnable = true;
            this.ucscCustNo.Location = new System.Drawing.Point(250, 56);
            this.ucscCustNo.MuteChoose = false;
            this.ucscCustNo.Name = "ucscCustNo";
            this.ucscCustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer;
            this.ucscCustNo.ShowName = false;
            this.ucscCustNo.Size = new System.Drawing.Size(183, 25);
            this.ucscCustNo.TabIndex = 30;
            this.ucscCustNo.Title = "客 户 名:";
            this.ucscCustNo.TitleIsVisble = true;
            this.ucscCustNo.Value = "";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(88, 80);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(130, 21);
            this.txtSheetNo.TabIndex = 35;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(31, 84);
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
            this.rdoUn.Location = new System.Drawing.Point(214, 106);
            this.rdoUn.Name = "rdoUn";
            this.rdoUn.Size = new System.Drawing.Size(59, 16);
            this.rdoUn.TabIndex = 77;
            this.rdoUn.TabStop = true;
            this.rdoUn.Text = "未完结";
            this.rdoUn.UseVisualStyleBackColor = true;
            this.rdoUn.CheckedChanged += new System.EventHandler(this.rdoUn_CheckedChanged);
            // 
            // lbApprove
            // 
            this.lbApprove.AutoSize = true;
            this.lbApprove.BackColor = System.Drawing.Color.Transparent;
            this.lbApprove.Location = new System.Drawing.Point(32, 107);
            this.lbApprove.Name = "lbApprove";
            this.lbApprove.Size = new System.Drawing.Size(59, 12);
            this.lbApprove.TabIndex = 37;
            this.lbApprove.Text = "是否完结:";
            this.lbApprove.UserProperty = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 130;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 9, 30, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(28, 57);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(208, 24);
            this.ucdtEnd.TabIndex = 2;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 130;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(27, 31);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(208, 24);
            this.ucdtStart.TabIndex = 1;
            this.ucdtStart.Title = "开始时间:";
            // 
            // rdoAll
            // 
            this.rdoAll.AutoSize = true;
            this.rdoAll.Location = new System.Drawing.Point(159, 106);
            this.rdoAll.Name = "rdoAll";
            this.rdoAll.Size = new System.Drawing.Size(47, 16);
            this.rdoAll.TabIndex = 71;
            this.rdoAll.TabStop = true;
            this.rdoAll.Text = "全部";
            this.rdoAll.UseVisualStyleBackColor = true;
            this.rdoAll.CheckedChanged += new System.EventHandler(this.rdoAll_CheckedChanged);
            // 
            // rdoEn
            // 
            this.rdoEn.AutoSize = true;
            this.rdoEn.Location = new System.Drawing.Point(276, 106);
            this.rdoEn.Name = "rdoEn";
            this.rdoEn.Size = new System.Drawing.Size(59, 16);
            this.rdoEn.TabIndex = 78;
            this.rdoEn.Text = "已完结";
            this.rdoEn.UseVisualStyleBackColor = true;
            this.rdoEn.CheckedChanged += new System.EventHandler(this.rdoEn_CheckedChanged);
            // 
            // lbSheetAmt
            // 
            this.lbSheetAmt.AutoSize = true;
            this.lbSheetAmt.BackColor = System.Drawing.Color.Transparent;
            this.lbSheetAmt.Location = new System.Drawing.Point(455, 34);
            this.lbSheetAmt.Name = "lbSheetAmt";
            this.lbSheetAmt.Size = new System.Drawing.Size(77, 12);
            this.lbSheetAmt.TabIndex = 42;
            this.lbSheetAmt.Text = "单据金额 >= ";
            this.lbSheetAmt.UserProperty = "";
            // 
            // ucscBranch
            // 
            this.ucscBranch.BackValue = null;
            this.ucscBranch.CodeName = null;
            this.ucscBranch.CtlWidth = 105;
            this.ucscBranch.isButtonEnable = true;
            this.ucscBranch.isEnable = true;
            this.ucscBranch.Location = new System.Drawing.Point(249, 31);
            this.ucscBranch.MuteChoose = false;
            this.ucscBranch.Name = "ucscBranch";
            this.ucscBranch.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucscBranch.ShowName = false;
            this.ucscBranch.Size = new System.Drawing.Size(183, 25);
            this.ucscBranch.TabIndex = 80;
            this.ucscBranch.Title = "门    店:";
            this.ucscBranch.TitleIsVisble = true;
            this.ucscBranch.Value = "";
            // 
            // FrmSaleSheetSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(640, 493);
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "FrmSaleSheetSearch";
            this.Text = "销售订单查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetAmt;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscOperNo;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscCustNo;
		private EVMETOR.Renbenor.ExControls.TextBoxEx txtSheetNo;
		private EVMETOR.Win.Controls.LabelEx labelEx1;
		private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoUn;
		private EVMETOR.Win.Controls.LabelEx lbApprove;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
		private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoAll;
		private EVMETOR.Renbenor.ExControls.RadioButtonEx rdoEn;
		private EVMETOR.Win.Controls.LabelEx lbSheetAmt;
        private UControls.UCSearchCode ucscBranch;
	}
}
