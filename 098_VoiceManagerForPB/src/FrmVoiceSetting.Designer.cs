namespace VoiceManagerForPB
{
    partial class FrmVoiceSetting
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
            this.chkUseTtsSound = new System.Windows.Forms.CheckBox();
            this.cbbTTSType = new System.Windows.Forms.ComboBox();
            this.lblTTSTypeTitle = new System.Windows.Forms.Label();
            this.numTTSSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblTTSSpeedTitle = new System.Windows.Forms.Label();
            this.btn_Exit = new System.Windows.Forms.Button();
            this.btn_Save = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numTTSSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // chkUseTtsSound
            // 
            this.chkUseTtsSound.AutoSize = true;
            this.chkUseTtsSound.Location = new System.Drawing.Point(12, 28);
            this.chkUseTtsSound.Name = "chkUseTtsSound";
            this.chkUseTtsSound.Size = new System.Drawing.Size(96, 16);
            this.chkUseTtsSound.TabIndex = 91;
            this.chkUseTtsSound.Text = "启用语音播报";
            this.chkUseTtsSound.UseVisualStyleBackColor = true;
            this.chkUseTtsSound.CheckedChanged += new System.EventHandler(this.chkUseTtsSound_CheckedChanged);
            // 
            // cbbTTSType
            // 
            this.cbbTTSType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbTTSType.Enabled = false;
            this.cbbTTSType.FormattingEnabled = true;
            this.cbbTTSType.Location = new System.Drawing.Point(70, 90);
            this.cbbTTSType.Name = "cbbTTSType";
            this.cbbTTSType.Size = new System.Drawing.Size(386, 20);
            this.cbbTTSType.TabIndex = 90;
            // 
            // lblTTSTypeTitle
            // 
            this.lblTTSTypeTitle.AutoSize = true;
            this.lblTTSTypeTitle.Location = new System.Drawing.Point(10, 93);
            this.lblTTSTypeTitle.Name = "lblTTSTypeTitle";
            this.lblTTSTypeTitle.Size = new System.Drawing.Size(59, 12);
            this.lblTTSTypeTitle.TabIndex = 89;
            this.lblTTSTypeTitle.Text = "语音类别:";
            // 
            // numTTSSpeed
            // 
            this.numTTSSpeed.Enabled = false;
            this.numTTSSpeed.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.numTTSSpeed.Location = new System.Drawing.Point(214, 25);
            this.numTTSSpeed.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            -2147483648});
            this.numTTSSpeed.Name = "numTTSSpeed";
            this.numTTSSpeed.Size = new System.Drawing.Size(47, 23);
            this.numTTSSpeed.TabIndex = 88;
            // 
            // lblTTSSpeedTitle
            // 
            this.lblTTSSpeedTitle.AutoSize = true;
            this.lblTTSSpeedTitle.Location = new System.Drawing.Point(154, 30);
            this.lblTTSSpeedTitle.Name = "lblTTSSpeedTitle";
            this.lblTTSSpeedTitle.Size = new System.Drawing.Size(59, 12);
            this.lblTTSSpeedTitle.TabIndex = 87;
            this.lblTTSSpeedTitle.Text = "播报语速:";
            // 
            // btn_Exit
            // 
            this.btn_Exit.Location = new System.Drawing.Point(381, 138);
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.Size = new System.Drawing.Size(75, 23);
            this.btn_Exit.TabIndex = 92;
            this.btn_Exit.Text = "关闭";
            this.btn_Exit.UseVisualStyleBackColor = true;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.Location = new System.Drawing.Point(282, 138);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(75, 23);
            this.btn_Save.TabIndex = 93;
            this.btn_Save.Text = "保存";
            this.btn_Save.UseVisualStyleBackColor = true;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // FrmVoiceSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(475, 173);
            this.Controls.Add(this.btn_Save);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.chkUseTtsSound);
            this.Controls.Add(this.cbbTTSType);
            this.Controls.Add(this.lblTTSTypeTitle);
            this.Controls.Add(this.numTTSSpeed);
            this.Controls.Add(this.lblTTSSpeedTitle);
            this.MaximizeBox = false;
            this.Name = "FrmVoiceSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "语音播报设置";
            this.Load += new System.EventHandler(this.FrmVoiceSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numTTSSpeed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox chkUseTtsSound;
        private System.Windows.Forms.ComboBox cbbTTSType;
        private System.Windows.Forms.Label lblTTSTypeTitle;
        private System.Windows.Forms.NumericUpDown numTTSSpeed;
        private System.Windows.Forms.Label lblTTSSpeedTitle;
        private System.Windows.Forms.Button btn_Exit;
        private System.Windows.Forms.Button btn_Save;
    }
}
