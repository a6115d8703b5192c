namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Trade.CookBook
{
    partial class FrmCookBook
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
            this.bannerWork = new System.Windows.Forms.Panel();
            this.bannerTop = new Microsoft.WinControls.Default.TitlePanel();
            this.btnSave = new System.Windows.Forms.Label();
            this.btnReturn = new System.Windows.Forms.Label();
            this.sp = new Microsoft.WinControls.LineSpeator();
            this.cc = new System.Windows.Forms.Panel();
            this.bannerTop.SuspendLayout();
            this.cc.SuspendLayout();
            this.SuspendLayout();
            // 
            // bannerWork
            // 
            this.bannerWork.BackColor = System.Drawing.Color.White;
            this.bannerWork.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bannerWork.Location = new System.Drawing.Point(0, 65);
            this.bannerWork.Name = "bannerWork";
            this.bannerWork.Padding = new System.Windows.Forms.Padding(5, 5, 0, 2);
            this.bannerWork.Size = new System.Drawing.Size(1106, 671);
            this.bannerWork.TabIndex = 159;
            // 
            // bannerTop
            // 
            this.bannerTop.BackColor = System.Drawing.Color.FromArgb(40, 40, 40);
            this.bannerTop.CloseButtonStyle = Microsoft.WinControls.Default.CloseButtonStyle.None;
            this.bannerTop.Controls.Add(this.btnSave);
            this.bannerTop.Controls.Add(this.btnReturn);
            this.bannerTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.bannerTop.Location = new System.Drawing.Point(0, 0);
            this.bannerTop.Name = "bannerTop";
            this.bannerTop.Size = new System.Drawing.Size(1106, 65);
            this.bannerTop.TabIndex = 157;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnSave.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(255, 195, 0);
            this.btnSave.Location = new System.Drawing.Point(416, 6);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(275, 52);
            this.btnSave.TabIndex = 163;
            this.btnSave.Text = "重新结账";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnReturn
            // 
            this.btnReturn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.btnReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReturn.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturn.ForeColor = System.Drawing.Color.FromArgb(232, 233, 238);
            this.btnReturn.Image = global::Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.arrow_back_white;
            this.btnReturn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReturn.Location = new System.Drawing.Point(13, 5);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Size = new System.Drawing.Size(84, 52);
            this.btnReturn.TabIndex = 161;
            this.btnReturn.Text = " 取消";
            this.btnReturn.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReturn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.buttons_click);
            // 
            // sp
            // 
            this.sp.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.sp.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.sp.LineColorA = System.Drawing.Color.LightGray;
            this.sp.LineColorB = System.Drawing.Color.White;
            this.sp.LinePattern = null;
            this.sp.Location = new System.Drawing.Point(0, 63);
            this.sp.Name = "sp";
            this.sp.OffsetLength = 0;
            this.sp.ShadowColor = System.Drawing.Color.Empty;
            this.sp.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.sp.ShadowWidth = 0;
            this.sp.Size = new System.Drawing.Size(1106, 2);
            this.sp.TabIndex = 160;
            // 
            // cc
            // 
            this.cc.BackColor = System.Drawing.Color.White;
            this.cc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cc.Controls.Add(this.bannerWork);
            this.cc.Controls.Add(this.bannerTop);
            this.cc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cc.Location = new System.Drawing.Point(0, 0);
            this.cc.Name = "cc";
            this.cc.Size = new System.Drawing.Size(1108, 738);
            this.cc.TabIndex = 160;
            // 
            // FrmCookBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1108, 738);
            this.ControlBox = false;
            this.Controls.Add(this.cc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmCookBook";
            this.Text = "点菜";
            this.bannerTop.ResumeLayout(false);
            this.cc.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel bannerWork;
        private Microsoft.WinControls.Default.TitlePanel bannerTop;
        private System.Windows.Forms.Label btnSave;
        private System.Windows.Forms.Label btnReturn;
        private Microsoft.WinControls.LineSpeator sp;
        private System.Windows.Forms.Panel cc;
    }
}
