/*
 * Reads a number typed on the on-screen keypad or keyboard and reports it either as a discount
 * rate or as a negotiated price. Enter runs validation, Escape cancels, and F1/F2 choose the mode.
 * After the form closes, callers read IsRetType and IsRetValue; IsRetType stays -1 unless a value
 * passes validation.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.FOOD.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
namespace EVMETOR.FOOD.Client.Pos
{
    public partial class FrmInputDct : FrmChild
    {
        //输入类型 -1 取消；0 折扣；1 议价
        private int _isRetType = -1;
        /// <summary>
        /// Only meaningful when IsRetType is 0 or 1.
        /// </summary>
        private decimal _isRetValue;
        public int IsRetType { get { return _isRetType; } }
        public decimal IsRetValue { get { return _isRetValue; } }
        public FrmInputDct()
        {
            InitializeComponent();
            NKey.ControlFocus = txtInput;
        }
        #region 事件
        /// <summary>
        /// 快捷键
        /// </summary>  
        private void FrmInputDct_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Enter://回车
                    GetDiscount();
                    break;
                case Keys.Escape:
                    // Marks the result as cancelled before closing, so callers reading IsRetType
                    // see -1.
                    this._isRetType = -1;
                    this.Close();
                    break;
                case Keys.F1:
                    rdoDiscount.Checked = true;
                    break;
                case Keys.F2:
                    rdoAmt.Checked = true;
                    break;
            }
        }
        #endregion
        /// <summary>
        /// 获取折扣
        /// </summary>
        private bool GetDiscount()
        {
            if (txtInput.Text.Trim() == string.Empty)
            {
                MsgBox.Show("请输入折扣！");
                return false;
            }
            // In discount mode, an entry of "85" gives 85, which is accepted because it is above 0
            // and at most 99; "100" is rejected.
            decimal disc = SIString.TryDec(txtInput.Text);
            if (rdoDiscount.Checked)
            {
                if (disc <= 0 || disc > 99)
                {
                    MsgBox.Show("请输入折扣[1-99]！");
                    return false;
                }
                this._isRetType = 0;//输入类型 -1 取消；0 折扣；1 议价
            }
            else
            {
                // A negotiated price has only a lower bound, so any positive amount is accepted.
                if (disc <= 0)
                {
                    MsgBox.Show("议价不能小于零，请输入议价！");
                    return false;
                }
                this._isRetType = 1;//输入类型 -1 取消；0 折扣；1 议价
            }

            // Reached only after validation passes; a rejected entry leaves the form open and the
            // stored results unchanged.
            this._isRetValue = disc;
            this.Close();
            return true;
        }


    }
}
