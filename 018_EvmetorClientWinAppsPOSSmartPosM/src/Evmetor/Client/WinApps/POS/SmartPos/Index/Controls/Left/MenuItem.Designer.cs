namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    partial class MenuItem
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            Microsoft.WinControls.Base.BorderParameters borderParameters1 = new Microsoft.WinControls.Base.BorderParameters();
            this.icc = new System.Windows.Forms.Panel();
            this.icon = new System.Windows.Forms.PictureBox();
            this.tip = new System.Windows.Forms.PictureBox();
            this.lblText = new Microsoft.WinControls.Base.SysLabel();
            this.icc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tip)).BeginInit();
            this.SuspendLayout();
            // 
            // icc
            // 
            this.icc.Controls.Add(this.icon);
            this.icc.Controls.Add(this.tip);
            this.icc.Controls.Add(this.lblText);
            this.icc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.icc.Location = new System.Drawing.Point(0, 0);
            this.icc.Margin = new System.Windows.Forms.Padding(0);
            this.icc.Name = "icc";
            this.icc.Size = new System.Drawing.Size(85, 90);
            this.icc.TabIndex = 2;
            this.icc.Click += new System.EventHandler(this.chitem_click);
            // 
            // icon
            // 
            this.icon.BackColor = System.Drawing.Color.Transparent;
            this.icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.icon.Location = new System.Drawing.Point(16, 8);
            this.icon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(48, 38);
            this.icon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.icon.TabIndex = 0;
            this.icon.TabStop = false;
            this.icon.Click += new System.EventHandler(this.chitem_click);
            // 
            // tip
            // 
            this.tip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tip.BackColor = System.Drawing.Color.Transparent;
            this.tip.Location = new System.Drawing.Point(53, 1);
            this.tip.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tip.Name = "tip";
            this.tip.Size = new System.Drawing.Size(29, 28);
            this.tip.TabIndex = 2;
            this.tip.TabStop = false;
            this.tip.Visible = false;
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            borderParameters1.BackColor = System.Drawing.Color.White;
            borderParameters1.Color = System.Drawing.Color.Silver;
            borderParameters1.Height = 0;
            borderParameters1.OffsetX = 0;
            borderParameters1.OffsetY = 0;
            borderParameters1.Radius = 8;
            borderParameters1.Visible = false;
            borderParameters1.Width = 0;
            this.lblText.BorderParameters = borderParameters1;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold);
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblText.Format = null;
            this.lblText.Index = 0;
            this.lblText.IsCanMoveForm = false;
            this.lblText.Location = new System.Drawing.Point(0, 54);
            this.lblText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.lblText.Size = new System.Drawing.Size(85, 36);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "text";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            this.lblText.Click += new System.EventHandler(this.chitem_click);
            // 
            // MenuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.icc);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MenuItem";
            this.Size = new System.Drawing.Size(85, 90);
            this.Click += new System.EventHandler(this.chitem_click);
            this.icc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tip)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox icon;
        private Microsoft.WinControls.Base.SysLabel lblText;
        private System.Windows.Forms.Panel icc;
        private System.Windows.Forms.PictureBox tip;
    }
}
