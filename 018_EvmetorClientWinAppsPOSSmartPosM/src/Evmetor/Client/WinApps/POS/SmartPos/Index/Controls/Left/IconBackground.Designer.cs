namespace Evmetor.Client.WinApps.POS.SmartPos.Index.Controls.Left
{
    partial class IconBackground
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.icon = new System.Windows.Forms.PictureBox();
            this.lblText = new System.Windows.Forms.Label();
            this.sp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.icon)).BeginInit();
            this.SuspendLayout();
            // 
            // icon
            // 
            this.icon.BackColor = System.Drawing.Color.Transparent;
            this.icon.BackgroundImage = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.nav_backstage;
            this.icon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.icon.Location = new System.Drawing.Point(17, 10);
            this.icon.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.icon.Name = "icon";
            this.icon.Size = new System.Drawing.Size(49, 38);
            this.icon.TabIndex = 2;
            this.icon.TabStop = false;
            this.icon.Click += new System.EventHandler(this.chitem_click);
            // 
            // lblText
            // 
            this.lblText.BackColor = System.Drawing.Color.Transparent;
            this.lblText.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.lblText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(40)))), ((int)(((byte)(40)))));
            this.lblText.Location = new System.Drawing.Point(0, 47);
            this.lblText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblText.Name = "lblText";
            this.lblText.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.lblText.Size = new System.Drawing.Size(84, 45);
            this.lblText.TabIndex = 3;
            this.lblText.Text = "进入后台";
            this.lblText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblText.Click += new System.EventHandler(this.chitem_click);
            // 
            // sp
            // 
            this.sp.Dock = System.Windows.Forms.DockStyle.Top;
            this.sp.Location = new System.Drawing.Point(0, 0);
            this.sp.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.sp.Name = "sp";
            this.sp.Size = new System.Drawing.Size(84, 4);
            this.sp.TabIndex = 4;
            this.sp.Click += new System.EventHandler(this.chitem_click);
            // 
            // IconBackground
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.sp);
            this.Controls.Add(this.icon);
            this.Controls.Add(this.lblText);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "IconBackground";
            this.Size = new System.Drawing.Size(84, 92);
            this.Click += new System.EventHandler(this.chitem_click);
            ((System.ComponentModel.ISupportInitialize)(this.icon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox icon;
        private System.Windows.Forms.Label lblText;
        private System.Windows.Forms.Label sp;
    }
}
