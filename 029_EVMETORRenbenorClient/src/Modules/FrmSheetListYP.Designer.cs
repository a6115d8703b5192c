namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSheetListYP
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
            this.txtSheetNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.labelEx1 = new EVMETOR.Win.Controls.LabelEx(this.components);
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucBranchNo = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucBranchNo);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.txtSheetNo);
            this.pnlCondition.Controls.Add(this.labelEx1);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 87);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.labelEx1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.txtSheetNo, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucBranchNo, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(478, 55);
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtSheetNo.Location = new System.Drawing.Point(245, 31);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.Size = new System.Drawing.Size(170, 21);
            this.txtSheetNo.TabIndex = 53;
            this.txtSheetNo.TextType = EVMETOR.Renbenor.ExControls.InputType.整数数字;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Location = new System.Drawing.Point(185, 35);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(59, 12);
            this.labelEx1.TabIndex = 52;
            this.labelEx1.Text = "单    号:";
            this.labelEx1.UserProperty = "";
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 90;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2011, 9, 21, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(9, 30);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(160, 24);
            this.ucdtStart.TabIndex = 61;
            this.ucdtStart.Title = "开始时间:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 90;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 10, 7, 23, 59, 43, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(9, 55);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(160, 24);
            this.ucdtEnd.TabIndex = 62;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // ucBranchNo
            // 
            this.ucBranchNo.Ctl1Width = 120;
            this.ucBranchNo.Ctl2Width = 0;
            this.ucBranchNo.isButtonEnable = false;
            this.ucBranchNo.IsCancelTxtValueLeave = false;
            this.ucBranchNo.isEnable = false;
            this.ucBranchNo.IsValidate = false;
            this.ucBranchNo.Location = new System.Drawing.Point(182, 56);
            this.ucBranchNo.Name = "ucBranchNo";
            this.ucBranchNo.ObjName = "";
            this.ucBranchNo.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.仓库编码;
            this.ucBranchNo.Size = new System.Drawing.Size(220, 23);
            this.ucBranchNo.TabIndex = 105;
            this.ucBranchNo.Title = "仓    库:";
            this.ucBranchNo.Value = "";
            // 
            // FrmSheetListYP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSheetListYP";
            this.Text = "FrmSheetListYP";
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private ExControls.TextBoxEx txtSheetNo;
        private EVMETOR.Win.Controls.LabelEx labelEx1;
        private UControls.UCDateTime ucdtStart;
        private UControls.UCDateTime ucdtEnd;
        private UControls.UCSearchCodeName ucBranchNo;


    }
}
