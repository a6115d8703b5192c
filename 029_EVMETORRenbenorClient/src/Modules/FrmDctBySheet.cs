/*
 * Collects a discount for a whole sheet in a popup. The constructor shows the sheet amount, and
 * the two radio buttons switch DctTyep between a rate (true) and an amount (false). The OK handler
 * checks the entry, stores it in RetAmt and then invokes btnClose_Click. DctTyep tells how RetAmt
 * is to be read.
 */
#region Using Directives

using System;
using FrmPopup = EVMETOR.Renbenor.Client.FormBase.FrmPopup;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using Keys = System.Windows.Forms.Keys;

using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.FOOD.BLL;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.Base;
#endregion

namespace EVMETOR.FOOD.Client.Modules
{
    public partial class FrmDctBySheet : FrmPopup
    {

        #region 构造函数

        public FrmDctBySheet()
        {
            InitializeComponent();
        }

        /// <param name="sheetAmt"></param>
        public FrmDctBySheet(decimal sheetAmt)
        {
            InitializeComponent();

            this.btnClose.Location = new System.Drawing.Point(185, 15); 
            // The format always gives an integer digit and two decimals, e.g. 12.5 shows as 12.50.
            this.lbSheetAmt.Text = sheetAmt.ToString("####0.00");
            // Applies the rbAll state at startup, since rbAll starts checked, so the input box
            // gets focus.
            rbAll_CheckedChanged(null, null);
        }

        #endregion

        #region 私有方法

        private void rbAll_CheckedChanged(object sender, EventArgs e)
        {
            this.lbInputAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;

            this.DctTyep = true;

            this.lbInputAmt.Focus();
        }

        private void rbPart_CheckedChanged(object sender, EventArgs e)
        {
            this.lbInputAmt.TextType = EVMETOR.Renbenor.ExControls.InputType.DecimalNumber;

            this.DctTyep = false;

            this.lbInputAmt.Focus();
        }

        private void buttonEx1_Click(object sender, EventArgs e)
        {
            if (rbAll.Checked)
            {
                // A rate must lie in (0, 1]; e.g. 0.85 passes, while 0 and 1.2 are rejected.
                if (SIString.TryDec(this.lbInputAmt.Text) <= 0 || SIString.TryDec(this.lbInputAmt.Text) > 1)
                {
                    this.lbInputAmt.Focus();

                    MsgBox.Show("折扣度必须大于0且小于或等于1!");

                    return;
                }
            }

            if (rbPart.Checked)
            {
                // An amount only has to be positive; it is not compared with the sheet amount
                // here.
                if (SIString.TryDec(this.lbInputAmt.Text) <= 0)
                {
                    this.lbInputAmt.Focus();   
                    MsgBox.Show("折扣金额必须大于0!");

                    return;
                }
            }

            // The same number is stored whether it is a rate or an amount.
            this._retAmt = SIString.TryDec(this.lbInputAmt.Text);

            this.btnClose_Click(null, null);
        }

        #endregion

        #region 属性
        private decimal _retAmt;

        public decimal RetAmt
        {
            get { return _retAmt; }

            set { _retAmt = value; }
        }

        #endregion

        public bool DctTyep = true;

    }//End Class
}//End File
