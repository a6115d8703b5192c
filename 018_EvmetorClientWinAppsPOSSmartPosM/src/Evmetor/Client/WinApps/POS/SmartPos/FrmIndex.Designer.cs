namespace Evmetor.Client.WinApps.POS.SmartPos
{
    partial class FrmIndex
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

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmIndex));
            this.areaLeft = new System.Windows.Forms.Panel();
            this.occ = new System.Windows.Forms.Panel();
            this.icc = new System.Windows.Forms.Panel();
            this.areaWork = new System.Windows.Forms.Panel();
            this.areaTop = new System.Windows.Forms.Panel();
            this.occ.SuspendLayout();
            this.areaWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // areaLeft
            // 
            this.areaLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(45)))), ((int)(((byte)(45)))));
            this.areaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.areaLeft.Location = new System.Drawing.Point(0, 0);
            this.areaLeft.Name = "areaLeft";
            this.areaLeft.Size = new System.Drawing.Size(58, 716);
            this.areaLeft.TabIndex = 2;
            // 
            // occ
            // 
            this.occ.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.occ.Controls.Add(this.icc);
            this.occ.Dock = System.Windows.Forms.DockStyle.Fill;
            this.occ.Location = new System.Drawing.Point(58, 0);
            this.occ.Name = "occ";
            this.occ.Size = new System.Drawing.Size(964, 716);
            this.occ.TabIndex = 2;
            // 
            // icc
            // 
            this.icc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(5, 5, 5, 0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(964, 716);
            this.icc.TabIndex = 5;
            // 
            // areaWork
            // 
            this.areaWork.BackColor = System.Drawing.Color.White;
            this.areaWork.Controls.Add(this.occ);
            this.areaWork.Controls.Add(this.areaLeft);
            this.areaWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.areaWork.Location = new System.Drawing.Point(1, 51);
            this.areaWork.Name = "areaWork";
            this.areaWork.Size = new System.Drawing.Size(1022, 716);
            this.areaWork.TabIndex = 3;
            // 
            // areaTop
            // 
            this.areaTop.BackColor = System.Drawing.Color.White;
            this.areaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.areaTop.Location = new System.Drawing.Point(1, 1);
            this.areaTop.Name = "areaTop";
            this.areaTop.Size = new System.Drawing.Size(1022, 50);
            this.areaTop.TabIndex = 4;
            // 
            // FrmIndex
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DarkGray;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.areaWork);
            this.Controls.Add(this.areaTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmIndex";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.ShowIcon = true;
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "美食家";
            this.occ.ResumeLayout(false);
            this.areaWork.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel areaLeft;
        private System.Windows.Forms.Panel occ;
        private System.Windows.Forms.Panel icc;
        private System.Windows.Forms.Panel areaWork;
        private System.Windows.Forms.Panel areaTop;
    }
}
