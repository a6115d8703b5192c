namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmInputSaler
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputSaler));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(345, 35);
            this.lbTitle.Text = "营业员输入";
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(279, 47);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(178, 53);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 274);
            this.plBottom.Size = new System.Drawing.Size(345, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtCardId);
            this.plMain.Size = new System.Drawing.Size(345, 239);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(19, 57);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("宋体", 16F);
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(19, 18);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(305, 32);
            this.txtCardId.TabIndex = 2;
            this.txtCardId.TextType = 5;
            this.txtCardId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardId_KeyPress);
            // 
            // timer1
            // 
            this.timer1.Interval = 800;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmInputSaler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 274);
            this.Name = "FrmInputSaler";
            this.Text = "FrmInputSaler";
            this.Load += new System.EventHandler(this.FrmInputSaler_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputSaler_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);

        }

        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private System.Windows.Forms.Timer timer1;
    }
}
