namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmSH_ExpirationReminder
    {
        private System.ComponentModel.IContainer components;
        private EVMETOR.Renbenor.Client.UControls.UCSearchCodeName ucDel;
        private System.Windows.Forms.NumericUpDown nudDays;
        private System.Windows.Forms.Label label1;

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
            this.nudDays = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDays)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCondition
            // 
            this.pnlCondition.Controls.Add(this.label1);
            this.pnlCondition.Controls.Add(this.nudDays);
            this.pnlCondition.Controls.Add(this.ucDel);
            this.pnlCondition.Size = new System.Drawing.Size(1010, 63);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDel, 0);
            this.pnlCondition.Controls.SetChildIndex(this.nudDays, 0);
            this.pnlCondition.Controls.SetChildIndex(this.label1, 0);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(534, 28);
            // 
            // ucDel
            // 
            this.ucDel.Ctl1Width = 100;
            this.ucDel.Ctl2Width = 113;
            this.ucDel.isButtonEnable = true;
            this.ucDel.IsCancelTxtValueLeave = false;
            this.ucDel.isEnable = true;
            this.ucDel.IsValidate = false;
            this.ucDel.Location = new System.Drawing.Point(9, 28);
            this.ucDel.Name = "ucDel";
            this.ucDel.ObjName = "";
            this.ucDel.SearchFlag = EVMETOR.Renbenor.Model.SearchCodeFlag.Customer;
            this.ucDel.Size = new System.Drawing.Size(321, 23);
            this.ucDel.TabIndex = 46;
            this.ucDel.Title = "客   户:";
            this.ucDel.Value = "";
            // 
            // nudDays
            // 
            this.nudDays.Location = new System.Drawing.Point(336, 28);
            this.nudDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDays.Name = "nudDays";
            this.nudDays.Size = new System.Drawing.Size(47, 21);
            this.nudDays.TabIndex = 47;
            this.nudDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(389, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 48;
            this.label1.Text = "天内到期的订单";
            // 
            // FrmSH_ExpirationReminder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 598);
            this.Name = "FrmSH_ExpirationReminder";
            this.Text = "FrmGiftManage";
            this.Load += new System.EventHandler(this.FrmGiftManage_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlCondition.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudDays)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
