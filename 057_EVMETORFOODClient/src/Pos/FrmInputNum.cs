/*
 * Quantity entry dialog whose on-screen keypad types into txtInput. The box's input type is chosen
 * from GParam.IsMinusNum at construction. Enter runs three checks in order (not blank, above zero,
 * magnitude below GParam.MaxSaleQty) and closes with _isCancel false only if all pass, while
 * Escape closes with _isCancel true.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmInputNum : FrmChild
    {
        private decimal _retNum = 0;
        
        public decimal RetNum
        {
            get { return _retNum; }
        }

        public FrmInputNum()
        {
            InitializeComponent();

            //变量赋值
            if (GParam.IsMinusNum)
            {
                // Chosen at run time from the global switch; the else branch repeats the designer
                // value DCUInteger.
                this.txtInput.TextType = TextBoxExType.DCInteger;
            }
            else
            {
                this.txtInput.TextType = TextBoxExType.DCUInteger;
            }
        }

        private void FrmInputNum_Load(object sender, EventArgs e)
        {
            // Routes keypad presses into txtInput, and focusing puts the caret there when the
            // dialog opens.
            NKey.ControlFocus = this.txtInput;
            txtInput.Focus();
        }

        private void FrmInputNum_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                //数量不能为空
                if (string.IsNullOrEmpty(txtInput.Text.Trim()))
                {
                    MsgBox.Show("数量不能为空！");
                    return;
                }

                //数量不能小于或等于0
                if (SIString.TryDec(txtInput.Text) <= 0)
                {
                    // Any value at or below zero is refused, so a negative entry fails here even
                    // when IsMinusNum is set.
                    MsgBox.Show("数量不能小于或等于0！");
                    return;
                }

                // The text is parsed again and stored before the magnitude check, so after a
                // rejection below RetNum already holds the rejected value.
                _retNum = SIString.TryDec(txtInput.Text);

                #region  检查商品数量是否大于系统允许的最大显示位数

                // The limit is exclusive: a value equal to MaxSaleQty is rejected. The message shows
                // MaxSaleQty minus 0.01, e.g. 10000 shows as "9,999.99".
                if (Math.Abs(_retNum) >= GParam.MaxSaleQty)
                {
                    MsgBox.Show(string.Format("数值不能大于{0}！", (GParam.MaxSaleQty - new Decimal(0.01)).ToString("#,###,###.00")));
                    return;
                }

                #endregion

                // This is the only path that clears _isCancel, reached after all three checks
                // pass.
                _isCancel = false;
                this.Close();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                _isCancel = true;
                this.Close();
            }
        }
    }
}
