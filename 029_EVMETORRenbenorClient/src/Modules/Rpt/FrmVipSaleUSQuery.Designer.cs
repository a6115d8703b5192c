namespace EVMETOR.Renbenor.Client.Modules.Rpt
{
    partial class FrmVipSaleUSQuery
    {
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtEnd;
        private EVMETOR.Renbenor.Client.UControls.UCDateTime ucdtStart;
        private EVMETOR.Renbenor.Client.UControls.UCTextView ucCardId;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtTitle;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码由组件设计器生成

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucdtEnd = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucdtStart = new EVMETOR.Renbenor.Client.UControls.UCDateTime();
            this.ucCardId = new EVMETOR.Renbenor.Client.UControls.UCTextView();
            this.txtTitle = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.pnlCondition.SuspendLayout();
            this.pnlQuerry.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.ucCardId.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.ucCardId);
            this.pnlCondition.Controls.Add(this.ucdtEnd);
            this.pnlCondition.Controls.Add(this.ucdtStart);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnSearch, 0);
            this.pnlCondition.Controls.SetChildIndex(this.btnExtQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtStart, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucdtEnd, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucCardId, 0);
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
            this.btnSearch.Location = new System.Drawing.Point(464, 36);
            // 
            // btnExtQuery
            // 
            this.btnExtQuery.Location = new System.Drawing.Point(559, 36);
            // 
            // ucdtEnd
            // 
            this.ucdtEnd.CtlWidth = 100;
            this.ucdtEnd.CustomFormat = "yyyy-MM-dd";
            this.ucdtEnd.DateValue = new System.DateTime(2011, 12, 4, 23, 59, 59, 0);
            this.ucdtEnd.EndDate = true;
            this.ucdtEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ucdtEnd.IsEnable = true;
            this.ucdtEnd.Location = new System.Drawing.Point(22, 62);
            this.ucdtEnd.Name = "ucdtEnd";
            this.ucdtEnd.Size = new System.Drawing.Size(200, 22);
            this.ucdtEnd.TabIndex = 98;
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
            this.ucdtStart.Location = new System.Drawing.Point(22, 36);
            this.ucdtStart.Name = "ucdtStart";
            this.ucdtStart.Size = new System.Drawing.Size(180, 21);
            this.ucdtStart.TabIndex = 97;
            this.ucdtStart.Title = "开始日期:";
            // 
            // ucCardId
            // 
            this.ucCardId.ByteCount = 20000;
            this.ucCardId.CtlWidth = 133;
            this.ucCardId.isReadOnly = false;
            this.ucCardId.Location = new System.Drawing.Point(208, 36);
            this.ucCardId.MaxLength = 32767;
            this.ucCardId.Name = "ucCardId";
            this.ucCardId.PasswordChar = '\0';
            this.ucCardId.Size = new System.Drawing.Size(206, 22);
            this.ucCardId.TabIndex = 97;
            this.ucCardId.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            this.ucCardId.Title = "卡    ID:";
            this.ucCardId.txtEnabled = true;
            this.ucCardId.Value = "";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(65, 0);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(133, 21);
            this.txtTitle.TabIndex = 11;
            this.txtTitle.TextType = EVMETOR.Renbenor.ExControls.InputType.OnlyText;
            // 
            // FrmVipSaleUSQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1021, 537);
            this.Name = "FrmVipSaleUSQuery";
            this.Text = "FrmVipSaleUSQuery";
            this.pnlCondition.ResumeLayout(false);
            this.pnlQuerry.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ucCardId.ResumeLayout(false);
            this.ucCardId.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
