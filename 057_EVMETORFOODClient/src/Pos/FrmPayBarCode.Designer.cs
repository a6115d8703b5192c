namespace EVMETOR.FOOD.Client.Pos
{
    partial class FrmPayBarCode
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayBarCode));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.keyBoard1 = new EVMETOR.Win.Controls.NumKeyBoard();
            this.panelFrameEx1 = new EVMETOR.Renbenor.ExControls.PanelFrameEx(this.components);
            this.lblMessage = new System.Windows.Forms.Label();
            this.txtPayMoney = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtAmount = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.txtBarCode = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.panelFrameEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(359, 35);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.Location = new System.Drawing.Point(263, 15);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(170, 15);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 356);
            this.plBottom.Size = new System.Drawing.Size(359, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.panelFrameEx1);
            this.plMain.Size = new System.Drawing.Size(359, 321);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "金    额(F1)：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 88);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "手机条码(F2)：";
            // 
            // keyBoard1
            // 
            this.keyBoard1.BackColor = System.Drawing.Color.FromArgb(224, 227, 232);
            this.keyBoard1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyBoard1.BackgroundImage")));
            this.keyBoard1.IsSendEnter = true;
            this.keyBoard1.IsSendEsc = true;
            this.keyBoard1.Location = new System.Drawing.Point(26, 142);
            this.keyBoard1.Name = "keyBoard1";
            this.keyBoard1.Size = new System.Drawing.Size(305, 164);
            this.keyBoard1.TabIndex = 12;
            // 
            // panelFrameEx1
            // 
            this.panelFrameEx1.BackColor = System.Drawing.Color.FromArgb(233, 237, 241);
            this.panelFrameEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelFrameEx1.BorderColorAss = System.Drawing.Color.FromArgb(225, 229, 233);
            this.panelFrameEx1.Controls.Add(this.lblMessage);
            this.panelFrameEx1.Controls.Add(this.txtPayMoney);
            this.panelFrameEx1.Controls.Add(this.label4);
            this.panelFrameEx1.Controls.Add(this.txtAmount);
            this.panelFrameEx1.Controls.Add(this.txtBarCode);
            this.panelFrameEx1.Controls.Add(this.keyBoard1);
            this.panelFrameEx1.Controls.Add(this.label2);
            this.panelFrameEx1.Controls.Add(this.label1);
            this.panelFrameEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFrameEx1.Location = new System.Drawing.Point(0, 0);
            this.panelFrameEx1.Margin = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.Name = "panelFrameEx1";
            this.panelFrameEx1.Padding = new System.Windows.Forms.Padding(1);
            this.panelFrameEx1.ShowBorder = true;
            this.panelFrameEx1.Size = new System.Drawing.Size(359, 321);
            this.panelFrameEx1.TabIndex = 2;
            // 
            // lblMessage
            // 
            this.lblMessage.AutoSize = true;
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(27, 122);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(0, 12);
            this.lblMessage.TabIndex = 17;
            this.lblMessage.Visible = false;
            // 
            // txtPayMoney
            // 
            this.txtPayMoney.Enabled = false;
            this.txtPayMoney.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayMoney.Location = new System.Drawing.Point(104, 9);
            this.txtPayMoney.Name = "txtPayMoney";
            this.txtPayMoney.Size = new System.Drawing.Size(234, 26);
            this.txtPayMoney.TabIndex = 15;
            this.txtPayMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPayMoney.TextType = 2;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "应 付  金 额：";
            // 
            // txtAmount
            // 
            this.txtAmount.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmount.Location = new System.Drawing.Point(104, 45);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.ReadOnly = true;
            this.txtAmount.Size = new System.Drawing.Size(234, 26);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtAmount.TextType = 2;
            this.txtAmount.Click += new System.EventHandler(this.txtAmount_Click);
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.Location = new System.Drawing.Point(104, 81);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(234, 26);
            this.txtBarCode.TabIndex = 1;
            // 
            // FrmPayBarCode
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(359, 356);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FrmPayBarCode";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FixedDialog";
            this.Load += new System.EventHandler(this.FrmTextInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayWay_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.panelFrameEx1.ResumeLayout(false);
            this.panelFrameEx1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private EVMETOR.Win.Controls.NumKeyBoard keyBoard1;
        private System.Windows.Forms.Label label1;
        private EVMETOR.Renbenor.ExControls.PanelFrameEx panelFrameEx1;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtAmount;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtBarCode;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtPayMoney;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblMessage;
    }
}
