using Microsoft.WinControls.Default;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Designer
{
    public class FrmSet_PrintLabel_Set : UserControl
    {
        private IContainer components;
        private Panel pnlWork;
        private Panel pnlRight;
        private PanelEx pnlLeft;
        private Label lblPrintBrowser;

        public FrmSet_PrintLabel_Set()
        {
            InitializeComponent();
        }
        private void frm_load(object sender, System.EventArgs e)
        {
            InitFace();
        }

        public void InitFace()
        {

        }
        private void InitData()
        {

        }
        private void DispatchAction(string _key)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlWork = new Panel();
            this.pnlRight = new Panel();
            this.pnlLeft = new PanelEx();
            this.lblPrintBrowser = new Label();
            this.pnlWork.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlWork
            // 
            this.pnlWork.Controls.Add(this.pnlRight);
            this.pnlWork.Controls.Add(this.pnlLeft);
            this.pnlWork.Dock = DockStyle.Fill;
            this.pnlWork.Location = new Point(0, 0);
            this.pnlWork.Name = "pnlWork";
            this.pnlWork.Size = new Size(949, 708);
            this.pnlWork.TabIndex = 23;
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = DockStyle.Fill;
            this.pnlRight.Location = new Point(365, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new Size(584, 708);
            this.pnlRight.TabIndex = 1;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = Color.White;
            this.pnlLeft.BorderColor = Color.Silver;
            this.pnlLeft.Controls.Add(this.lblPrintBrowser);
            this.pnlLeft.CustomBoderStyle = CustomBorderStyle.FixedSingle;
            this.pnlLeft.Dock = DockStyle.Left;
            this.pnlLeft.Location = new Point(0, 0);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Padding = new Padding(1);
            this.pnlLeft.Size = new Size(365, 708);
            this.pnlLeft.TabIndex = 0;
            // 
            // lblPrintBrowser
            // 
            this.lblPrintBrowser.AutoSize = true;
            this.lblPrintBrowser.Font = new Font("微软雅黑", 16F, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(134)));
            this.lblPrintBrowser.Location = new Point(8, 14);
            this.lblPrintBrowser.Name = "lblPrintBrowser";
            this.lblPrintBrowser.Size = new Size(138, 21);
            this.lblPrintBrowser.TabIndex = 0;
            this.lblPrintBrowser.Text = "重新设计，暂不做";
            // 
            // FrmSet_PrintLabel_Set
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlWork);
            this.Name = "FrmSet_PrintLabel_Set";
            this.Size = new Size(949, 708);
            this.Load += new System.EventHandler(this.frm_load);
            this.pnlWork.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlLeft.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
