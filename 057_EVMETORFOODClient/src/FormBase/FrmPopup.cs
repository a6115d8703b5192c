/*
 * Base popup dialog, centered and not resizable, built from a top title strip, a white fill area
 * and a bottom footer whose exit button starts hidden.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// 弹出窗体的基类
    /// </summary>
    public class FrmPopup : FrmBase
    {
        private IContainer components;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlFooter;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlMain;
        protected Microsoft.WinControls.Default.Buttons.ButtonEx btnClose;
        protected EVMETOR.Renbenor.ExControls.PanelEx pnlTitle;
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Adding pnlMain before the title and footer makes it dock last, so Fill takes what is
        /// left: 380 minus 49 minus 49 gives 282.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.pnlFooter = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.btnClose = new Microsoft.WinControls.Default.Buttons.ButtonEx(this.components);
            this.pnlMain = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlTitle = new EVMETOR.Renbenor.ExControls.PanelEx(this.components);
            this.pnlFooter.SuspendLayout();
            base.SuspendLayout();
            this.pnlFooter.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlFooter.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlFooter.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlFooter.BorderType = DockStyle.Top;
            this.pnlFooter.Controls.Add(this.btnClose);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Location = new Point(0, 331);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(551, 49);
            this.pnlFooter.TabIndex = 3;
            this.btnClose.Anchor = AnchorStyles.None;
            this.btnClose.ForeColor = Color.Transparent;
            this.btnClose.Location = new Point(456, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "退出(&X)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Visible = false;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlMain.BackColor = Color.White;
            this.pnlMain.BackgroundImageLayout = ImageLayout.Stretch;
            this.pnlMain.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlMain.BorderType = DockStyle.None;
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Location = new Point(0, 49);
            this.pnlMain.Margin = new Padding(0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(551, 282);
            this.pnlMain.TabIndex = 2;
            this.pnlTitle.BackColor = Color.FromArgb(233, 237, 241);
            this.pnlTitle.BorderColor = Color.FromArgb(165, 172, 181);
            this.pnlTitle.BorderType = DockStyle.Bottom;
            this.pnlTitle.Dock = DockStyle.Top;
            this.pnlTitle.Location = new Point(0, 0);
            this.pnlTitle.Name = "pnlTitle";
            this.pnlTitle.Size = new Size(551, 49);
            this.pnlTitle.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.BackgroundImageLayout = ImageLayout.Stretch;
            this.CancelButton = this.btnClose;
            base.ClientSize = new Size(551, 380);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.pnlTitle);
            base.Controls.Add(this.pnlFooter);
            base.DoubleBuffered = true;
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmPopup";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmResponse";
            this.pnlFooter.ResumeLayout(false);
            base.ResumeLayout(false);
        }
        public FrmPopup()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Subclasses may override this; by default it closes the form.
        /// </summary>
        protected virtual void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }
    }
}
