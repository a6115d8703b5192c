namespace EVMETOR.FOOD.VIP
{
	partial class FrmInputVip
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputVip));
			this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxExx(this.components);
			this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
			this.lbtips = new System.Windows.Forms.Label();
			this.btnGetIC = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.btnScanCode = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
			this.plBottom.SuspendLayout();
			this.plMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbTitle
			// 
			this.lbTitle.Size = new System.Drawing.Size(335, 35);
			this.lbTitle.Text = "会员输入";
			// 
			// btnEsc
			// 
			this.btnEsc.Location = new System.Drawing.Point(279, 49);
			this.btnEsc.Visible = false;
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(215, 36);
			this.btnOK.Visible = false;
			// 
			// plBottom
			// 
			this.plBottom.Controls.Add(this.lbtips);
			this.plBottom.Location = new System.Drawing.Point(0, 272);
			this.plBottom.Size = new System.Drawing.Size(335, 30);
			this.plBottom.Controls.SetChildIndex(this.btnOK, 0);
			this.plBottom.Controls.SetChildIndex(this.btnEsc, 0);
			this.plBottom.Controls.SetChildIndex(this.lbtips, 0);
			// 
			// plMain
			// 
			this.plMain.Controls.Add(this.btnScanCode);
			this.plMain.Controls.Add(this.btnGetIC);
			this.plMain.Controls.Add(this.NKey);
			this.plMain.Controls.Add(this.txtCardId);
			this.plMain.Size = new System.Drawing.Size(335, 237);
			// 
			// txtCardId
			// 
			this.txtCardId.Font = new System.Drawing.Font("宋体", 16F);
			this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.txtCardId.Location = new System.Drawing.Point(16, 17);
			this.txtCardId.Name = "txtCardId";
			this.txtCardId.Size = new System.Drawing.Size(210, 32);
			this.txtCardId.TabIndex = 0;
			this.txtCardId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardId_KeyPress);
			// 
			// NKey
			// 
			this.NKey.BackColor = System.Drawing.Color.Transparent;
			this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
			this.NKey.IsSendEnter = true;
			this.NKey.IsSendEsc = true;
			this.NKey.Location = new System.Drawing.Point(16, 56);
			this.NKey.Name = "NKey";
			this.NKey.Size = new System.Drawing.Size(305, 164);
			this.NKey.TabIndex = 1;
			// 
			// lbtips
			// 
			this.lbtips.AutoSize = true;
			this.lbtips.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lbtips.ForeColor = System.Drawing.Color.Red;
			this.lbtips.Location = new System.Drawing.Point(16, 10);
			this.lbtips.Name = "lbtips";
			this.lbtips.Size = new System.Drawing.Size(228, 12);
			this.lbtips.TabIndex = 14;
			this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
			// 
			// btnGetIC
			// 
			this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
			this.btnGetIC.Location = new System.Drawing.Point(232, 15);
			this.btnGetIC.Name = "btnGetIC";
			this.btnGetIC.Size = new System.Drawing.Size(41, 34);
			this.btnGetIC.TabIndex = 14;
			this.btnGetIC.Text = "读IC";
			this.btnGetIC.UseVisualStyleBackColor = true;
			this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// btnScanCode
			// 
			this.btnScanCode.ForeColor = System.Drawing.Color.Transparent;
			this.btnScanCode.Location = new System.Drawing.Point(279, 15);
			this.btnScanCode.Name = "btnScanCode";
			this.btnScanCode.Size = new System.Drawing.Size(41, 34);
			this.btnScanCode.TabIndex = 15;
			this.btnScanCode.Text = "扫二\r\n维码";
			this.btnScanCode.UseVisualStyleBackColor = true;
			this.btnScanCode.Click += new System.EventHandler(this.btnScanCode_Click);
			// 
			// FrmInputVip
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(335, 302);
			this.Name = "FrmInputVip";
			this.Text = "FrmInputVip";
			this.Load += new System.EventHandler(this.FrmInputVip_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputVip_KeyDown);
			this.plBottom.ResumeLayout(false);
			this.plBottom.PerformLayout();
			this.plMain.ResumeLayout(false);
			this.plMain.PerformLayout();
			this.ResumeLayout(false);
		}

		private EVMETOR.Renbenor.ExControls.TextBoxExx txtCardId;
		private EVMETOR.Win.Controls.NumKeyBoard NKey;
		private System.Windows.Forms.Label lbtips;
		private Microsoft.WinControls.Default.Buttons.ButtonEx btnGetIC;
		private System.Windows.Forms.Timer timer1;
		private Microsoft.WinControls.Default.Buttons.ButtonEx btnScanCode;
	}
}
