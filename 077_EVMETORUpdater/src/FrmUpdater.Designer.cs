namespace EVMETOR.Updater
{
    partial class FrmUpdater
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmUpdater));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.lbPer = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbdetail = new System.Windows.Forms.Label();
            this.pnlUpgrade = new System.Windows.Forms.Panel();
            this.pnlSelect = new System.Windows.Forms.Panel();
            this.btnStart = new System.Windows.Forms.Button();
            this.rdoNoBackup = new System.Windows.Forms.RadioButton();
            this.rdoBackup = new System.Windows.Forms.RadioButton();
            this.timerUpgrade = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnlUpgrade.SuspendLayout();
            this.pnlSelect.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.label1.Location = new System.Drawing.Point(101, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(294, 21);
            this.label1.TabIndex = 0;
            this.label1.Text = "正在升级替换文件，请不要关闭或退出...";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(500, 178);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(494, 42);
            this.panel1.TabIndex = 1;
            this.panel1.Visible = false;
            // 
            // txtLog
            // 
            this.txtLog.Location = new System.Drawing.Point(2, 259);
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(494, 67);
            this.txtLog.TabIndex = 2;
            this.txtLog.Visible = false;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(36, 84);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(348, 12);
            this.progressBar.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.Location = new System.Drawing.Point(31, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 25);
            this.label2.TabIndex = 4;
            this.label2.Text = "正在升级新版本...";
            // 
            // lbPer
            // 
            this.lbPer.AutoSize = true;
            this.lbPer.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPer.Location = new System.Drawing.Point(314, 35);
            this.lbPer.Name = "lbPer";
            this.lbPer.Size = new System.Drawing.Size(45, 28);
            this.lbPer.TabIndex = 5;
            this.lbPer.Text = "0%";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(204)))), ((int)(((byte)(86)))));
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureBox1.Image = global::EVMETOR.Updater.Properties.Resources.orange_arrow_down;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(421, 112);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // 
            // lbdetail
            // 
            this.lbdetail.AutoSize = true;
            this.lbdetail.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lbdetail.ForeColor = System.Drawing.Color.Red;
            this.lbdetail.Location = new System.Drawing.Point(35, 55);
            this.lbdetail.Name = "lbdetail";
            this.lbdetail.Size = new System.Drawing.Size(128, 17);
            this.lbdetail.TabIndex = 7;
            this.lbdetail.Text = "当前正在准备更新内容";
            // 
            // pnlUpgrade
            // 
            this.pnlUpgrade.Controls.Add(this.pnlSelect);
            this.pnlUpgrade.Controls.Add(this.label2);
            this.pnlUpgrade.Controls.Add(this.lbdetail);
            this.pnlUpgrade.Controls.Add(this.progressBar);
            this.pnlUpgrade.Controls.Add(this.lbPer);
            this.pnlUpgrade.Location = new System.Drawing.Point(0, 112);
            this.pnlUpgrade.Name = "pnlUpgrade";
            this.pnlUpgrade.Size = new System.Drawing.Size(421, 133);
            this.pnlUpgrade.TabIndex = 8;
            // 
            // pnlSelect
            // 
            this.pnlSelect.Controls.Add(this.btnStart);
            this.pnlSelect.Controls.Add(this.rdoNoBackup);
            this.pnlSelect.Controls.Add(this.rdoBackup);
            this.pnlSelect.Location = new System.Drawing.Point(140, 116);
            this.pnlSelect.Name = "pnlSelect";
            this.pnlSelect.Size = new System.Drawing.Size(421, 133);
            this.pnlSelect.TabIndex = 9;
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(204)))), ((int)(((byte)(86)))));
            this.btnStart.FlatAppearance.BorderSize = 0;
            this.btnStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStart.Font = new System.Drawing.Font("微软雅黑", 13F);
            this.btnStart.Location = new System.Drawing.Point(156, 87);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(114, 35);
            this.btnStart.TabIndex = 1;
            this.btnStart.Text = "开始(10)";
            this.btnStart.UseVisualStyleBackColor = false;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // rdoNoBackup
            // 
            this.rdoNoBackup.AutoSize = true;
            this.rdoNoBackup.Checked = true;
            this.rdoNoBackup.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.rdoNoBackup.Location = new System.Drawing.Point(52, 28);
            this.rdoNoBackup.Name = "rdoNoBackup";
            this.rdoNoBackup.Size = new System.Drawing.Size(128, 35);
            this.rdoNoBackup.TabIndex = 0;
            this.rdoNoBackup.TabStop = true;
            this.rdoNoBackup.Text = "直接升级";
            this.rdoNoBackup.UseVisualStyleBackColor = true;
            // 
            // rdoBackup
            // 
            this.rdoBackup.AutoSize = true;
            this.rdoBackup.Font = new System.Drawing.Font("微软雅黑", 18F);
            this.rdoBackup.Location = new System.Drawing.Point(240, 28);
            this.rdoBackup.Name = "rdoBackup";
            this.rdoBackup.Size = new System.Drawing.Size(128, 35);
            this.rdoBackup.TabIndex = 0;
            this.rdoBackup.Text = "备份升级";
            this.rdoBackup.UseVisualStyleBackColor = true;
            // 
            // timerUpgrade
            // 
            this.timerUpgrade.Interval = 1000;
            this.timerUpgrade.Tick += new System.EventHandler(this.timerUpgrade_Tick);
            // 
            // FrmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(421, 247);
            this.ControlBox = false;
            this.Controls.Add(this.pnlUpgrade);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmUpdater";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SISS程序升级工具";
            this.Load += new System.EventHandler(this.FrmUpdater_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnlUpgrade.ResumeLayout(false);
            this.pnlUpgrade.PerformLayout();
            this.pnlSelect.ResumeLayout(false);
            this.pnlSelect.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbPer;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbdetail;
        private System.Windows.Forms.Panel pnlUpgrade;
        private System.Windows.Forms.Panel pnlSelect;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.RadioButton rdoNoBackup;
        private System.Windows.Forms.RadioButton rdoBackup;
        private System.Windows.Forms.Timer timerUpgrade;
    }
}
