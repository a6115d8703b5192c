/*
 * A quantity-entry dialog: Enter checks the typed value and, if it passes, stores it in RetNum,
 * sets _isCancel to false and closes; Escape sets _isCancel to true and closes. A value passes
 * when it is not blank, TryDec does not give 0, and its absolute value is below GParam.MaxSaleQty.
 * On a failed check a message box is shown and the dialog stays open. The caller reads RetNum and
 * the inherited cancel flag after the dialog closes.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.Util;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmInputNum : FrmChild
    {
        private decimal _retNum=0;

        public decimal RetNum
        {
            get { return _retNum; }
        }


        public FrmInputNum()
        {
            InitializeComponent();

            // When GParam.IsMinusNum is set, the text box is switched to IntegerNumber input;
            // otherwise it keeps the DecimalNumber type the designer already gave it.
            if (GParam.IsMinusNum) //可输入负数
            {
                txtInput.TextType = EVMETOR.Renbenor.ExControls.InputType.IntegerNumber;
            }
            else
            {
                txtInput.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;
            }
        }

        private void FrmInputNum_Load(object sender, EventArgs e)
        {
            NKey.ControlFocus = txtInput;
            txtInput.Focus();
        }

        private void FrmInputNum_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Escape are tested separately, and each validation failure returns before
            // _isCancel or Close is reached.
            if (e.KeyCode == Keys.Enter)
            {
                if (string.IsNullOrEmpty(txtInput.Text.Trim()))
                {
                    MsgBox.Show("数量不能为空！");
                    return;
                }
                if (SIString.TryDec(txtInput.Text) == 0)
                {
                    MsgBox.Show("数量不能等于0！");
                    return;
                }
                // _retNum is assigned before the limit check, so a value rejected there is still
                // held in RetNum.
                _retNum = SIString.TryDec(txtInput.Text);
                // The limit applies to the absolute value, so negative entries are bounded too.
                // Exactly MaxSaleQty is rejected; the message shows MaxSaleQty minus 0.01, for
                // example 10000 shown as "9,999.99".
                if (Math.Abs(_retNum) >= GParam.MaxSaleQty)
                {
                    MsgBox.Show(string.Format("数值不能大于{0}！", (GParam.MaxSaleQty - 0.01M).ToString("#,###,###.00")));
                    return;
                }
                _isCancel = false;
                Close();
            }

            if (e.KeyCode == Keys.Escape)
            {
                _isCancel = true;
                Close();
            }
        }

        public void ChangeTitle(string ti)
        {
            lbTitle.Text = ti;
        }
    }
}
