namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmPayRemark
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
            this.txtRemark = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(425, 35);
            this.lbTitle.Text = "结算备注";
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 70);
            this.plBottom.Size = new System.Drawing.Size(425, 50);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.txtRemark);
            this.plMain.Size = new System.Drawing.Size(425, 35);
            // 
            // txtRemark
            // 
            this.txtRemark.Location = new System.Drawing.Point(12, 6);
            this.txtRemark.MaxLength = 120;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(401, 21);
            this.txtRemark.TabIndex = 0;
            // 
            // FrmPayRemark
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(425, 120);
            this.Name = "FrmPayRemark";
            this.Text = "FrmPayRemark";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayRemark_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        private EVMETOR.Renbenor.ExControls.TextBoxEx txtRemark;
    }
}
