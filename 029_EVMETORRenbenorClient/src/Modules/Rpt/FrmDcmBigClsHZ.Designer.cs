namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmDcmBigClsHZ
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucItemNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucDBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCode ucBranchNO;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucItemNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucDBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucBranchNO = new EVMETOR.Renbenor.Client.UControls.UCSearchCode();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucItemNO);
            this.pnlCondition.Controls.Add(this.ucDBranchNO);
            this.pnlCondition.Controls.Add(this.ucBranchNO);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDBranchNO, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucItemNO, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(510, 64);
            // 
            // ucItemNO
            // 
            this.ucItemNO.BackValue = null;
            this.ucItemNO.CtlWidth = 100;
            this.ucItemNO.isButtonEnable = true;
            this.ucItemNO.isEnable = true;
            this.ucItemNO.Location = new System.Drawing.Point(504, 34);
            this.ucItemNO.MuteChoose = false;
            this.ucItemNO.Name = "ucItemNO";
            this.ucItemNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.ItemCls;
            this.ucItemNO.Size = new System.Drawing.Size(200, 23);
            this.ucItemNO.TabIndex = 133;
            this.ucItemNO.Title = "类    别:";
            this.ucItemNO.Value = "";
            // 
            // ucDBranchNO
            // 
            this.ucDBranchNO.BackValue = null;
            this.ucDBranchNO.CtlWidth = 100;
            this.ucDBranchNO.isButtonEnable = true;
            this.ucDBranchNO.isEnable = true;
            this.ucDBranchNO.Location = new System.Drawing.Point(241, 64);
            this.ucDBranchNO.MuteChoose = false;
            this.ucDBranchNO.Name = "ucDBranchNO";
            this.ucDBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucDBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucDBranchNO.TabIndex = 132;
            this.ucDBranchNO.Title = "调入分店:";
            this.ucDBranchNO.Value = "";
            // 
            // ucBranchNO
            // 
            this.ucBranchNO.BackValue = null;
            this.ucBranchNO.CtlWidth = 100;
            this.ucBranchNO.isButtonEnable = true;
            this.ucBranchNO.isEnable = true;
            this.ucBranchNO.Location = new System.Drawing.Point(241, 34);
            this.ucBranchNO.MuteChoose = false;
            this.ucBranchNO.Name = "ucBranchNO";
            this.ucBranchNO.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Branch;
            this.ucBranchNO.Size = new System.Drawing.Size(200, 23);
            this.ucBranchNO.TabIndex = 131;
            this.ucBranchNO.Title = "调出分店:";
            this.ucBranchNO.Value = "";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2012, 12, 29, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(19, 64);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 130;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(20, 37);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 129;
            this.ucdtStart.Title = "开始日期:";
            // 
            // FrmDcmBigClsHZ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmDcmBigClsHZ";
            this.Text = "FrmDcmBigClsHZ";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
