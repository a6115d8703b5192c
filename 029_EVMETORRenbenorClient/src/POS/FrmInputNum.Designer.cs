using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmInputNum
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputNum));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "数量输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(335, 247);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 282);
            this.plBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(12, 59);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(12, 16);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 2;
            this.txtInput.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            // 
            // FrmInputNum
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 282);
            this.Name = "FrmInputNum";
            this.Text = "FrmInputNum";
            this.Load += new System.EventHandler(this.FrmInputNum_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputNum_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;
    }
}
