/*
 * Records one non-cash payment line. The constructors store the payment-method record, the balance
 * excluding group-buy coupons, and the amount due. FrmPayWay_Load converts the due amount by the
 * method's rate, fills the due and paid boxes, then enables, locks or resizes inputs according to
 * pay_way, the sale way and global settings. The Enter key runs EnterKey, which validates SHP
 * coupons, rejects overpayment for most methods, and only on success stores the memo, card number
 * and RetAmt before btnOK_Click runs. btnSelect feeds SHP face-value picks or TGQ multi-coupon
 * totals into the same boxes, and DtTGQ keeps the chosen coupons.
 */
using FrmChild = EVMETOR.FOOD.Base.FrmChild;
#region Using Directives

using System;
using Global = EVMETOR.Renbenor.Common.Global;
using System.Windows.Forms;

using EVMETOR.Renbenor.Client.Common;
using EVMETOR.Renbenor.Client.POS.FrmBase;
using EVMETOR.Renbenor.Common;
using EVMETOR.Renbenor.Model;
using EVMETOR.Renbenor.Model.Pos;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using System.Drawing;
using EVMETOR.Renbenor.Client.POS.Bll.Base;

#endregion

namespace EVMETOR.Renbenor.Client.POS {
    /// <summary>
    /// FrmPayWay
    /// </summary>
    public partial class FrmPayWay : FrmChild {
        /// <summary>
        /// 付款方式信息
        /// </summary>
        private t_bd_payment_info _payInfo;

        /// <summary>
        /// 付款金额
        /// </summary>
        private decimal _payAmt;

        /// <summary>
        /// Defaults to a sale; only the four-argument constructor changes it, and the SHP and TGQ
        /// handling in Load and EnterKey applies only while it is PosSaleWay.销售.
        /// </summary>
        private PosSaleWay _curSaleWay = PosSaleWay.销售;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="payInfo"></param>
        /// <param name="balancePayAmt">当前的付款方式不包含团购券累计付款</param>
        /// <param name="payAmt"></param>
        public FrmPayWay(t_bd_payment_info payInfo, decimal balancePayAmt, decimal payAmt) {
            InitializeComponent();

            // The rate fix below changes this record itself; a zero rate would make the division
            // in FrmPayWay_Load throw, so 1 is used instead, e.g. payAmt 50 with rate 0 shows 50
            // as the due amount.
            _payInfo = payInfo;
            _payAmt = payAmt;

            //当前的付款方式不包含团购券累计付款
            _balancePayAmt = balancePayAmt;

            //未设置汇率
            if (_payInfo.rate == 0)
                _payInfo.rate = 1;  //那么就按1算
        }

        /// <summary>
        /// 构造函数2016-01-25
        /// </summary>
        /// <param name="payInfo"></param>
        /// <param name="balancePayAmt">当前的付款方式不包含团购券累计付款</param>
        /// <param name="payAmt"></param>
        /// <param name="curSaleWay"></param>
        public FrmPayWay(t_bd_payment_info payInfo, decimal balancePayAmt, decimal payAmt, PosSaleWay curSaleWay) {
            // Same setup as the three-argument constructor, plus the sale way, so other sale ways
            // can skip the SHP and TGQ handling.
            InitializeComponent();

            _payInfo = payInfo;
            _payAmt = payAmt;

            //当前的付款方式不包含团购券累计付款
            _balancePayAmt = balancePayAmt;

            //未设置汇率
            if (_payInfo.rate == 0)
                _payInfo.rate = 1;  //那么就按1算

            _curSaleWay = curSaleWay;
        }

        /// <summary>
        /// FrmPayWay_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPayWay_Load(object sender, EventArgs e) {
            // KeyPreview lets FrmPayWay_KeyDown receive Enter and Escape even while a text box has
            // focus.
            this.KeyPreview = true;
            txtPayName.Text = _payInfo.pay_name; //显示付款方式
            txtPayName.Enabled = false;

            // The due amount is converted by the method's rate, e.g. payAmt 70 with rate 7 shows
            // 10.
            txtNeedPayAmt.Text = (_payAmt / _payInfo.rate).ToString(Global.GParam.FormatMoney); //显示应付金额
            txtNeedPayAmt.Enabled = false;

            // The paid amount starts equal to the due amount, parsed back from the formatted text
            // so both boxes show the same rounded value.
            txtPayAmt.Text = SIString.TryDec(txtNeedPayAmt.Text.Trim()).ToString(Global.GParam.FormatMoney);
            txtPayAmt.Enabled = true;

            // Card-number entry is enabled only when the method defines a PayCardName, which also
            // relabels the field.
            if (string.IsNullOrEmpty(_payInfo.PayCardName)) {
                txtPayNo.Enabled = false;
            } else {
                lbPayNo.Text = _payInfo.PayCardName;
                txtPayNo.Enabled = true;
            }

            //付款金额是使能的
            if (true == txtPayAmt.Enabled) {
                //设置付款证号获取焦点
                this.txtPayNo.Focus();

                // SHP in a sale with certificate mode on: the amount is locked at 0 and later
                // replaced by the coupon's face value in CheckValidForSHP.
                if ("SHP" == _payInfo.pay_way && Global.GParam.IsCertUse && _curSaleWay == PosSaleWay.销售 && SIString.TryDec(txtPayAmt.Text) > 0) {
                    txtPayAmt.Enabled = false;
                    txtPayAmt.Text = "0";
                } else if ("SHP" == _payInfo.pay_way && !Global.GParam.IsCertUse && _curSaleWay == PosSaleWay.销售
                    && SIString.TryDec(txtPayAmt.Text) > 0) {

                    // With certificate mode off, IsPosGwjAmout decides whether the cashier may
                    // type the amount and pick a face value through btnSelect, or the amount stays
                    // locked.
                    if (Global.GParam.IsPosGwjAmout) {
                        //重新设置下控件大小
                        txtPayNo.Size = new Size(txtNeedPayAmt.Width - btnSelect.Width > 3 ? txtNeedPayAmt.Width - btnSelect.Width - 3 : txtNeedPayAmt.Width - btnSelect.Width,
                         txtNeedPayAmt.Height);
                        // The number box has just been narrowed to make room for btnSelect; with
                        // the designer widths 210 and 87, 123 exceeds 3, so it becomes 120 wide.
                        txtPayAmt.Enabled = true;
                        btnSelect.Visible = true;
                    } else {
                        txtPayAmt.Enabled = false;
                        btnSelect.Visible = false;
                    }
                } else {
                    //团购券  
                    if ((_payInfo.pay_way == "TGQ" || _payInfo.pay_name.Contains("团购"))
                        && _curSaleWay == PosSaleWay.销售 && SIString.TryDec(txtPayAmt.Text) > 0 && Global.GParam.IsMultTGQ) {
                        //重新设置下控件大小
                        txtPayNo.Size = new Size(txtNeedPayAmt.Width - btnSelect.Width > 3 ? txtNeedPayAmt.Width - btnSelect.Width - 3 : txtNeedPayAmt.Width - btnSelect.Width,
                         txtNeedPayAmt.Height);
                        // Group-buy coupons (pay_way TGQ or a name containing 团购) with IsMultTGQ
                        // get the same narrowed box, and btnSelect, relabelled 新增, opens
                        // multi-coupon entry.
                        txtPayAmt.Enabled = true;
                        btnSelect.Visible = true;
                        btnSelect.Text = "新增";
                    }
                }
            } else {
                //付款金额获取焦点，等待用户输入付款方式金额
                this.txtPayAmt.Focus();
                txtPayAmt.SelectAll();
            }
        }

        /// <summary>
        /// FrmPayWay_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmPayWay_KeyDown(object sender, KeyEventArgs e) {
            // Enter on the number box moves to the amount first when the amount is editable; any
            // other Enter confirms only if EnterKey passes.
            switch (e.KeyData) {
                case Keys.Enter: {
                        if (txtPayNo.Focused && txtPayAmt.Enabled) {
                            txtPayAmt.Focus();
                        } else {
                            if (true == EnterKey()) {
                                btnOK_Click(null, null);
                            }
                        }
                    }
                    break;
                case Keys.Escape: {
                        btnEsc_Click(null, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// 确定键
        /// </summary>
        /// <returns></returns>
        public bool EnterKey() {
            //销售时校验礼券
            if ("SHP" == _payInfo.pay_way && PosSaleWay.销售 == this._curSaleWay) {
                // Coupon validation runs before the amounts are read because it may overwrite
                // txtPayAmt with the face value.
                if (!CheckValidForSHP()) {
                    return false;
                }
            }

            // Both values are parsed with SIString.TryDec and compared by absolute value, so
            // negative entries are bounded too, e.g. due 50 and paid -60 is rejected.
            decimal payAmt = SIString.TryDec(txtNeedPayAmt.Text.Trim());
            decimal retAmt = SIString.TryDec(txtPayAmt.Text);

            //礼券、美元、港币以外的付款方式，付款金额不能大于应付金额
            //20160515把港币也算在不可超过应付金额的方式中
            if (_payInfo.pay_way != "SHP" && _payInfo.pay_way != "USD" && _payInfo.pay_way != "HKD" && Math.Abs(retAmt) > Math.Abs(payAmt)) {
                // SHP, USD and HKD skip this check and may exceed the due amount.
                MsgBox.Show("付款金额不能大于应付金额!");
                this.txtPayAmt.Focus();
                txtPayAmt.SelectAll();
                return false;
            }

            // Results are written only after every check passes, so a failed EnterKey leaves
            // _payInfo and RetAmt unchanged.
            _payInfo.PayMemo = this.txtMemo.Text.Trim().ToString();
            _payInfo.PayCardNo = txtPayNo.Text.Trim();
            _retAmt = SIString.TryDec(txtPayAmt.Text);

            return true;
        }

        /// <summary>
        /// 检测是不是有效
        /// 需要联网
        /// </summary>
        /// <returns></returns>
        private bool CheckValidForSHP() {
            // Tag is set to SHP on every call, before any early return.
            this.Tag = "SHP";

            // Without a server connection all later checks are skipped and the shown amount is
            // accepted.
            if (!GConn.IsConnectServer) return true;  //需要进行门店联网

 
            string strVcodeNo = txtPayNo.Text.Trim();

            // An empty coupon number is rejected whenever connected, even with certificate mode
            // off.
            if (strVcodeNo == string.Empty) {
                MsgBox.Show("礼券号不能为空!");
                txtPayNo.Focus();
                return false;
            }

            //不允许手工录入
            if (!Global.GParam.IsCertUse) return true;

            //手工模式下～如果录入的是负数就不查询服务器返回了
            if (SIString.TryDec(this.txtPayAmt.Text) < 0) return true;

            // From here the coupon must exist, have a face value, have status "3", and the balance
            // excluding group-buy coupons must reach its consume_amt, e.g. balance 80 against
            // consume_amt 100 fails.
            CertificateBll bll = new CertificateBll();
            t_rm_gift_certificate model = bll.GetCertificate(strVcodeNo);
            if (model == null) {
                MsgBox.Show(string.Format("礼券[{0}]不存在,或者不在有效日期范围内!",
                       strVcodeNo));
                txtPayNo.Focus();
                return false;
            }

            if (model.gift_money == null) {
                MsgBox.Show(string.Format("礼券[{0}]的面值为空!",
                   strVcodeNo));
                txtPayNo.Focus();
                return false;
            }

            if (model.status != "3") {
                MsgBox.Show(string.Format("礼券[{0}]状态不是可用的!",
                    strVcodeNo));
                txtPayNo.Focus();
                return false;
            }

            if (_balancePayAmt < model.consume_amt) {
                MsgBox.Show(string.Format("当前应收金额没达到使用礼券[{0}]额度!",
                    strVcodeNo));
                    txtPayNo.Focus();
                    return false;
            }

            // On success the face value replaces the shown amount, which EnterKey then stores as
            // RetAmt.
            txtPayAmt.Text = model.gift_money.Value.ToString(Global.GParam.FormatMoney);  //取面值作为付款金额

            return true;
        }

        private void btnSelect_Click(object sender, EventArgs e) {
            //团购券
            if (_payInfo.pay_way == "TGQ" || _payInfo.pay_name.Contains("团购")) {
                FrmInputMultTGJ frm = new FrmInputMultTGJ();
                // An existing coupon table is passed in only when it has rows, so reopening the
                // dialog keeps earlier selections.
                if (_dtTGQ != null && _dtTGQ.Rows.Count > 0) {
                    frm.DtTGQ = _dtTGQ;
                }
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.ShowDialog();

                // Any result other than OK leaves the boxes and _dtTGQ unchanged.
                if (frm.DialogResult != DialogResult.OK) { frm.Dispose(); return; }

                txtPayAmt.Text =frm.TotalMoney.ToString("0.00");
                txtPayNo.Text = SIString.TryStr(frm.StrQNo);
                _dtTGQ = frm.DtTGQ;
                frm.Dispose();

                // The total and coupon numbers now come from the dialog, so both boxes are locked
                // and focus moves to the memo.
                txtPayNo.Enabled = false;
                txtPayAmt.Enabled = false;
                txtMemo.Focus();
                return;
            }

            //礼券面值选择
            FrmPaySHPAmtSelect frmse = new FrmPaySHPAmtSelect();
            frmse.StartPosition = FormStartPosition.CenterParent;
            frmse.ShowDialog();
            // An empty coupon number from the face-value dialog is treated as a cancel.
            if (frmse._shpNo == string.Empty) { frmse.Dispose(); return; }
            // The face value is formatted with two decimals, e.g. 100 gives 100.00.
            txtPayAmt.Text = frmse._faceAmt.ToString("0.00");
            txtPayNo.Text = SIString.TryStr(frmse._shpNo);
            frmse.Dispose();
            txtPayAmt.Focus();
        }
    }
}
