namespace Evmetor.Client.WinApps.POS.SmartUpdatePro
{
    partial class FrmCloudCYUpdate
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCloudCYUpdate));
            this.panelEx2 = new System.Windows.Forms.Panel();
            this.lbUpdate = new System.Windows.Forms.CheckBox();
            this.lbRelease = new System.Windows.Forms.CheckBox();
            this.lbDownload = new System.Windows.Forms.CheckBox();
            this.lbCheck = new System.Windows.Forms.CheckBox();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.lbInfos = new System.Windows.Forms.Label();
            this.panelEx1 = new System.Windows.Forms.Panel();
            this.labelEx1 = new System.Windows.Forms.Label();
            this.panelEx3 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.panelEx2.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.BackColor = System.Drawing.SystemColors.Control;
            this.panelEx2.Controls.Add(this.lbUpdate);
            this.panelEx2.Controls.Add(this.lbRelease);
            this.panelEx2.Controls.Add(this.lbDownload);
            this.panelEx2.Controls.Add(this.lbCheck);
            this.panelEx2.Controls.Add(this.pbDownload);
            this.panelEx2.Controls.Add(this.lbInfos);
            this.panelEx2.Location = new System.Drawing.Point(2, 59);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(364, 200);
            this.panelEx2.TabIndex = 4;
            // 
            // lbUpdate
            // 
            this.lbUpdate.AutoSize = true;
            this.lbUpdate.Enabled = false;
            this.lbUpdate.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbUpdate.Location = new System.Drawing.Point(22, 150);
            this.lbUpdate.Name = "lbUpdate";
            this.lbUpdate.Size = new System.Drawing.Size(75, 21);
            this.lbUpdate.TabIndex = 5;
            this.lbUpdate.Text = "更新文件";
            this.lbUpdate.UseVisualStyleBackColor = true;
            // 
            // lbRelease
            // 
            this.lbRelease.AutoSize = true;
            this.lbRelease.Enabled = false;
            this.lbRelease.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbRelease.Location = new System.Drawing.Point(22, 128);
            this.lbRelease.Name = "lbRelease";
            this.lbRelease.Size = new System.Drawing.Size(87, 21);
            this.lbRelease.TabIndex = 4;
            this.lbRelease.Text = "解压升级包";
            this.lbRelease.UseVisualStyleBackColor = true;
            // 
            // lbDownload
            // 
            this.lbDownload.AutoSize = true;
            this.lbDownload.Enabled = false;
            this.lbDownload.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbDownload.Location = new System.Drawing.Point(22, 106);
            this.lbDownload.Name = "lbDownload";
            this.lbDownload.Size = new System.Drawing.Size(87, 21);
            this.lbDownload.TabIndex = 3;
            this.lbDownload.Text = "下载升级包";
            this.lbDownload.UseVisualStyleBackColor = true;
            // 
            // lbCheck
            // 
            this.lbCheck.AutoSize = true;
            this.lbCheck.Enabled = false;
            this.lbCheck.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCheck.Location = new System.Drawing.Point(22, 84);
            this.lbCheck.Name = "lbCheck";
            this.lbCheck.Size = new System.Drawing.Size(99, 21);
            this.lbCheck.TabIndex = 2;
            this.lbCheck.Text = "检测网络环境";
            this.lbCheck.UseVisualStyleBackColor = true;
            // 
            // pbDownload
            // 
            this.pbDownload.Location = new System.Drawing.Point(22, 44);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(317, 23);
            this.pbDownload.TabIndex = 1;
            // 
            // lbInfos
            // 
            this.lbInfos.AutoSize = true;
            this.lbInfos.BackColor = System.Drawing.Color.Transparent;
            this.lbInfos.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfos.Location = new System.Drawing.Point(19, 24);
            this.lbInfos.Name = "lbInfos";
            this.lbInfos.Size = new System.Drawing.Size(164, 17);
            this.lbInfos.TabIndex = 0;
            this.lbInfos.Text = "正在检测网络环境，请等待....";
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(195)))), ((int)(((byte)(0)))));
            this.panelEx1.Controls.Add(this.labelEx1);
            this.panelEx1.ForeColor = System.Drawing.Color.Transparent;
            this.panelEx1.Location = new System.Drawing.Point(0, 1);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(367, 55);
            this.panelEx1.TabIndex = 3;
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelEx1.ForeColor = System.Drawing.Color.Black;
            this.labelEx1.Location = new System.Drawing.Point(95, 12);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.Size = new System.Drawing.Size(192, 27);
            this.labelEx1.TabIndex = 0;
            this.labelEx1.Text = "美食家在线升级程序";
            // 
            // panelEx3
            // 
            this.panelEx3.BackColor = System.Drawing.SystemColors.Control;
            this.panelEx3.Controls.Add(this.btnClose);
            this.panelEx3.Location = new System.Drawing.Point(2, 257);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(364, 48);
            this.panelEx3.TabIndex = 5;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.Location = new System.Drawing.Point(264, 16);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出(Esc)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.buttons_click);
            // 
            // FrmCloudCYUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 307);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.panelEx3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmCloudCYUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "美食家3在线更新";
            this.Load += new System.EventHandler(this.FrmCloudCYUpdate_Load);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelEx2;
        private System.Windows.Forms.CheckBox lbUpdate;
        private System.Windows.Forms.CheckBox lbRelease;
        private System.Windows.Forms.CheckBox lbDownload;
        private System.Windows.Forms.CheckBox lbCheck;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Label lbInfos;
        private System.Windows.Forms.Panel panelEx1;
        private System.Windows.Forms.Label labelEx1;
        private System.Windows.Forms.Panel panelEx3;
        private System.Windows.Forms.Button btnClose;
    }
}
