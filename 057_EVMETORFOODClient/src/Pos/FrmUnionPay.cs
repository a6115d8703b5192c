/*
 * Runs one bank-card payment or return at checkout. The constructors store the card request, the
 * amount due and the payment record. Load binds the interface list and shows the due amount.
 * btnOK_Click, reached from OK or the Enter key, validates the entered amount, fills the request,
 * invokes the interface chosen from it and prints on success. A negative amount due marks a
 * return, which relies on the constructor taking the return record.
 */
using EVMETOR.FOOD.Base;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using EVMETOR.FOOD.Base.Model;
using EVMETOR.FOOD.Client.UnionPay;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.Util;
using System;
using System.Windows.Forms;

namespace EVMETOR.FOOD.Client.Pos {
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    /// <summary>
    /// Form:下柜付款-银联
    /// </summary>
    public partial class FrmUnionPay : FrmChild {
        /// <summary>
        /// 银联卡
        /// </summary>
        private Bank _bank = new Bank();
        /// <summary>
        /// 付款信息
        /// </summary>
        private t_bd_payment_info _payInfo = new t_bd_payment_info();
        /// <summary>
        /// 需付款金额
        /// </summary>
        private decimal _needPayAmt = 0.00M;
        /// <summary>
        /// 返回金额
        /// </summary>
        public decimal RetAmt { get; set; }
        /// <summary>
        /// 原小票号码(退款)
        /// </summary>
        private string _retVoucherNo = string.Empty;
        /// <summary>
        /// 原退货日期（退款）
        /// </summary>
        private DateTime _returnDate = DateTime.Now;

        public FrmUnionPay() {
            InitializeComponent();
        }

        /// <summary>
        /// Plain payment: the original voucher number stays empty and the return date stays at
        /// construction time.
        /// </summary>
        public FrmUnionPay(t_bd_payment_info payInfo, decimal needPayAmt, Bank bank)
            : this() {
            this._bank = bank;
            this._needPayAmt = needPayAmt;
            this._payInfo = payInfo;
        }

        public FrmUnionPay(t_rm_ret_info retInfo, t_bd_payment_info payInfo, decimal needReturnAmt, Bank bank)
            : this() {
            this._bank = bank;
            this._needPayAmt = needReturnAmt;
            this._payInfo = payInfo;
            this._retVoucherNo = retInfo.ReturnSrcFlowNo;
            // Only the first payment row's oper_date is taken; with no rows the date stays at
            // construction time.
            if (retInfo.PayDt != null && retInfo.PayDt.Rows.Count > 0) {
                this._returnDate = SIString.TryDateTime(retInfo.PayDt.Rows[0]["oper_date"]).Value;
            }
        }

        private void FrmUnionPay_Load(object sender, EventArgs e) {
            this.cboPayWay.DisplayMember = "Name";
            this.cboPayWay.ValueMember = "No";
            this.cboPayWay.DataSource = UnionPayWay.GetUnionPayList();
            this.cboPayWay.SelectedValue = this._bank.PayNo;
            // The due amount is shown in the payment's rate units, e.g. 100 due at rate 2 shows
            // 50.00, and a return shows a negative value; the pay amount is prefilled with it and
            // selected for overtyping.
            this.txtNeedPayAmt.Text = (this._needPayAmt / _payInfo.rate).ToString("0.00");
            this.txtPayAmt.Text = this.txtNeedPayAmt.Text;
            this.txtPayAmt.Focus();
            this.txtPayAmt.SelectAll();
        }

        private void FrmUnionPay_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyData) {
                case Keys.Enter:
                    this.btnOK_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// 确认前检查
        /// </summary>
        /// <returns></returns>
        private bool ValidateSubmit() {
            //付款金额
            decimal payAmt = SIString.TryDec(this.txtPayAmt.Text);
            if (payAmt <= 0) {
                MsgBox.Show("付款金额必须大于0！");
                this.txtPayAmt.Focus();
                return false;
            }
            decimal needPayAmt = SIString.TryDec(this.txtNeedPayAmt.Text);
            // Abs lets returns pass: with -50.00 due, entering 50 is accepted and 60 rejected.
            if (payAmt > Math.Abs(needPayAmt)) {
                MsgBox.Show("实付金额不能大于应付金额！");
                this.txtPayAmt.Focus();
                return false;
            }
            return true;
        }

        protected override void btnOK_Click(object sender, EventArgs e) {
            if (!this.ValidateSubmit()) {
                return;
            }
            #region 初始化参数
            //我方门店
            this._bank.PosId = GSale.PosId;
            //收银员
            this._bank.OperId = GSale.Operator.oper_id;
            //交易类型(00)消费 (02)退货
            this._bank.TransType = "00";
            // A negative due amount switches to a return transaction that points at the original
            // voucher and date.
            if (this._needPayAmt < 0) {
                this._bank.TransType = "02";
                this._bank.RefTransDate = this._returnDate;
                this._bank.RefTransNo = this._retVoucherNo;
            }
            //交易金额
            this._bank.Amount = Math.Abs(SIString.TryDec(this.txtPayAmt.Text));
            #endregion

            #region 付款交易

            // The implementation is chosen from the filled request; its outcome is read from
            // IsSuccess and Message after Invoke.
            UnionPayBase unionPay = UnionPayFunc.GetFunc(this._bank);
            unionPay.Invoke();
            // On failure the form closes through the cancel path, so RetAmt and PayMemo stay
            // unset.
            if (!unionPay.IsSuccess) {
                MsgBox.Show(unionPay.Message);
                base.btnEsc_Click(null, null);
                return;
            }
            unionPay.Print();

            #endregion
 
            //支付备注
            _payInfo.PayMemo = this.txtMemo.Text.Trim();
            // RetAmt is the positive amount sent to the bank, in the same units as the text box.
            this.RetAmt = this._bank.Amount;
            base.btnOK_Click(sender, e);
        }
    }
}
