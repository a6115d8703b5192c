/*
 * Collects one non-cash payment against an amount due. The constructors store the payment record
 * and amount, Load fills the read-only fields by dividing the amount by the payment's rate, and
 * Enter runs EnterKey, which validates the input and writes the memo, card number and accepted
 * amount back into the payment record and RetAmt. For the "SHP" pay_way, a voucher number is
 * checked either through CertificateBll or, after a scan, against the DVResult held in dvr. A scan
 * sets txtPayNo read-only, and the later checks use that flag to tell the two paths apart. F3 or
 * the checkbox toggles ticket-gift validation, and its state is kept in a local ini file between
 * openings.
 */
using System;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Collections.Generic;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.Renbenor.ExControls;
using EVMETOR.Renbenor.Model.Pos.Enums;
using EVMETOR.Renbenor.Util;
using EVMETOR.FOOD.VIP;
namespace EVMETOR.FOOD.Client.Pos
{
    using t_bd_payment_info = EVMETOR.FOOD.Base.t_bd_payment_info;
    public partial class FrmPayWay : FrmChild
    {
        /// <summary>
        /// Set only by EnterKey from the amount box, after validation passes; until then it stays
        /// 0.
        /// </summary>
        private decimal _retAmt;
        public decimal RetAmt { get { return _retAmt; } }

        /// <summary>
        /// Set only by the four-argument constructor. btnScanCode_Click compares a voucher's
        /// minimum order value against it, so with the other constructors it stays 0 and any
        /// voucher with a nonzero fullmoney is refused.
        /// </summary>
        decimal _balancePayAmt = 0;
        private t_bd_payment_info _payInfo;
        private decimal _payAmt;
        /// <summary>
        /// Only the four-argument constructor sets this; CheckValidForGiftCert reads its
        /// ListSaleFlow, so that path relies on this constructor.
        /// </summary>
        private FrmMain _frmMain;
        private PosSaleWay _curSaleWay = PosSaleWay.POS;
        /// <summary>
        /// True only while the ticket-gift checkbox is checked; maintained by
        /// chb_isNewGift_CheckedChanged.
        /// </summary>
        public bool _needCertUse;
        /// <summary>
        /// Replaced by each scan result; the read-only branches of both validators cap the entered
        /// amount at its discountmoney.
        /// </summary>
        public DVResult dvr = new DVResult();

        /// <summary>
        /// A rate of 0 becomes 1 because Load divides the amount by the rate.
        /// </summary>
        public FrmPayWay(t_bd_payment_info payInfo, decimal payAmt)
        {
            InitializeComponent();
            _payInfo = payInfo;
            _payAmt = payAmt;
            if (_payInfo.rate == 0)
            {
                _payInfo.rate = 1;
            }
        }
        /// <summary>
        /// Without this argument the sale way stays POS.
        /// </summary>
        public FrmPayWay(t_bd_payment_info payInfo, decimal payAmt, PosSaleWay curSaleWay)
        {
            InitializeComponent();
            _payInfo = payInfo;
            _payAmt = payAmt;
            if (_payInfo.rate == 0)
            {
                _payInfo.rate = 1;
            }
            _curSaleWay = curSaleWay;
        }

        /// <summary>
        /// The sale way comes from the main form here rather than a parameter.
        /// </summary>
        public FrmPayWay(t_bd_payment_info payInfo, decimal payAmt, decimal balancePayAmt, FrmMain frmMain)
        {
            InitializeComponent();
            _payInfo = payInfo;
            _payAmt = payAmt;
            _balancePayAmt = balancePayAmt;
            if (_payInfo.rate == 0)
            {
                _payInfo.rate = 1;
            }
            _frmMain = frmMain;
            _curSaleWay = frmMain.CurSaleWay;
        }

        private void FrmPayWay_Load(object sender, EventArgs e)
        {
            // KeyPreview lets FrmPayWay_KeyDown see Enter, Esc and F3 before the focused box does.
            this.KeyPreview = true;
            this.txtPayName.Text = _payInfo.pay_name;
            this.txtPayName.Enabled = false;
            // Example: amount 100 with rate 2 shows "50.00" as due, and the amount paid is
            // prefilled with the same 50.00.
            this.txtNeedPayAmt.Text = (_payAmt / _payInfo.rate).ToString("0.00");
            this.txtNeedPayAmt.Enabled = false;
            this.txtPayAmt.Text = SIString.TryDec(txtNeedPayAmt.Text.Trim()).ToString("0.00");
            this.txtPayAmt.Enabled = true;
            // The card-number box is enabled only when the payment defines a card name, which then
            // also becomes its label.
            if (string.IsNullOrEmpty(_payInfo.PayCardName))
            {
                this.txtPayNo.Enabled = false;
            }
            else
            {
                this.lbPayNo.Text = _payInfo.PayCardName;
                this.txtPayNo.Enabled = true;
            }
            if (this.txtPayNo.Enabled)
            {
                this.txtPayNo.Focus();
                // The amount is locked at 0 here because CheckValidForSHP fills it from the
                // certificate's face value.
                if (_payInfo.pay_way == "SHP" && GParam.IsCertUse && _curSaleWay == PosSaleWay.POS)
                {
                    this.txtPayAmt.Enabled = false;
                    this.txtPayAmt.Text = "0";
                }
            }
            else
            {
                this.txtPayAmt.Focus();
                this.txtPayAmt.SelectAll();
            }
            if (_payInfo.pay_way == "SHP")
            {
                this.btnScanCode.Visible = true;
                // The number box shrinks by the button width plus a 2-pixel gap so the two sit
                // side by side.
                this.txtPayNo.Width = this.txtPayNo.Width - this.btnScanCode.Width - 2;
            }
            // Setting Checked to true fires CheckedChanged, which locks the amount box and writes
            // the value back to the ini file.
            this.chb_isNewGift.Checked = SIIniFile.GetLocalSysParam("pos", "isUseNewGift",
                 "0", Application.StartupPath + @"\zmbal3.ini") == "1" ? true : false;
        }

        private void FrmPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    // With the number box focused, the first Enter only moves to an editable
                    // amount box; the next Enter validates and confirms.
                    if (this.txtPayNo.Focused && this.txtPayAmt.Enabled)
                    {
                        txtPayAmt.Focus();
                        return;
                    }
                    if (EnterKey())
                        this.btnOK_Click(null, null);
                    break;
                case Keys.Escape:
                    this.btnEsc_Click(null, null);
                    break;
                case Keys.F3:
                    this.chb_isNewGift.Checked = !this.chb_isNewGift.Checked;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Voucher checks run only for "SHP" under POS or PCSale: POS with the checkbox checked
        /// uses the ticket-gift rules, everything else uses the SHP rules. The amount limit and
        /// write-back then run for every pay_way.
        /// </summary>
        public bool EnterKey()
        {
            if (_payInfo.pay_way == "SHP")
            {
                if (_curSaleWay == PosSaleWay.POS || _curSaleWay == PosSaleWay.PCSale)
                {
                    if (_curSaleWay == PosSaleWay.POS && this.chb_isNewGift.Checked)
                    {
                        if (!this.CheckValidForGiftCert())
                            return false;
                    }
                    else
                    {
                        if (!this.CheckValidForSHP())
                            return false;
                    }
                }
            }
            decimal needPayAmt = SIString.TryDec(this.txtNeedPayAmt.Text.Trim());
            decimal payAmt = SIString.TryDec(this.txtPayAmt.Text);
            // Absolute values are compared, so negative amounts are bounded too: due 50 and paid
            // 60 is refused, and due -50 with paid -60 is refused as well.
            if ((this._payInfo.pay_way != "SHP") &&
                (_payInfo.pay_way != "USD") &&
                (_payInfo.pay_way != "HKD") &&
                (Math.Abs(payAmt) > Math.Abs(needPayAmt)))
            {
                MsgBox.Show("付款金额不能大于应付金额!");
                this.txtPayAmt.Focus();
                this.txtPayAmt.SelectAll();
                return false;
            }
            this._payInfo.PayMemo = this.txtMemo.Text.Trim();
            this._payInfo.PayCardNo = this.txtPayNo.Text.Trim();
            this._retAmt = SIString.TryDec(this.txtPayAmt.Text);
            // A read-only number means the scanned path, so the memo gets a suffix plus "|" and
            // the scanned code from Tag. Example: memo "abc" becomes "abc,<suffix>|<code>".
            if (_payInfo.pay_way == "SHP" && this.txtPayNo.ReadOnly)
            {
                this._payInfo.PayMemo += (this._payInfo.PayMemo == "" ? "" : ",") + "线上优惠券";
                this._payInfo.PayMemo += "|" + this.txtPayNo.Tag.ToString();
            }
            return true;
        }
        /// <summary>
        /// Passes without any check when not connected to the server. The scanned path only caps
        /// the amount. The typed path looks up the certificate only when cert use is on, and on
        /// success overwrites the amount with its face value.
        /// </summary>
        private bool CheckValidForSHP()
        {
            if (!GConn.IsConnectServer)
            {
                return true;
            }
            string certNo = this.txtPayNo.Text.Trim();
            if (certNo == string.Empty)
            {
                MsgBox.Show("礼券号不能为空!");
                this.txtPayNo.Focus();
                return false;
            }
            decimal payAmt;
            if (txtPayNo.ReadOnly)
            {
                payAmt = SIString.TryDec(this.txtPayAmt.Text);
                if (Math.Abs(payAmt) > Math.Abs(dvr.discountmoney))
                {
                    MsgBox.Show("付款金额不能大于优惠券金额!");
                    return false;
                }
            }
            else
            {
                if (!GParam.IsCertUse)
                {
                    return true;
                }
                CertificateBll bll = new CertificateBll();
                t_rm_gift_certificate cert = bll.GetCertificate(certNo);
                if (cert == null)
                {
                    MsgBox.Show(string.Format("礼券[{0}]不存在,或者不在有效日期范围内!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                if (cert.gift_money == null)
                {
                    MsgBox.Show(string.Format("礼券[{0}]的面值为空!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                if (cert.status != "1")
                {
                    MsgBox.Show(string.Format("礼券[{0}]状态不是可用的!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                this.txtPayAmt.Text = cert.gift_money.Value.ToString("0.00");
            }
            return true;
        }
        /// <summary>
        /// Unlike CheckValidForSHP, the typed path here demands a live connection, and it
        /// additionally checks the store and the item classes of the sale.
        /// </summary>
        private bool CheckValidForGiftCert()
        {
            decimal payAmt;
            if (txtPayNo.ReadOnly)
            {
                payAmt = SIString.TryDec(this.txtPayAmt.Text);
                if (Math.Abs(payAmt) > Math.Abs(dvr.discountmoney))
                {
                    MsgBox.Show("付款金额不能大于优惠券金额!");
                    return false;
                }
            }
            else
            {

                if (!GConn.IsConnectServer || !GConn.DbConnect())
                {
                    MsgBox.Show(string.Format("小票赠送券必须联网才能使用！"));
                    return false;
                }
                string certNo = this.txtPayNo.Text.Trim();
                if (certNo == string.Empty)
                {
                    MsgBox.Show("礼券号不能为空!");
                    this.txtPayNo.Focus();
                    return false;
                }
                // A negative amount returns true before any certificate lookup.
                if (SIString.TryDec(this.txtPayAmt.Text) < 0)
                {
                    return true;
                }
                CertificateBll bll = new CertificateBll();
                t_rm_gift_certificate cert = bll.GetCertificate(certNo);
                if (cert == null)
                {
                    MsgBox.Show(string.Format("礼券[{0}]不存在,或者不在有效日期范围内!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                if (cert.gift_money == null)
                {
                    MsgBox.Show(string.Format("礼券[{0}]的面值为空!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                // The face value is written before the status check, so a certificate refused for
                // its status still leaves its value in the amount box.
                this.txtPayAmt.Text = cert.gift_money.Value.ToString(GParam.FormatMoney);
                if (cert.status != "1")
                {
                    MsgBox.Show(string.Format("礼券[{0}]状态不是可用的!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                if (!bll.IsExistGiftBranch(certNo, GSale.StoreNo))
                {
                    MsgBox.Show(string.Format("礼券[{0}]不能在当前门店使用!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
                // Builds a comma-separated list of the first two characters of each sale line's
                // class number, each quoted with single quotes doubled. Example: lines "0101" and
                // "0203" give "'01','02'"; an empty sale gives "".
                var itemClsNos = "";
                var itemClsNoList = new List<string>();
                foreach (var item in _frmMain.ListSaleFlow)
                {
                    itemClsNoList.Add(string.Format("'{0}'", item.item_clsno.Substring(0,2).Replace("'", "''")));
                }
                if (itemClsNoList.Count > 1)
                {
                    itemClsNos = string.Join(",", itemClsNoList.ToArray());
                }
                else if (itemClsNoList.Count == 1)
                {
                    itemClsNos = itemClsNoList[0];
                }
                if (!bll.IsExistGiftItemCls(certNo, itemClsNos))
                {
                    MsgBox.Show(string.Format("礼券[{0}]在当前所购商品类别中不能使用!", certNo));
                    this.txtPayNo.Focus();
                    return false;
                }
            }
            return true;
        }

        private void btnScanCode_Click(object sender, EventArgs e)
        {
            // Scanning needs a positive amount due.
            decimal needPayAmt = SIString.TryDec(this.txtNeedPayAmt.Text.Trim());
            if (needPayAmt <= 0)
            {
                MsgBox.Show("应付金额必须大于零!");
                this.txtPayAmt.Focus();
                this.txtPayAmt.SelectAll();
                return;
            }
            var frmScan = new FrmScanCode();
            frmScan.OptState = "SHP";
            frmScan.ShowDialog();
            if (!string.IsNullOrEmpty(frmScan.CodeNo))
            {
                // dvr is replaced as soon as a code comes back, before the minimum-order and date
                // checks, so a refused voucher still leaves its data in dvr.
                this.dvr = frmScan.dvr;
                if (Math.Abs(frmScan.dvr.fullmoney) > Math.Abs(_balancePayAmt))
                {
                    MsgBox.Show("订单满" + frmScan.dvr.fullmoney.ToString("0.00")+"才能使用!");
                    return;
                }
                else
                {
                    // The yyyy-MM-dd strings compare in date order, so today passes when it falls
                    // between starttime and endtime, both days included.
                    if (!(string.Compare(System.DateTime.Now.ToString("yyyy-MM-dd"),dvr.starttime.ToString("yyyy-MM-dd"))>=0 && string.Compare(System.DateTime.Now.ToString("yyyy-MM-dd"), dvr.endtime.ToString("yyyy-MM-dd")) <= 0))
                    {
                        MsgBox.Show(string.Format("礼券[{0}]不在有效日期范围内!", dvr.voucherid));
                        this.txtPayNo.Focus();
                        return;
                    }
                    this.txtPayNo.Text = dvr.voucherid;
                    this.txtPayNo.Tag = frmScan.CodeNo;
                    // Read-only marks the scanned path for EnterKey and both validators.
                    this.txtPayNo.ReadOnly = true;
                    this.txtPayAmt.Text = dvr.discountmoney.ToString("0.00");
                    this.txtMemo.Focus();
                }
            }
        }

        /// <summary>
        /// Checked locks the amount; unchecked still locks it while cert use is on, because the
        /// certificate supplies the value; otherwise it becomes editable. Every change is saved to
        /// the ini file.
        /// </summary>
        private void chb_isNewGift_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chb_isNewGift.Checked)
            {
                this.txtPayAmt.Enabled = false;
                _needCertUse = true;
            }
            else if (GParam.IsCertUse)
            {
                this.txtPayAmt.Enabled = false;
                _needCertUse = false;
            }
            else
            {
                this.txtPayAmt.Enabled = true;
                _needCertUse = false;
            }
            SIIniFile.SetLocalSysParam("pos", "isUseNewGift",
                   this.chb_isNewGift.Checked ? "1" : "0", Application.StartupPath + @"\zmbal3.ini");

        }
    }
}
