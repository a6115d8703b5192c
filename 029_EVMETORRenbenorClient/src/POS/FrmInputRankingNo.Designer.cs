using System;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.Renbenor.BLL;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.DAL.EF;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.POS
{
    public class FrmInputRankingNo : EVMETOR.FOOD.Base.FrmChild
    {
        private System.ComponentModel.IContainer components;
        private NumKeyBoard NKey;
        private TextBoxEx txtInput;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputRankingNo));
            this.NKey = new NumKeyBoard();
            this.txtInput = new TextBoxEx(this.components);
            this.plBottom.SuspendLayout();
            this.plMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new Size(335, 35);
            this.lbTitle.Text = "牌号输入";
            // 
            // plBottom
            // 
            this.plBottom.Location = new Point(0, 282);
            this.plBottom.Size = new Size(335, 0);
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new Size(335, 247);
            // 
            // NKey
            // 
            this.NKey.BackColor = Color.Transparent;
            this.NKey.BackgroundImage = (Image)resources.GetObject("NKey.BackgroundImage");
            this.NKey.Location = new Point(15, 63);
            this.NKey.Name = "NKey";
            this.NKey.Size = new Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new Font("宋体", 16F);
            this.txtInput.ImeMode = ImeMode.NoControl;
            this.txtInput.Location = new Point(15, 20);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new Size(305, 32);
            this.txtInput.TabIndex = 1;
            // 
            // FrmInputRankingNo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(335, 282);
            this.Name = "FrmInputRankingNo";
            this.Text = "FrmInputRetFlowNo";
            this.KeyDown += new KeyEventHandler(this.FrmInputRetFlowNo_KeyDown);
            this.plBottom.ResumeLayout(false);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.ResumeLayout(false);
        }

        public string RankingNo { get; private set; }

        public FrmInputRankingNo()
        {
            InitializeComponent();

            //创建数字小键盘
            NKey.ControlFocus = txtInput;
            txtInput.MaxLength = 2;
            txtInput.Focus();
            txtInput.KeyPress += new KeyPressEventHandler(txtInput_KeyPress);
        }

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            string s = ".-";
            if (s.Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }

        private void FrmInputRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                RankingNo = txtInput.Text.Trim().PadLeft( 2, '0');
                btnOK_Click(btnOK, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc_Click(btnEsc, EventArgs.Empty);
            }
        }
    }
}
