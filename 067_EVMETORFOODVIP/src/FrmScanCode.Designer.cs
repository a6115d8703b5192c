namespace EVMETOR.FOOD.VIP
{
	partial class FrmScanCode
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmScanCode));
			this.txtCodeNo = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
			this.Nkey = new EVMETOR.Win.Controls.NumKeyBoard();
			this.plBottom.SuspendLayout();
			this.plMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbTitle
			// 
			this.lbTitle.Size = new System.Drawing.Size(335, 35);
			this.lbTitle.Text = "扫二维码";
			// 
			// plBottom
			// 
			this.plBottom.Location = new System.Drawing.Point(0, 282);
			this.plBottom.Size = new System.Drawing.Size(335, 0);
			// 
			// plMain
			// 
			this.plMain.Controls.Add(this.Nkey);
			this.plMain.Controls.Add(this.txtCodeNo);
			this.plMain.Size = new System.Drawing.Size(335, 247);
			// 
			// txtCodeNo
			// 
			this.txtCodeNo.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtCodeNo.Location = new System.Drawing.Point(12, 15);
			this.txtCodeNo.Name = "txtCodeNo";
			this.txtCodeNo.Size = new System.Drawing.Size(305, 32);
			this.txtCodeNo.TabIndex = 0;
			this.txtCodeNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCodeNo_KeyDown);
			// 
			// Nkey
			// 
			this.Nkey.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(227)))), ((int)(((byte)(232)))));
			this.Nkey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Nkey.BackgroundImage")));
			this.Nkey.IsSendEnter = true;
			this.Nkey.IsSendEsc = true;
			this.Nkey.Location = new System.Drawing.Point(12, 53);
			this.Nkey.Name = "Nkey";
			this.Nkey.Size = new System.Drawing.Size(305, 164);
			this.Nkey.TabIndex = 1;
			// 
			// FrmScanCode
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(335, 282);
			this.Name = "FrmScanCode";
			this.Text = "FrmScanCode";
			this.plBottom.ResumeLayout(false);
			this.plMain.ResumeLayout(false);
			this.plMain.PerformLayout();
			this.ResumeLayout(false);
		}

		private EVMETOR.Renbenor.ExControls.TextBoxEx txtCodeNo;
		private EVMETOR.Win.Controls.NumKeyBoard Nkey;
	}
}
