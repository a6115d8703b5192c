namespace EVMETOR.Renbenor.Client.Modules
{
    using EVMETOR.Renbenor.Client.UControls;
    using EVMETOR.Renbenor.Model;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class FrmSH_TodaySend
    {
        private IContainer components;
        private UCSearchCodeName ucDel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ucDel = new UCSearchCodeName();
            this.pnlCondition.SuspendLayout();
            this.pnlContent.SuspendLayout();
            base.SuspendLayout();
            this.pnlCondition.Controls.Add(this.ucDel);
            this.pnlCondition.Size = new System.Drawing.Size(0x3f2, 0x3f);
            this.pnlCondition.Controls.SetChildIndex(this.btnQuery, 0);
            this.pnlCondition.Controls.SetChildIndex(this.lblConditionTitle, 0);
            this.pnlCondition.Controls.SetChildIndex(this.ucDel, 0);
            this.btnQuery.Location = new System.Drawing.Point(0x1a8, 0x1c);
            this.ucDel.Ctl1Width = 100;
            this.ucDel.Ctl2Width = 0x71;
            this.ucDel.isButtonEnable = true;
            this.ucDel.IsCancelTxtValueLeave = false;
            this.ucDel.isEnable = true;
            this.ucDel.IsValidate = false;
            this.ucDel.Location = new System.Drawing.Point(0x2d, 0x1c);
            this.ucDel.Name = "ucDel";
            this.ucDel.ObjName = "";
            this.ucDel.SearchFlag = SearchCodeFlag.CUSTOMER;
            this.ucDel.Size = new System.Drawing.Size(0x141, 0x17);
            this.ucDel.TabIndex = 0x2e;
            this.ucDel.Title = "送 货 员:";
            this.ucDel.Value = "";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x3f8, 0x256);
            base.Name = "FrmSH_TodaySend";
            this.Text = "FrmGiftManage";
            base.Load += new EventHandler(this.FrmGiftManage_Load);
            this.pnlCondition.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
