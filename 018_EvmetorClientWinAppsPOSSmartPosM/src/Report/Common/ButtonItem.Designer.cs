namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Report.Common
{
    partial class ButtonItem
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
            this.components = new System.ComponentModel.Container();
            System.Drawing.StringFormat stringFormat1 = new System.Drawing.StringFormat();
            this.customPanel1 = new CSharpCustomPanelControl.CustomPanel();
            this.lblText = new System.Windows.Forms.Label();
            this.pictureioc = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.customPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureioc)).BeginInit();
            this.SuspendLayout();
            // 
            // customPanel1
            // 
            this.customPanel1.BackColor = System.Drawing.Color.FromArgb(247, 248, 248);
            this.customPanel1.BackColor2 = System.Drawing.Color.White;
            this.customPanel1.BorderColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.customPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.customPanel1.Controls.Add(this.lblText);
            this.customPanel1.Controls.Add(this.pictureioc);
            this.customPanel1.Curvature = 5;
            this.customPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customPanel1.Location = new System.Drawing.Point(0, 0);
            this.customPanel1.MyColor = System.Drawing.Color.Black;
            this.customPanel1.MyText = null;
            this.customPanel1.Name = "customPanel1";
            this.customPanel1.Size = new System.Drawing.Size(222, 136);
            this.customPanel1.TabIndex = 0;
            stringFormat1.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat1.FormatFlags = System.Drawing.StringFormatFlags.DisplayFormatControl;
            stringFormat1.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
            stringFormat1.LineAlignment = System.Drawing.StringAlignment.Center;
            stringFormat1.Trimming = System.Drawing.StringTrimming.Character;
            this.customPanel1.TextAlign = stringFormat1;
            this.customPanel1.TextFont = new System.Drawing.Font("微软雅黑", 9F);
            // 
            // lblText
            // 
            this.lblText.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.lblText.Location = new System.Drawing.Point(90, 97);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(42, 21);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "文字";
            // 
            // pictureioc
            // 
            this.pictureioc.Dock = System.Windows.Forms.DockStyle.Top;
            this.pictureioc.Image = Evmetor.Client.WinApps.POS.SmartPos.Properties.Resources.outsale;
            this.pictureioc.Location = new System.Drawing.Point(0, 0);
            this.pictureioc.Name = "pictureioc";
            this.pictureioc.Size = new System.Drawing.Size(222, 77);
            this.pictureioc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureioc.TabIndex = 0;
            this.pictureioc.TabStop = false;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // ButtonItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.customPanel1);
            this.Name = "ButtonItem";
            this.Size = new System.Drawing.Size(222, 136);
            this.customPanel1.ResumeLayout(false);
            this.customPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureioc)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.PictureBox pictureioc;
        private System.Windows.Forms.Label lblText;
    }
}
