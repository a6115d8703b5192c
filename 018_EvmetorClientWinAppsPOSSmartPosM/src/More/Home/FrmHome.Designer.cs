namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.More.Home
{
    partial class FrmHome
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCard = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem();
            this.btnSaveWine = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem();
            this.btnUpload = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem();
            this.btnDeskSubscribe = new Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem();
            this.lineTop = new Microsoft.WinControls.LineSpeator();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.panel2.Controls.Add(this.btnCard);
            this.panel2.Controls.Add(this.btnSaveWine);
            this.panel2.Controls.Add(this.btnUpload);
            this.panel2.Controls.Add(this.btnDeskSubscribe);
            this.panel2.Location = new System.Drawing.Point(35, 12);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(864, 558);
            this.panel2.TabIndex = 36;
            // 
            // btnCard
            // 
            this.btnCard.BackColor = System.Drawing.Color.Transparent;
            this.btnCard.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCard.EventHandler = null;
            this.btnCard.ItemText = "银行卡";
            this.btnCard.Location = new System.Drawing.Point(441, 302);
            this.btnCard.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnCard.Name = "btnCard";
            this.btnCard.PictureHeight = 77;
            this.btnCard.PictureImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.set_cardReader;
            this.btnCard.Size = new System.Drawing.Size(199, 121);
            this.btnCard.TabIndex = 7;
            this.btnCard.Visible = false;
            // 
            // btnSaveWine
            // 
            this.btnSaveWine.BackColor = System.Drawing.Color.Transparent;
            this.btnSaveWine.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveWine.EventHandler = null;
            this.btnSaveWine.ItemText = "酒水寄存";
            this.btnSaveWine.Location = new System.Drawing.Point(225, 302);
            this.btnSaveWine.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnSaveWine.Name = "btnSaveWine";
            this.btnSaveWine.PictureHeight = 77;
            this.btnSaveWine.PictureImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.more_storage;
            this.btnSaveWine.Size = new System.Drawing.Size(199, 121);
            this.btnSaveWine.TabIndex = 6;
            // 
            // btnUpload
            // 
            this.btnUpload.BackColor = System.Drawing.Color.Transparent;
            this.btnUpload.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnUpload.EventHandler = null;
            this.btnUpload.ItemText = "日志";
            this.btnUpload.Location = new System.Drawing.Point(441, 168);
            this.btnUpload.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.PictureHeight = 77;
            this.btnUpload.PictureImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.more_log;
            this.btnUpload.Size = new System.Drawing.Size(199, 121);
            this.btnUpload.TabIndex = 5;
            // 
            // btnDeskSubscribe
            // 
            this.btnDeskSubscribe.BackColor = System.Drawing.Color.Transparent;
            this.btnDeskSubscribe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDeskSubscribe.EventHandler = null;
            this.btnDeskSubscribe.ItemText = "桌台预订";
            this.btnDeskSubscribe.Location = new System.Drawing.Point(225, 168);
            this.btnDeskSubscribe.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.btnDeskSubscribe.Name = "btnDeskSubscribe";
            this.btnDeskSubscribe.PictureHeight = 77;
            this.btnDeskSubscribe.PictureImage = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.bespoke;
            this.btnDeskSubscribe.Size = new System.Drawing.Size(199, 121);
            this.btnDeskSubscribe.TabIndex = 4;
            // 
            // lineTop
            // 
            this.lineTop.Direction = Microsoft.WinControls.SplitLineDirection.Horizontal;
            this.lineTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineTop.LineColorA = System.Drawing.Color.FromArgb(201, 201, 201);
            this.lineTop.LineColorB = System.Drawing.Color.White;
            this.lineTop.LinePattern = null;
            this.lineTop.Location = new System.Drawing.Point(0, 0);
            this.lineTop.Name = "lineTop";
            this.lineTop.OffsetLength = 0;
            this.lineTop.ShadowColor = System.Drawing.Color.Empty;
            this.lineTop.ShadowType = Microsoft.WinControls.SplitShadowType.None;
            this.lineTop.ShadowWidth = 1;
            this.lineTop.Size = new System.Drawing.Size(934, 2);
            this.lineTop.TabIndex = 13;
            // 
            // FrmHome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(934, 681);
            this.Controls.Add(this.lineTop);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmHome";
            this.Text = "配置首页";
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel2;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem btnDeskSubscribe;
        private Microsoft.WinControls.LineSpeator lineTop;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem btnUpload;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem btnSaveWine;
        private Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common.ButtonItem btnCard;
    }
}
