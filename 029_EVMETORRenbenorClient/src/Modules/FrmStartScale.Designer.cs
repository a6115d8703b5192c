namespace EVMETOR.Renbenor.Client.Modules
{
    partial class FrmStartScale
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
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFooter
            // 
            this.pnlFooter.Location = new System.Drawing.Point(0, 213);
            this.pnlFooter.Size = new System.Drawing.Size(284, 49);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(284, 164);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(323, 12);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Size = new System.Drawing.Size(284, 49);
            // 
            // FrmStartScale
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmStartScale";
            this.Text = "FrmStartScale";
            this.Load += new System.EventHandler(this.FrmStartScale_Load);
            this.Shown += new System.EventHandler(this.FrmStartScale_Shown);
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
