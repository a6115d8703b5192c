/*
 * Reads one decimal price and hands it to the caller through RetPrice. On Enter the text must be
 * non-empty, not negative unless CanLessThanZero was set before showing, and at most 9999999 in
 * magnitude. The form then closes through the inherited btnOK_Click. Escape goes through
 * btnEsc_Click instead. SetInputTextType lets the caller change the text box's TextType before
 * input starts.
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
    /// <summary>
    /// 输入金额窗宽，选择完成后放置在属性RetPrice
    /// </summary>
    public partial class FrmInputPrice : FrmChild
    {
        public FrmInputPrice()
        {
            InitializeComponent();
            this.NKey.ControlFocus = this.txtInput;
            this.txtInput.Focus();
        }
        private void FrmInputPrice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode==Keys.Return)
            {
                if (string.IsNullOrEmpty(txtInput.Text.Trim()))
                {
                    MsgBox.Show("价格不能为空！");
                    return;
                }
                // Zero passes this check. CanLessThanZero defaults to false, so negatives are
                // refused unless the caller opts in.
                if ((this.CanLessThanZero == false) && (SIString.TryDec(txtInput.Text) < 0))
                {
                    MsgBox.Show("价格必须大于等于零！");
                    return;
                }
                // Stored before the range check, so a rejected oversize entry such as 10000000
                // still sits in RetPrice while the dialog stays open.
                _retPrice = SIString.TryDec(txtInput.Text);
                if (Math.Abs(_retPrice)>9999999)
                {
                    MsgBox.Show("数值不能大于9999999！");
                    return;
                }
                this.btnOK_Click(null,null);
                return;
            }
            if (e.KeyCode==Keys.Escape)
            {
                this.btnEsc_Click(null, null);
            }
        }

        public bool CanLessThanZero { get; set; }

        private decimal _retPrice;
        public decimal RetPrice
        {
            get { return _retPrice; }
        }


        public void SetInputTextType(int i)
        {
            this.txtInput.TextType = i;
        }
    }
}
