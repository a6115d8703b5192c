/*
 * Base form for the application's windows, giving each of them a shared look, title and icon, and
 * closing the window when Esc is pressed.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace EVMETOR.ElectronicScale
{
    /// <summary>
    /// 所有窗体的父类
    /// </summary>
    public class FrmBasic : Form
    {
        private IContainer components = null;

        public FrmBasic()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// 所有窗体 响应Esc键退出
        /// </summary>
        private void FrmBasic_KeyDown(object sender, KeyEventArgs e)
        {
            // This handler sees keys pressed in any child control because InitializeComponent sets
            // KeyPreview to true.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmBasic));
            this.SuspendLayout();
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0xee, 0xee, 0xee);
            base.ClientSize = new System.Drawing.Size(0x11c, 0x106);
            base.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmBasic";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "晨光电子秤";

            base.KeyDown += new KeyEventHandler(FrmBasic_KeyDown);

            this.ResumeLayout(false);
        }
    }
}
