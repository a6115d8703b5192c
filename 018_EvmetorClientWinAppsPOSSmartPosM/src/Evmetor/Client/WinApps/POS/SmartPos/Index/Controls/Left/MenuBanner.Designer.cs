namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    partial class MenuBanner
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
            if (timerRefreshData != null)
            {
                timerRefreshData.Stop();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bodycc = new System.Windows.Forms.Panel();
            this.footcc = new System.Windows.Forms.Panel();
            this.timerRefreshData = new System.Windows.Forms.Timer(this.components);
            this.iconBackground = new Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left.IconBackground();
            this.footcc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bodycc
            // 
            this.bodycc.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.bodycc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bodycc.Location = new System.Drawing.Point(0, 0);
            this.bodycc.Name = "bodycc";
            this.bodycc.Size = new System.Drawing.Size(77, 589);
            this.bodycc.TabIndex = 1;
            // 
            // footcc
            // 
            this.footcc.Controls.Add(this.iconBackground);
            this.footcc.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footcc.Location = new System.Drawing.Point(0, 589);
            this.footcc.Name = "footcc";
            this.footcc.Size = new System.Drawing.Size(77, 74);
            this.footcc.TabIndex = 2;
            // 
            // timerRefreshData
            // 
            this.timerRefreshData.Interval = 1000;
            this.timerRefreshData.Tick += new System.EventHandler(this.timerRefreshData_tick);
            // 
            // iconBackground
            // 
            this.iconBackground.BackColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.iconBackground.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.iconBackground.Cursor = System.Windows.Forms.Cursors.Hand;
            this.iconBackground.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iconBackground.Location = new System.Drawing.Point(0, 0);
            this.iconBackground.Name = "iconBackground";
            this.iconBackground.Size = new System.Drawing.Size(77, 74);
            this.iconBackground.TabIndex = 0;
            // 
            // MenuBanner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(42, 44, 46);
            this.Controls.Add(this.bodycc);
            this.Controls.Add(this.footcc);
            this.Name = "MenuBanner";
            this.Size = new System.Drawing.Size(77, 663);
            this.footcc.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel footcc;
        private System.Windows.Forms.Panel bodycc;
        private IconBackground iconBackground;
        public System.Windows.Forms.Timer timerRefreshData;
    }
}
