namespace EVMETOR.FOOD.Client.Modules
{
	partial class FrmMivotorDeliverySaleFlow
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
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucFlowNo = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucSender = new EVMETOR.FOOD.Client.UControls.UCTextView();
            this.ucBranchNo = new EVMETOR.FOOD.Client.UControls.UCSearchCode();
            this.ucscOperId = new EVMETOR.FOOD.Client.UControls.UCSearchCode();

            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucscOperId);
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucSender);
            this.pnlCondition.Controls.Add(this.ucFlowNo);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 96);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucFlowNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucSender, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucscOperId, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 436);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 42);
            this.lblListTitle.Text = "查询结果【注：特价类型包括单笔议价、整笔议价、单笔折扣 、整笔折扣、会员价和会员折扣。 】";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(796, 29);
            this.btnSearch.Size = new System.Drawing.Size(62, 23);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(864, 29);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 120;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(11, 31);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(200, 21);
            this.ucdtStart.TabIndex = 86;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 120;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd HH:mm";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 16, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = false;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(217, 31);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(196, 22);
            this.ucdtEnd.TabIndex = 108;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucFlowNo
            // 
            this.ucFlowNo.ByteCount = 20000;
            this.ucFlowNo.CtlWidth = 140;
            this.ucFlowNo.isReadOnly = false;
            this.ucFlowNo.Location = new System.Drawing.Point(429,59);
            this.ucFlowNo.Name = "ucFlowNo";
            this.ucFlowNo.PasswordChar = '\0';
            this.ucFlowNo.Size = new System.Drawing.Size(224, 22);
            this.ucFlowNo.TabIndex = 110;
            this.ucFlowNo.Title = "单    号:";
            this.ucFlowNo.txtEnabled = true;
            this.ucFlowNo.Value = "";
            // 
            // ucSender
            // 
            this.ucSender.ByteCount = 20000;
            this.ucSender.CtlWidth = 120;
            this.ucSender.isReadOnly = false;
            this.ucSender.Location = new System.Drawing.Point(11,59);
            this.ucSender.Name = "ucSender";
            this.ucSender.PasswordChar = '\0';
            this.ucSender.Size = new System.Drawing.Size(194, 22);
            this.ucSender.TabIndex = 111;
            this.ucSender.Title = "送货员:";
            this.ucSender.txtEnabled = true;
            this.ucSender.Value = "";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.BackValue = null;
            this.ucBranchNo.CtlWidth = 100;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.Location = new System.Drawing.Point(429,31);
            this.ucBranchNo.MuteChoose = false;
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.SearchCodeName = null;
            this.ucBranchNo.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.Branch;
            this.ucBranchNo.Size = new System.Drawing.Size(207, 23);
            this.ucBranchNo.TabIndex = 112;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.TitleIsVisble = true;
            this.ucBranchNo.Value = "000";
            // 
            // ucscOperId
            // 
            this.ucscOperId.BackValue = null;
            this.ucscOperId.CtlWidth = 80;
            this.ucscOperId.isButtonEnable = true;
            this.ucscOperId.isEnable = true;
            this.ucscOperId.Location = new System.Drawing.Point(217,59);
            this.ucscOperId.MuteChoose = false;
            this.ucscOperId.Name = "ucscOperId";
            this.ucscOperId.SearchCodeName = null;
            this.ucscOperId.SearchFlag = EVMETOR.FOOD.Common.SearchCodeFlag.User;
            this.ucscOperId.Size = new System.Drawing.Size(187, 23);
            this.ucscOperId.TabIndex = 113;
            this.ucscOperId.Title = "收 银 员:";
            this.ucscOperId.TitleIsVisble = true;
            this.ucscOperId.Value = "";
            // 
            // FrmMivotorDeliverySaleFlow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorDeliverySaleFlow";
            this.Text = "外卖查询";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		#endregion

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucFlowNo;
        private EVMETOR.FOOD.Client.UControls.UCTextView ucSender;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucBranchNo;
        private EVMETOR.FOOD.Client.UControls.UCSearchCode ucscOperId;
	}
}
