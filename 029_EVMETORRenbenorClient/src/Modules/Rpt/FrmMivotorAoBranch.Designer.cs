namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmMivotorAoBranch
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Size = new System.Drawing.Size(1019, 79);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            // 
            // pnlQuerry
            // 
            this.pnlQuerry.Size = new System.Drawing.Size(1019, 453);
            this.pnlQuerry.Controls.SetChildIndex(this.lblListTitle, 0);
            // 
            // lblListTitle
            // 
            this.lblListTitle.Location = new System.Drawing.Point(1, 26);
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(426, 39);
            // 
            // ucdtStart
            // 
            this.ucdtStart.CtlWidth = 100;
            this.ucdtStart.CustomFormat = "yyyy-MM-dd";
            this.ucdtStart.DateValue = new System.DateTime(2012, 12, 4, 0, 0, 0, 0);
            this.ucdtStart.EndDate = false;
            this.ucdtStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtStart.IsEnable = true;
            this.ucdtStart.Location = new System.Drawing.Point(13, 40);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(170, 21);
            this.ucdtStart.TabIndex = 138;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2013, 1, 9, 14, 50, 41, 124);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(215, 40);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(171, 22);
            this.ucdtEnd.TabIndex = 139;
            this.ucdtEnd.Title = "结束时间:";
            // 
            // FrmMivotorAoBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmMivotorAoBranch";
            this.Text = "FrmMivotorAoBranch";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
    }
}
