namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
	partial class FrmMivotorSpecPm
	{
		private System.ComponentModel.IContainer components;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucscClsNo;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNo;
		private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucItemNo;
		private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucSupcustNo;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMivotorSpecPm));
			this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
			this.ucscClsNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
			this.ucItemNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.ucSupcustNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
			this.pnlCondition.SuspendLayout();
			this.pnlQuerry.SuspendLayout();
			this.pnlContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlCondition
			// 
			this.pnlCondition.Controls.Add(this.ucSupcustNo);
			this.pnlCondition.Controls.Add(this.ucItemNo);
			this.pnlCondition.Controls.Add(this.ucdtEnd);
			this.pnlCondition.Controls.Add(this.ucBranchNo);
			this.pnlCondition.Controls.Add(this.ucscClsNo);
			this.pnlCondition.Controls.Add(this.ucdtStart);
			this.pnlCondition.Size = new System.Drawing.Size(1019, 112);
			this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
			this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucscClsNo, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucItemNo, 0);
			this.pnlCondition.Controls.SetChildIndex(this.ucSupcustNo, 0);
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
			this.btnSearch.Location = new System.Drawing.Point(608, 68);
			this.btnSearch.Size = new System.Drawing.Size(62, 23);
			// 
			// ucdtStart
			// 
			this.ucdtStart.CtlWidth = 100;
			this.ucdtStart.CustomFormat = "yyyy-MM-dd";
			this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
			this.ucdtStart.EndDate = false;
			this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.ucdtStart.IsEnable = true;
			this.ucdtStart.Location = new System.Drawing.Point(16, 40);
			this.ucdtStart.Name = "ucdtStart";
			this.ucdtStart.Size = new System.Drawing.Size(169, 21);
			this.ucdtStart.TabIndex = 86;
			this.ucdtStart.Title = "开始日期:";
			// 
			// ucscClsNo
			// 
			this.ucscClsNo.CtlWidth = 80;
			this.ucscClsNo.isButtonEnable = true;
			this.ucscClsNo.isEnable = true;
			this.ucscClsNo.Location = new System.Drawing.Point(204, 69);
			this.ucscClsNo.Name = "ucscClsNo";
			this.ucscClsNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemClassNo;
			this.ucscClsNo.Size = new System.Drawing.Size(178, 23);
			this.ucscClsNo.TabIndex = 91;
			this.ucscClsNo.Title = "类    别:";
			this.ucscClsNo.Value = "";
			// 
			// ucBranchNo
			// 
			this.ucBranchNo.CtlWidth = 85;
			this.ucBranchNo.isButtonEnable = false;
			this.ucBranchNo.isEnable = false;
			this.ucBranchNo.Location = new System.Drawing.Point(405, 42);
			this.ucBranchNo.Name = "ucBranchNo";
			this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.BranchNo;
			this.ucBranchNo.Size = new System.Drawing.Size(183, 23);
			this.ucBranchNo.TabIndex = 103;
			this.ucBranchNo.Title = "仓    库:";
			this.ucBranchNo.Value = "000";
			// 
			// ucdtEnd
			// 
			this.ucdtEnd.CtlWidth = 100;
			this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
			this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 19, 23, 59, 53, 0);
			this.ucdtEnd.EndDate = true;
			this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.ucdtEnd.IsEnable = true;
			this.ucdtEnd.Location = new System.Drawing.Point(16, 68);
			this.ucdtEnd.Name = "ucdtEnd";
			this.ucdtEnd.Size = new System.Drawing.Size(172, 22);
			this.ucdtEnd.TabIndex = 108;
			this.ucdtEnd.Title = "结束时间:";
			// 
			// ucItemNo
			// 
			this.ucItemNo.CtlWidth = 80;
			this.ucItemNo.isButtonEnable = true;
			this.ucItemNo.isEnable = true;
			this.ucItemNo.Location = new System.Drawing.Point(204, 42);
			this.ucItemNo.Name = "ucItemNo";
			this.ucItemNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemNo;
			this.ucItemNo.Size = new System.Drawing.Size(178, 23);
			this.ucItemNo.TabIndex = 109;
			this.ucItemNo.TabStop = false;
			this.ucItemNo.Title = "货    号:";
			this.ucItemNo.Value = "";
			// 
			// ucSupcustNo
			// 
			this.ucSupcustNo.CtlWidth = 85;
			this.ucSupcustNo.isButtonEnable = true;
			this.ucSupcustNo.isEnable = true;
			this.ucSupcustNo.Location = new System.Drawing.Point(406, 69);
			this.ucSupcustNo.Name = "ucSupcustNo";
			this.ucSupcustNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.SupcustNo;
			this.ucSupcustNo.Size = new System.Drawing.Size(183, 23);
			this.ucSupcustNo.TabIndex = 110;
			this.ucSupcustNo.Title = "供 应 商:";
			this.ucSupcustNo.Value = "";
			// 
			// FrmMivotorSpecPm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1021, 537);
			this.Name = "FrmMivotorSpecPm";
			this.Text = "量贩价促销查询";
			this.pnlCondition.ResumeLayout(false);
			this.pnlQuerry.ResumeLayout(false);
			this.pnlContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
