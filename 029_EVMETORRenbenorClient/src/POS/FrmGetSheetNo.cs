/*
 * Asks for the number of an original deposit order, typed in or entered on the number pad, and
 * checks it before accepting it. On Enter, the form first checks the database connection and then
 * validates the text through CheckFlowNo. If the number passes, it is trimmed, stored in
 * RetFlowNo, and the OK handler runs; otherwise the text is selected for re-entry. Escape runs the
 * cancel handler.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Common.Global;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS
{   
    /// <summary>
    /// 退货-订金退货(输入原订金单号)
    /// </summary>
    public partial class FrmGetSheetNo : FrmChild
    {
        public string RetFlowNo
        {
            get { return _retFlowNo; }
        }
        /// <summary>
        /// This stays empty unless Enter passes validation, so a cancelled dialog leaves RetFlowNo
        /// empty.
        /// </summary>
        private string _retFlowNo = string.Empty;

        public FrmGetSheetNo()
        {
            InitializeComponent();
            NKey.ControlFocus = txtInput;
            txtInput.Focus();
        }

        private RetBll _retBll = new RetBll();
        /// <summary>
        /// 回车校验单号，Esc取消
        /// </summary>
        private   void FrmInputRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!GConn.CheckDBConnectForOperate("退货")) { return; }
                if (CheckFlowNo())
                {
                    // The number is stored before btnOK_Click, so RetFlowNo already holds it when
                    // the OK handling runs.
                    _retFlowNo = txtInput.Text.Trim();
                    btnOK_Click(null, null);
                }
                else
                {
                    // Selecting all of the text lets the next entry replace the rejected number.
                    txtInput.Focus();
                    txtInput.SelectAll();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnEsc_Click(null, null);
            }
        }

        public bool CheckFlowNo()
        {
            string sheetno = txtInput.Text.Trim();
            // Blank input is rejected here, before any call to RetBll.
            if (sheetno == string.Empty)
            {
                MsgBox.Show("单号输入不能为空,请重新输入！");
                return false;
            }
            // The number is checked against the current store, Global.GSale.StoreNo. A single
            // message covers both an unknown number and one with nothing left to refund.
            if (!this._retBll.CheckSaleOrderBill(Global.GSale.StoreNo, sheetno))
            {
                MsgBox.Show("输入订金单号无效或是没有可退金额,请重新输入！");
                return false;
            }
            return true;
        }
    }
}
