namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Wct.ComfirmOrder.EditBrowser
{
    partial class FrmEdit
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEdit));
            this.btnClose = new System.Windows.Forms.Panel();
            this.miniBrowser1 = new Miniblink.MiniblinkBrowser();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(183, 700);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(53, 37);
            this.btnClose.TabIndex = 1;
            this.btnClose.Click += new System.EventHandler(this.buttons_click);
            // 
            // miniBrowser1
            // 
            this.miniBrowser1.BackColor = System.Drawing.Color.White;
            this.miniBrowser1.Location = new System.Drawing.Point(19, 24);
            this.miniBrowser1.Name = "miniBrowser1";
            this.miniBrowser1.Size = new System.Drawing.Size(388, 669);
            this.miniBrowser1.TabIndex = 0;
            this.miniBrowser1.Text = "miniBrowser1";
            // 
            // FrmEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(225)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = new System.Drawing.Size(424, 749);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.miniBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "服务员确认";
            this.TopMost = true;
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(225)))));
            this.Load += new System.EventHandler(this.FrmEdit_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnMouseMove);
            this.ResumeLayout(false);
        }

        #endregion

        private Miniblink.MiniblinkBrowser miniBrowser1;
        private System.Windows.Forms.Panel btnClose;
    }
}
