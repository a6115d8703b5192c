using Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Top;

namespace Evmetor.Client.WinApps.POS.SmartPos.Controls.Left {
    partial class TopBanner {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.txtToday = new System.Windows.Forms.Label();
            this.txtVersion = new System.Windows.Forms.Label();
            this.currentDateTimer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.fldAccount = new FldAccount();
            this.actionPanel = new ActionPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtToday
            // 
            this.txtToday.Dock = System.Windows.Forms.DockStyle.Right;
            this.txtToday.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtToday.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtToday.Location = new System.Drawing.Point(622, 0);
            this.txtToday.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txtToday.Name = "txtToday";
            this.txtToday.Padding = new System.Windows.Forms.Padding(0, 0, 27, 2);
            this.txtToday.Size = new System.Drawing.Size(243, 65);
            this.txtToday.TabIndex = 151;
            this.txtToday.Text = "xxxx-xx-xx 00:00:00";
            this.txtToday.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtVersion
            // 
            this.txtVersion.Font = new System.Drawing.Font("微软雅黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.txtVersion.Location = new System.Drawing.Point(159, 20);
            this.txtVersion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(110, 25);
            this.txtVersion.TabIndex = 151;
            this.txtVersion.Text = "版本：V3.0.0";
            this.txtVersion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // currentDateTimer
            // 
            this.currentDateTimer.Interval = 1000;
            this.currentDateTimer.Tick += new System.EventHandler(this.currentDateTimer_Tick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.logo_top;
            this.pictureBox1.Location = new System.Drawing.Point(13, 12);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(139, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // fldAccount
            // 
            this.fldAccount.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.fldAccount.Location = new System.Drawing.Point(265, 15);
            this.fldAccount.Margin = new System.Windows.Forms.Padding(5);
            this.fldAccount.Name = "fldAccount";
            this.fldAccount.Size = new System.Drawing.Size(339, 40);
            this.fldAccount.TabIndex = 3;
            // 
            // actionPanel
            // 
            this.actionPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.actionPanel.Location = new System.Drawing.Point(865, 0);
            this.actionPanel.Margin = new System.Windows.Forms.Padding(5);
            this.actionPanel.Name = "actionPanel";
            this.actionPanel.Size = new System.Drawing.Size(500, 65);
            this.actionPanel.TabIndex = 2;
            // 
            // TopBanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.txtToday);
            this.Controls.Add(this.txtVersion);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.fldAccount);
            this.Controls.Add(this.actionPanel);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "TopBanner";
            this.Size = new System.Drawing.Size(1365, 65);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        internal FldAccount fldAccount;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label txtToday;
        private System.Windows.Forms.Label txtVersion;
        private System.Windows.Forms.Timer currentDateTimer;
        public ActionPanel actionPanel;
    }
}
