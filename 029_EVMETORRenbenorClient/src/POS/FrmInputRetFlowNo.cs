/*
 * Dialog that asks for the number of an earlier sale so that sale can be returned. The number is
 * typed or entered on the on-screen keypad. On Enter it checks the database connection, then runs
 * CheckFlowNo. If the number passes, the resolved sheet number and any random-format input are
 * stored in fields that RetFlowNo and RdmNo expose, and the dialog closes through the base OK
 * handler. Escape cancels through the base Esc handler.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;

using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Client.Common;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmInputRetFlowNo : FrmChild
    {

        #region 属性
        public string RetFlowNo 
        {
            get
            {
                return _retFlowNo;
            }
        }
        public string RdmNo
        {
            get
            {
                return _rdmNo;
            }
        }
        #endregion

        #region 变量
        private string _retFlowNo = string.Empty;
        private string _rdmNo = string.Empty;
        private RetBll _retBll = new RetBll();
        private SaleBillBll _billBll = new SaleBillBll();
        #endregion

        #region 构造
        public FrmInputRetFlowNo()
        {
            InitializeComponent();
            // Keypad presses go to txtInput.
            NKey.ControlFocus = txtInput;

            this.txtInput.Focus();
        }
        #endregion

        #region 事件

        private void FrmInputRetFlowNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (!GConn.CheckDBConnectForOperate("原单号查询")) return;

                string sheetNo = string.Empty;
                string rdmNo = string.Empty;

                // On failure the text is refocused and selected, so the next entry replaces it.
                if (this.CheckFlowNo(ref sheetNo, ref rdmNo))
                {
                    this._retFlowNo = sheetNo;
                    this._rdmNo = rdmNo;
                    // The fields are set before the dialog closes, so the caller reads them
                    // afterwards.
                    base.btnOK_Click(null, null);
                }
                else
                {
                    this.txtInput.Focus();
                    this.txtInput.SelectAll();
                }
                return;
            }
            if (e.KeyCode == Keys.Escape)
            {
                base.btnEsc_Click(null, null);
                return;
            }
        }

        #endregion

        #region 方法
        //如果返回false,则应该重新进入
        public bool CheckFlowNo(ref string sheetNo, ref string rdmNo)
        {
            bool isRdmNo = false;

            string input = this.txtInput.Text.Trim();
            if (input == string.Empty)
            {
                MsgBox.Show("单号输入不能为空,请重新输入！");
                return false;
            }

            // These are cleared only after the empty check, so on empty input the caller's ref
            // values are left as they were.
            sheetNo = string.Empty;
            rdmNo = string.Empty;

            // Random-format input needs at least 12 characters with 'R' (any case) at index 10.
            // For example, "0123456789R1" is resolved to a sheet number through GetRetFlowNo,
            // while "0123456789R" (11 characters) is used as typed.
            if (input.Length > 11 && input.Substring(10, 1).ToUpper().Equals("R"))
            {
                //随机单
                isRdmNo = true;
                sheetNo = this._billBll.GetRetFlowNo(input, true);
            }
            else
            {
                sheetNo = input;
            }

            // sheetNo goes by ref, so the value shown in later messages and returned is whatever
            // this call leaves in it.
            if (!_retBll.CheckSaleBill_T(Global.GSale.StoreNo, ref sheetNo))
            {
                MsgBox.Show("销售单不存在或非本分店的销售单,请重新输入！");
                return false;
            }

            // A result of 0 or 2 rejects the sale; any other value passes this check.
            int resultCode = _retBll.CheckWSongBillPaid(sheetNo);
            if (resultCode == 0)//未结
            {
                MsgBox.Show("销售单[" + sheetNo + "]对应的外送单为未结状态,不允许退货！");
                return false;
            }
            if (resultCode == 2)//退单
            {
                MsgBox.Show("销售单[" + sheetNo + "]对应的外送单为退单状态,不允许退货！");
                return false;
            }

            //判断销售单是否有退货
            if (!Global.GParam.IsReturnMore && this._retBll.CheckSaleBillHadRet(sheetNo))
            {
                MsgBox.Show("销售单[" + sheetNo + "]已有过退货,不允许再次退货！");
                return false;
            }

            // rdmNo is filled only after every check passes, and only for random-format input;
            // otherwise it stays empty.
            if(isRdmNo)
            {
                rdmNo = input;
            }

            return true;
        }
        #endregion


    }

}
