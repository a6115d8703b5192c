namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSH_StopSend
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ucDel = new EVMETOR.Renbenor.Client.UControls.UCSearchCodeName();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpBegin = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.dtpEnd);
            this.pnlCondition.Controls.Add(this.label2);
            this.pnlCondition.Controls.Add(this.dtpBegin);
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.ucDel);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 63);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDel, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dtpBegin, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label2, 0);
            this.pnlCondition.Controls.SetChildIndex(this.dtpEnd, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(748, 28);
            // 
            // ucDel
            // 
            this.ucDel.Ctl1Width = 100;
            this.ucDel.Ctl2Width = 113;
            this.ucDel.isButtonEnable = true;
            this.ucDel.IsCancelTxtValueLeave = false;
            this.ucDel.isEnable = true;
            this.ucDel.IsValidate = false;
            this.ucDel.Location = new System.Drawing.Point(20, 28);
            this.ucDel.Name = "ucDel";
            this.ucDel.ObjName = "";
            this.ucDel.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer;
            this.ucDel.Size = new System.Drawing.Size(321, 23);
            this.ucDel.TabIndex = 46;
            this.ucDel.Title = "客   户:";
            this.ucDel.Value = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(347, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 47;
            this.label1.Text = "开始日期:";
            // 
            // dtpBegin
            // 
            this.dtpBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpBegin.Location = new System.Drawing.Point(424, 28);
            this.dtpBegin.Name = "dtpBegin";
            this.dtpBegin.Size = new System.Drawing.Size(100, 21);
            this.dtpBegin.TabIndex = 48;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(539, 33);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 49;
            this.label2.Text = "结束日期:";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpEnd.Location = new System.Drawing.Point(604, 27);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(100, 21);
            this.dtpEnd.TabIndex = 50;
            // 
            // FrmSH_StopSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSH_StopSend";
            this.Text = "FrmGiftManage";
            this.Load += new System.EventHandler(this.FrmGiftManage_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucDel;
        private System.Windows.Forms.DateTimePicker dtpBegin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.Label label2;
    }
}
