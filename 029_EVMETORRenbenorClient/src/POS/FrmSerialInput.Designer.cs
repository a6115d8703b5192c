using EVMETOR.Renbenor.Client.POS.FrmBase;
namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmSerialInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSerialInput));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxExx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "串号输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtCardId);
            this.plMain.Size = new System.Drawing.Size(335, 233);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 268);
            this.plBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("宋体", 16F);
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(15, 18);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(305, 32);
            this.txtCardId.TabIndex = 2;
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(15, 54);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // FrmSerialInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 268);
            this.Name = "FrmSerialInput";
            this.Text = "FrmSerialInput";
            this.Load += new System.EventHandler(this.FrmSerialInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSerialInput_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private EVMETOR.Renbenor.ExControls.TextBoxExx txtCardId;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;

    }
}
