/*
 * Dialog that collects customer details for a deposit (state "DJ") or a charge-to-account entry,
 * or shows an existing deposit record read-only for a refund. On OK it checks the database
 * connection, then builds a t_rm_salespe_info from the text boxes, exposes it through RetSaleflow
 * and lets the base form handle OK. The customer fields can be filled by an Enter-key lookup on
 * the customer code box or by the ".." picker dialog. In refund mode the record passed in is
 * handed back unchanged.
 */
using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.Bll.Base;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.ExControls;

namespace EVMETOR.Renbenor.Client.POS
{
    public partial class FrmGetOrder : EVMETOR.FOOD.Base.FrmChild
    {
        /// <summary>
        /// Null until OK succeeds in new-entry mode; the refund constructor presets it, and then it
        /// is the value handed back.
        /// </summary>
        private t_rm_salespe_info _retSaleflow = null;
        public t_rm_salespe_info RetSaleflow { get { return _retSaleflow; } }

        private string _state = string.Empty;
        /// <summary>
        /// Any state other than "DJ" is treated as charge-to-account: the amount box is hidden and
        /// the picker button is shown. The state is later written to pay_way.
        /// </summary>
        public FrmGetOrder(string state)
        {
            InitializeComponent();
            this._state = state;
            if (state == "DJ")
            {
                lbTitle.Text = "订金收取";
                btnShow.Visible = false;
            }
            else
            {
                lbTitle.Text = "挂账信息";
                label9.Visible = false;
                txtAmount.Visible = false;
                btnShow.Visible = true;
            }
        }
        /// <summary>
        /// Refund mode leaves _state empty; GetOrderInfo returns before reading it whenever a
        /// record is already present.
        /// </summary>
        public FrmGetOrder(t_rm_salespe_info Saleflow)
        {
            this._retSaleflow = Saleflow;
            InitializeComponent();
            lbTitle.Text = "订金返还"; 
        }

        /// <summary>
        /// Copies the record into the boxes, then locks them when the title marks refund mode; the
        /// title, not which constructor ran, decides the locking.
        /// </summary>
        private void FrmGetOrder_Load(object sender, EventArgs e)
        {
            if (this._retSaleflow != null)
            {
                txtCusNo.Text = this._retSaleflow.temp_cust_no.Trim();
                txtCusName.Text = this._retSaleflow.cust_name.Trim();
                txtTelman.Text = this._retSaleflow.cust_man.Trim();
                txtCusAddr.Text = this._retSaleflow.cust_addr.Trim();
                txtCusTel.Text = this._retSaleflow.cust_tel.Trim();
                txtAmount.Text = SIString.TryStr(this._retSaleflow.sale_amt);
                txtMemo1.Text = this._retSaleflow.cust_other1.Trim();
                txtMemo2.Text = this._retSaleflow.cust_other2.Trim();
            }
            if (lbTitle.Text == "订金返还")
            {
                txtCusNo.Enabled = false;
                txtCusName.Enabled = false;
                txtTelman.Enabled = false;
                txtCusAddr.Enabled = false;
                txtCusTel.Enabled = false;
                txtAmount.Enabled = false;
                txtMemo1.Enabled = false;
                txtMemo2.Enabled = false;
            }
        }
        protected override void btnOK_Click(object sender, EventArgs e)
        {
            String mes = "";
            // The operation name passed to the connection check comes from the title, with the
            // charge-to-account title shortened.
            if (lbTitle.Text.Equals("挂账信息"))
            {
                mes = "挂账";
            }
            else
            {
                mes = lbTitle.Text;
            }
            //检查数据库是否连通，如果没有连通直接返回
            if (GConn.CheckDBConnectForOperate(mes) == false)
                return;

            // The base OK handler runs only when validation passes; on failure the form stays open
            // with focus on the offending field.
            if (GetOrderInfo())
                base.btnOK_Click(sender, e);
        }

        private bool GetOrderInfo()
        {
            // Refund mode: nothing to validate or build.
            if (this._retSaleflow != null)
                return true;

            var CusNo = txtCusNo.Text.Trim();//客户编码                                            
            var CusName = txtCusName.Text.Trim();
            var telman = txtTelman.Text.Trim();
            var cusAddr = txtCusAddr.Text.Trim();
            var cusTel = txtCusTel.Text.Trim();
            var cusAmount = txtAmount.Text.Trim();
            var cusZo1 = txtMemo1.Text.Trim();
            var cusZo2 = txtMemo2.Text.Trim();
            if (CusNo == string.Empty)
            {
                MsgBox.Show("客户编码不能为空，请输入！");
                this.txtCusNo.Focus();
                return false;
            }
            Decimal amount = 0;

            // The amount is checked only for deposits; for charge-to-account it stays 0. An entry
            // such as "0.00", or any text that TryDec turns into 0 or less, is rejected.
            if (this._state == "DJ")
            {
                if (cusAmount == string.Empty)
                {
                    MsgBox.Show("客户订金不能为空，请输入！");
                    this.txtAmount.Focus();
                    return false;
                }

                amount = SIString.TryDec(cusAmount);

                if (amount <= 0)
                {
                    MsgBox.Show("客户订金不能小于或等于零，请输入！");
                    this.txtAmount.Focus();
                    this.txtAmount.SelectAll();
                    return false;
                }
            }
            // Each successful OK takes a new flow number; the cashier, store and current time are
            // stamped on the record, and pay_flag starts as "0".
            this._retSaleflow = new t_rm_salespe_info();
            this._retSaleflow.flow_no = GFunc.GetFlowNo();
            this._retSaleflow.pay_way = this._state;//pay_way 订金 DJ，挂账 GZ
            this._retSaleflow.temp_cust_no = CusNo;
            this._retSaleflow.cust_name = CusName;
            this._retSaleflow.cust_man = telman;
            this._retSaleflow.sale_amt = amount;
            this._retSaleflow.cust_addr = cusAddr;
            this._retSaleflow.cust_tel = cusTel;
            this._retSaleflow.cust_other1 = cusZo1;
            this._retSaleflow.cust_other2 = cusZo2;
            this._retSaleflow.oper_date = DateTime.Now;
            this._retSaleflow.oper_id = Global.GSale.CashierNo;
            this._retSaleflow.branch_no = Global.GSale.StoreNo;
            this._retSaleflow.pay_flag = "0";
            return true;
        }

        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                // Enter acts as Tab unless the active control is a TextBox with AcceptsReturn set;
                // the is-check short-circuits, so the cast runs only on TextBoxes.
                if (!(this.ActiveControl is System.Windows.Forms.TextBox) || ((TextBox)this.ActiveControl).AcceptsReturn == false)
                {
                    // On the customer code box, a found temporary customer fills all customer
                    // fields and focus stays put; if none is found, Enter falls through to Tab.
                    if (this.ActiveControl == this.txtCusNo && this.txtCusNo.Text.Trim() != string.Empty)
                    {
                        DshBll dsbll = new DshBll();
                        t_rm_salecust_info_temp Custinfo = dsbll.GetSaleCustInfoTempById(this.txtCusNo.Text.Trim());
                        if (Custinfo != null)
                        {
                            txtCusNo.Text = Custinfo.temp_cust_no;
                            txtCusName.Text = Custinfo.cust_name;
                            txtTelman.Text = Custinfo.cust_man;
                            txtCusAddr.Text = Custinfo.cust_addr;
                            txtCusTel.Text = Custinfo.cust_tel;
                            txtMemo1.Text = Custinfo.cust_other1;
                            txtMemo2.Text = Custinfo.cust_other2;
                            return true;
                        }
                    }
                    SendKeys.SendWait("{Tab}");
                    return true;
                }
            }
            else if (keyData == (Keys.Enter | Keys.Shift))
            {
                // Shift+Enter moves focus backwards, and Escape clicks the cancel button.
                SendKeys.SendWait("+{Tab}");
                return true;
            }
            else if (keyData == Keys.Escape)
            {
                this.btnEsc.PerformClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            //检查数据库是否连通，如果没有连通直接返回
            if (GConn.CheckDBConnectForOperate("客户编号查询") == false)
                return;

            // The picker is modal; its chosen customer, if any, overwrites the customer fields but
            // not the amount, and the dialog is disposed here.
            FrmCustInfoTemp frm = new FrmCustInfoTemp();
            frm.ShowDialog();
            if(frm.RetCustInfo!=null)
            {
                txtCusNo.Text = frm.RetCustInfo.temp_cust_no;
                txtCusName.Text = frm.RetCustInfo.cust_name;
                txtTelman.Text = frm.RetCustInfo.cust_man;
                txtCusAddr.Text = frm.RetCustInfo.cust_addr;
                txtCusTel.Text = frm.RetCustInfo.cust_tel;
                txtMemo1.Text = frm.RetCustInfo.cust_other1;
                txtMemo2.Text = frm.RetCustInfo.cust_other2;
            }
            frm.Dispose();
        }

        private void txtCusNo_KeyDown(object sender, KeyEventArgs e)
        {
            
        }      
    }
}
