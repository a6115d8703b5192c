/*
 * Collects a positive decimal and a mode from two radio buttons, and exposes them through
 * IsRetType and IsRetValue once the form closes. KeyPreview routes every key to
 * FrmInputPrc_KeyDown. F1 and F2 switch the radio buttons. Enter runs GetDiscount, which closes
 * the form only after the value passes its checks. Escape closes with type -1.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmInputPrc : FrmChild
    {
        public FrmInputPrc()
        {
            InitializeComponent();
            // Hands the text box to the keypad as its ControlFocus.
            this.NKey.ControlFocus = this.txtInput;
        }

        private void FrmInputPrc_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    // The bool result is ignored; a failed check simply leaves the dialog open for
                    // another try.
                    GetDiscount();
                    break;
                case Keys.Escape:
                    _isRetType = -1;
                    this.Close();
                    break;
                case Keys.F1:
                    this.rdoDiscount.Checked = true;
                    break;
                case Keys.F2:
                    this.rdoAmt.Checked = true;
                    break;
                

            }
        }
        private bool GetDiscount()
        {
            if (this.txtInput.Text.Trim()==string.Empty)
            {
                MsgBox.Show("请输入折扣！");
                return false;
            }
            decimal dec = SIString.TryDec(this.txtInput.Text) ;
            // Zero is rejected along with negatives, so "0" shows the message and keeps focus in
            // the box.
            if (dec <= 0)
            {
                MsgBox.Show("议价不能小于零，请输入议价！");
                this.txtInput.Focus();
                return false;
            }
            // Type 0 means rdoDiscount was checked, and 1 means rdoAmt.
            if (this.rdoDiscount.Checked)
                _isRetType = 0;
            else
                _isRetType = 1;

            // The type and value are stored before the range check, so a rejected oversize entry
            // resets the type to -1 to mark it as not accepted.
            this._isRetValue = dec;
            // For example, 9999999 is accepted but 10000000 is rejected.
            if (Math.Abs(_isRetValue) > 9999999)
            {
                _isRetType = -1;
                MsgBox.Show("数值不能大于9999999！");
                return false;
            }
            this.Close();
            return true;
            
        }
        decimal _isRetValue;
        /// <summary>
        /// Starts at -1, so closing the form without an accepted entry leaves the caller with -1.
        /// </summary>
        int _isRetType = -1;
        public int IsRetType
        {
            get { return _isRetType; }
        }

        public decimal IsRetValue
        {
            get { return _isRetValue; }
        }
    }
}
