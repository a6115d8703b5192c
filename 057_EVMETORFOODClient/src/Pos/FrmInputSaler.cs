/*
 * Asks for a salesperson code, looks it up for the current store and exposes the match as
 * RetSaleMan. On load the number pad is bound to the text box and a 500 ms timer starts. Each tick
 * clears the box while GParam.IsNotSmKeyInput is set. Enter with text checks the database
 * connection and queries through SaleManBll with GSale.StoreNo. The form closes with _isCancel
 * cleared only when a record comes back, while Escape closes it with _isCancel set.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;

namespace EVMETOR.FOOD.Client.Pos
{
    public class FrmInputSaler : FrmChild
    {
        private System.ComponentModel.IContainer components = null;
        private EVMETOR.Win.Controls.NumKeyBoard NKey;
        private EVMETOR.Renbenor.ExControls.TextBoxEx txtCardId;
        private System.Windows.Forms.Timer timer1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputSaler));
            this.NKey = new EVMETOR.Win.Controls.NumKeyBoard();
            this.txtCardId = new EVMETOR.Renbenor.ExControls.TextBoxEx(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.plMain.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.Size = new System.Drawing.Size(345, 35);
            this.lbTitle.Text = "营业员输入";
            // 
            // plMain
            // 
            this.plMain.Controls.Add(this.NKey);
            this.plMain.Controls.Add(this.txtCardId);
            this.plMain.Size = new System.Drawing.Size(345, 239);
            // 
            // btnEsc
            // 
            this.btnEsc.Location = new System.Drawing.Point(279, 47);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(178, 53);
            // 
            // plBottom
            // 
            this.plBottom.Location = new System.Drawing.Point(0, 274);
            this.plBottom.Size = new System.Drawing.Size(345, 0);
            // 
            // NKey
            // 
            this.NKey.BackColor = System.Drawing.Color.Transparent;
            this.NKey.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("NKey.BackgroundImage")));
            this.NKey.Location = new System.Drawing.Point(19, 57);
            this.NKey.Name = "NKey";
            this.NKey.Size = new System.Drawing.Size(305, 164);
            this.NKey.TabIndex = 3;
            // 
            // txtCardId
            // 
            this.txtCardId.Font = new System.Drawing.Font("宋体", 16F);
            this.txtCardId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.txtCardId.Location = new System.Drawing.Point(19, 18);
            this.txtCardId.Name = "txtCardId";
            this.txtCardId.Size = new System.Drawing.Size(305, 32);
            this.txtCardId.TabIndex = 2;
            this.txtCardId.TextType = 5;
            this.txtCardId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardId_KeyPress);
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FrmInputSaler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(345, 274);
            this.Name = "FrmInputSaler";
            this.Text = "FrmInputSaler";
            this.Load += new System.EventHandler(this.FrmInputSaler_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputSaler_KeyDown);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Stays null until a lookup succeeds, so after Escape the caller gets null here.
        /// </summary>
        private t_rm_saleman _retSaleMan;
        /// <summary>
        /// 获取输入的营业员
        /// </summary>
        public t_rm_saleman RetSaleMan
        {
            get
            {
                return _retSaleMan;
            }
        }

        SaleManBll _saleManBll = new SaleManBll();

        public FrmInputSaler()
        {
            InitializeComponent();
        }

        private void FrmInputSaler_Load(object sender, EventArgs e)
        {
            this.NKey.ControlFocus = txtCardId;
            txtCardId.Focus();
            // The timer belongs to components, so it is disposed with the form.
            this.timer1.Start();
        }

        private void FrmInputSaler_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                if (txtCardId.Text.Trim() == string.Empty)
                {
                    MsgBox.Show("请输入营业员！");
                }
                else
                {
                    GConn.CheckDbConnect();
                    // The code is trimmed before the lookup, so leading or trailing spaces do not
                    // make a valid code miss.
                    var saler = _saleManBll.GetSaleManInfo(txtCardId.Text.Trim(), GSale.StoreNo);
                    if (saler == null)
                    {
                        MsgBox.Show("该营业员不存在或禁用或非本店营业员，请重新输入！");
                        // Selecting the rejected code lets the next entry overwrite it directly.
                        txtCardId.SelectAll();
                    }
                    else
                    {
                        _retSaleMan = saler;
                        _isCancel = false;
                        this.Close();
                    }

                }

            }
            else if (e.KeyData == Keys.Escape)
            {
                _isCancel = true;
                this.Close();
            }
        }

        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
          
        }

        private void txtCardId_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
          
                // With the 500 ms interval, text that is not from the scanner is wiped within half
                // a second while the flag is set, and the check repeats on every tick.
                if (GParam.IsNotSmKeyInput)
                    this.txtCardId.Text = string.Empty;//非扫码枪输入内容，则将文本框内容清空
       
        }
    }
}
