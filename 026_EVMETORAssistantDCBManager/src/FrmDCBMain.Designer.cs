namespace EVMETOR.Assistant.DCBManager
{
    partial class FrmDCBMain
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDCBMain));
            this.btnTempSetting = new System.Windows.Forms.Button();
            this.btnCommonSetting = new System.Windows.Forms.Button();
            this.btnPswSetting = new System.Windows.Forms.Button();
            this.btnSeriesSetting = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnTempSetting
            // 
            this.btnTempSetting.Location = new System.Drawing.Point(202, 62);
            this.btnTempSetting.Name = "btnTempSetting";
            this.btnTempSetting.Size = new System.Drawing.Size(148, 54);
            this.btnTempSetting.TabIndex = 1;
            this.btnTempSetting.Text = "临时菜类别及厨打设置";
            this.btnTempSetting.UseVisualStyleBackColor = true;
            this.btnTempSetting.Click += new System.EventHandler(this.btnTempSetting_Click);
            // 
            // btnCommonSetting
            // 
            this.btnCommonSetting.Location = new System.Drawing.Point(36, 158);
            this.btnCommonSetting.Name = "btnCommonSetting";
            this.btnCommonSetting.Size = new System.Drawing.Size(148, 54);
            this.btnCommonSetting.TabIndex = 2;
            this.btnCommonSetting.Text = "点菜宝常用参数设置";
            this.btnCommonSetting.UseVisualStyleBackColor = true;
            this.btnCommonSetting.Click += new System.EventHandler(this.btnCommonSetting_Click);
            // 
            // btnPswSetting
            // 
            this.btnPswSetting.Location = new System.Drawing.Point(202, 158);
            this.btnPswSetting.Name = "btnPswSetting";
            this.btnPswSetting.Size = new System.Drawing.Size(148, 54);
            this.btnPswSetting.TabIndex = 3;
            this.btnPswSetting.Text = "点菜宝通讯参数设置";
            this.btnPswSetting.UseVisualStyleBackColor = true;
            this.btnPswSetting.Click += new System.EventHandler(this.btnPswSetting_Click);
            // 
            // btnSeriesSetting
            // 
            this.btnSeriesSetting.Location = new System.Drawing.Point(36, 62);
            this.btnSeriesSetting.Name = "btnSeriesSetting";
            this.btnSeriesSetting.Size = new System.Drawing.Size(148, 54);
            this.btnSeriesSetting.TabIndex = 4;
            this.btnSeriesSetting.Text = "点菜宝可下载大类设置";
            this.btnSeriesSetting.UseVisualStyleBackColor = true;
            this.btnSeriesSetting.Click += new System.EventHandler(this.btnSeriesSetting_Click);
            // 
            // FrmDCBMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(383, 281);
            this.Controls.Add(this.btnSeriesSetting);
            this.Controls.Add(this.btnPswSetting);
            this.Controls.Add(this.btnCommonSetting);
            this.Controls.Add(this.btnTempSetting);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDCBMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "点菜宝监控";
            this.Load += new System.EventHandler(this.FrmDCBMain_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnTempSetting;
        private System.Windows.Forms.Button btnCommonSetting;
        private System.Windows.Forms.Button btnPswSetting;
        private System.Windows.Forms.Button btnSeriesSetting;
    }
}
