namespace EVMETOR.Renbenor.Client.POS
{
    partial class FrmDepPickInput
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtInput;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private ExControls.ButtonEx btnGetIC;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDepPickInput));
            this.txtInput = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.btnGetIC = new EVMETOR.Renbenor.ExControls.ButtonEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(359, 35);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 277);
            this.plBottom.Size = new System.Drawing.Size(359, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.btnGetIC);
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(359, 242);
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(26, 6);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(268, 32);
            this.txtInput.TabIndex = 3;
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(26, 49);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 4;
            // 
            // btnGetIC
            // 
            this.btnGetIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetIC.Location = new System.Drawing.Point(297, 5);
            this.btnGetIC.Name = "btnGetIC";
            this.btnGetIC.Size = new System.Drawing.Size(41, 34);
            this.btnGetIC.TabIndex = 15;
            this.btnGetIC.Text = "读IC";
            this.btnGetIC.UseVisualStyleBackColor = true;
            this.btnGetIC.Click += new System.EventHandler(this.btnGetIC_Click);
            // 
            // FrmDepPickInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(359, 277);
            this.Name = "FrmDepPickInput";
            this.Text = "FrmDepPickInput";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDepPickInput_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
