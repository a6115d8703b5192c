/*
 * Dialog for entering a single surcharge price for cooking methods, typed into txtInput through
 * the on-screen keypad or the keyboard. Pressing Enter checks the text and, if it passes, stores
 * it in AddPrice and finishes through the base OK handler. Escape goes through the base cancel
 * handler instead. Callers set CanLessThanZero before showing the dialog to allow negative
 * amounts, and read AddPrice after it closes.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model.Pos;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmInputAddPrice : FrmChild
    {
        #region 属性
        private decimal _addrice = 0;
        /// <summary>
        /// 录入的价格
        /// </summary>
        public decimal AddPrice
        {
            get { return _addrice; }
        }

        /// <summary>
        /// 是否允许输入0以下
        /// </summary>
        public bool CanLessThanZero { get; set; }

        #endregion

        #region 构造函数
        public FrmInputAddPrice()
        {
            InitializeComponent();

            // Assigns txtInput as the keypad's ControlFocus, so the keypad and the keyboard edit
            // the same box.
            this.NKey.ControlFocus = this.txtInput;
            this.txtInput.Focus();
        }
        public FrmInputAddPrice(t_rm_saleflow current)
        {
            InitializeComponent();

            this.NKey.ControlFocus = this.txtInput;
            this.txtInput.Focus();

            // Shows the line's current sale price to two decimals for reference: 12.5 becomes
            // "12.50元". The parameterless constructor leaves this label empty.
            lab_price.Text = current.sale_price.ToString("f2")+"元";
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        /// KeyDown事件处理函数
        /// </summary>
        private void FrmInputAddPrice_KeyDown(object sender, KeyEventArgs e)
        {
            // Matches on KeyCode, so Enter still submits while a modifier key is held.
            if (e.KeyCode == Keys.Enter)
            {
                if (string.IsNullOrEmpty(txtInput.Text.Trim()))
                    _addrice = 0;

                if (!CanLessThanZero && txtInput.Text.TryDec() < 0)
                {
                    MsgBox.Show("价格必须大于等于零！");
                    return;
                }
                _addrice = txtInput.Text.TryDec();
                // Limits the magnitude in both directions: 10000000 or -10000000 is refused with a
                // message and the dialog stays open.
                if (Math.Abs(_addrice) > 9999999)
                {
                    MsgBox.Show("数值不能大于9999999！");
                    return;
                }
                base.btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                base.btnEsc_Click(null, null);
            }
        }
        /// <summary>
        /// 修改txtInput控制输入类型
        /// </summary>
        /// <param name="i">0字母数字，1：纯数字，2：只能是数值</param>
        public void SetInputTextType(int i)
        {
            this.txtInput.TextType = i;
        }
        #endregion

    }
}
