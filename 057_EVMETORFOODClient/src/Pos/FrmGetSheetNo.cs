/*
 * Keypad dialog that asks for a deposit order number and checks it against the current store
 * through RetBll. The constructor binds the on-screen keyboard to txtInput. Because KeyPreview is
 * on, the form handles Enter by running CheckFlowNo, and when the check passes it stores the
 * trimmed number in RetFlowNo and then calls btnOK_Click. Escape calls btnEsc_Click.
 */
using System;
using NumKeyBoard = EVMETOR.Win.Controls.NumKeyBoard;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmGetSheetNo : FrmChild
    {
        private System.ComponentModel.IContainer components;
        private NumKeyBoard NKey;
        private TextBoxEx txtInput;

        private string _retFlowNo = string.Empty;
        /// <summary>
        /// Stays empty unless a number passed CheckFlowNo through the Enter key.
        /// </summary>
        public string RetFlowNo
        {
            get { return _retFlowNo; }
        }
        private RetBll _retBll = new RetBll();
        public FrmGetSheetNo()
        {
            InitializeComponent();
            // Keypad presses are sent to txtInput.
            this.NKey.ControlFocus = this.txtInput;
            this.txtInput.Focus();
        }

        private void FrmInputRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (CheckFlowNo())
                {
                    _retFlowNo = this.txtInput.Text.Trim();
                    this.btnOK_Click(null, null);
                }
                else
                {
                    this.txtInput.Focus();
                    this.txtInput.SelectAll();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.btnEsc_Click(null, null);
            }
        }

        /// <summary>
        /// Shows a message and returns false for empty trimmed input, or when CheckSaleOrderBill
        /// rejects the number for GSale.StoreNo. The Enter handler then refocuses the box and
        /// selects its text.
        /// </summary>
        public bool CheckFlowNo()
        {
            string flowNo = this.txtInput.Text.Trim();
            if (flowNo == string.Empty)
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("单号输入不能为空,请重新输入！");
                return false;
            }
            if (!_retBll.CheckSaleOrderBill(GSale.StoreNo, flowNo))
            {
                EVMETOR.Renbenor.Common.MsgBox.Show("输入订金单号无效或是没有可退金额,请重新输入！");
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// plBottom is given zero height, which collapses it. KeyPreview lets the form's KeyDown
        /// handler see Enter and Escape before txtInput does.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGetSheetNo));
            this.NKey = new NumKeyBoard();
            this.txtInput = new TextBoxEx(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(335, 35);
            this.lbTitle.Text = "请输入原订金编号";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtInput);
            this.plMain.Size = new System.Drawing.Size(335, 247);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 282);
            this.plBottom.Size = new System.Drawing.Size(335, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = (System.Drawing.Image)resources.GetObject("NKey.BackgroundImage");
            this.NKey.Location = new System.Drawing.Point(15, 63);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 5;
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 16F);
            this.txtInput.ImeMode = ImeMode.NoControl;
            this.txtInput.Location = new System.Drawing.Point(15, 20);
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(305, 32);
            this.txtInput.TabIndex = 1;
            this.txtInput.TextType = 5;
            // 
            // FrmGetSheetNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 282);
            this.KeyPreview = true;
            this.Name = "FrmGetSheetNo";
            this.Text = "FrmGetSheetNo";
            this.KeyDown += new KeyEventHandler(this.FrmInputRetFlowNo_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
