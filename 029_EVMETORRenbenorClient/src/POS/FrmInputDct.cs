/*
 * Whole-order discount dialog. On Enter it reads txtInput as a discount rate or, after F2 is
 * pressed, as a negotiated price. If the value passes, it records the mode and the value and then
 * closes. Callers read IsRetType once the dialog has closed. It stays -1 unless a value was
 * accepted, so -1 means nothing was chosen.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Common;

namespace EVMETOR.Renbenor.Client.POS
{
    /// <summary>
    /// 整单折扣界面
    /// </summary>
    public partial class FrmInputDct : FrmChild
    {
        #region 构造函数
        public FrmInputDct()
        {
            InitializeComponent();
            NKey.ControlFocus = this.txtInput;
        }
        #endregion

        #region 属性
        private int _isRetType = -1;
        /// <summary>
        /// 录入类型-用于接收数据的类型、0：折扣，1：议价
        /// </summary>
        public int IsRetType
        {
            get { return _isRetType; }
        }

        private decimal _isRetValue = 0;
        /// <summary>
        /// 录入类型的值
        /// </summary>
        public decimal IsRetValue
        {
            get { return _isRetValue; }
        }
        #endregion

        #region 事件处理函数
        /// <summary>
        /// KeyDown事件处理函数
        /// </summary>
        private void FrmInputDct_KeyDown(object sender, KeyEventArgs e)
        {
            // Switches on KeyData, which includes modifiers, so Shift+Enter or Ctrl+F1 falls to
            // the default branch and does nothing.
            switch (e.KeyData)
            {
                case Keys.Enter:
                    GetDiscount();
                    break;
                case Keys.Escape:
                    // Marks the result as cancelled before closing, so the caller ignores
                    // IsRetValue.
                    _isRetType = -1;
                    this.Close();
                    break;
                case Keys.F1:
                    this.rdoDiscount.Checked = true;
                    break;
                case Keys.F2:
                    this.rdoAmt.Checked = true;
                    break;
                default:
                    break;
            }
        }

        private bool GetDiscount()
        {
            if (txtInput.Text.Trim() == string.Empty)
            {
                MsgBox.Show("请输入折扣！");
                return false;
            }
            decimal temp = txtInput.Text.TryDec();
            if (rdoDiscount.Checked)
            {
                // Discount mode accepts only values above 0 up to 99. For example, 85 is stored as
                // type 0 with value 85, while 0 or 100 is refused and the dialog stays open.
                if (temp <= 0 || temp > 99)
                {
                    MsgBox.Show("请输入折扣[0-99]！");
                    return false;
                }
                _isRetType = 0;
            }
            else
            {
                // Negotiated-price mode only requires a positive amount and sets no upper limit.
                if (temp <= 0)
                {
                    MsgBox.Show("议价不能小于零，请输入议价！");
                    return false;
                }
                _isRetType = 1;
            }
            // The value is stored only after the mode check passes, so a refused entry leaves the
            // previous result unchanged.
            _isRetValue = temp;
            this.Close();
            return true;
        }
        #endregion
    }
}
