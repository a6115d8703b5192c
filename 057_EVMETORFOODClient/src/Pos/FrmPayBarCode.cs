/*
 * Takes a barcode payment or refund for an order amount and sends it to a payment service over
 * HTTP, then reports the result back to the caller through ReturnMoney and ReturnMemo. An empty
 * flow number from the constructor means a sale, where the scanned phone barcode is required and
 * the amount must be positive; a non-empty one means a refund of that flow number, where the
 * amount must be negative and the barcode box is disabled. btnOk_Click checks the settings and
 * inputs, builds the request, and passes it to BarCodePay or BarCodeReturn. Those methods close
 * the form on success, or show the reason in lblMessage so the user can try again.
 */
using System;
using LockInfo = EVMETOR.Renbenor.Common.LockInfo;
using MsgBox = EVMETOR.Renbenor.Common.MsgBox;
using System.Windows.Forms;
using EVMETOR.FOOD.Base;
using EVMETOR.FOOD.Common;
using EVMETOR.FOOD.BLL;
using System.Net;
using Newtonsoft.Json;
using EVMETOR.FOOD.POS;
using EVMETOR.Renbenor.Util;
using EVMETOR.Renbenor.Model.Pos.Enums;

namespace EVMETOR.FOOD.Client.Pos
{
    using FrmWait = EVMETOR.Renbenor.Client.POS.FrmWait;
    public partial class FrmPayBarCode : FrmChild
    {
        /// <summary>
        /// Read by the caller after the form closes. btnOk_Click assigns the typed amount here
        /// during validation, so after a failed attempt it still holds that amount. A successful
        /// sale or refund replaces it with the absolute amount that was sent.
        /// </summary>
        private decimal _returnMoney = 0;
        /// <summary>
        /// Set only by a successful sale, to the flow number sent to the service; a refund leaves
        /// it empty.
        /// </summary>
        private string _returnMemo = "";
        public string ReturnMemo { get { return _returnMemo; } }
        public decimal ReturnMoney { get { return _returnMoney; } }

        /// <summary>
        /// Empty selects sale mode; otherwise it holds the flow number of the order to refund.
        /// </summary>
        private string _flowNo = string.Empty;
        /// <summary>
        /// When the caller sets this, it replaces GFunc.GetFlowNo() as the middle part of the
        /// generated outer order number.
        /// </summary>
        public string PayFlowNo { get; set; }

        /// <summary>
        /// Both text boxes start at the amount due, formatted to two decimals, so 12.5 shows as
        /// "12.50".
        /// </summary>
        public FrmPayBarCode(decimal payAmt, string flowNo)
        {
            InitializeComponent();

            this.Text = "支付宝条码支付";
            this.lbTitle.Text = "支付宝条码支付";

            this.txtPayMoney.Text = payAmt.ToString("0.00");
            this.txtAmount.Text = payAmt.ToString("0.00");

            _flowNo = flowNo;

            GLog.WriteZfbLog(string.Format("支付宝付款界面初始化，金额：{0}", txtPayMoney.Text));
        }

        /// <summary>
        /// 传入支付金额
        /// </summary>
        /// <param name="payAmt"></param>
        public FrmPayBarCode(string defaultPayWay, decimal payAmt, bool selectEnbale)
        {
            // _flowNo is not set here, so a form built this way always works in sale mode.
            InitializeComponent();

            this.Text = "支付宝条码支付";
            this.lbTitle.Text = "支付宝条码支付";

            this.txtPayMoney.Text = payAmt.ToString("0.00");
            this.txtAmount.Text = payAmt.ToString("0.00");
        }

        private void FrmTextInput_Load(object sender, EventArgs e)
        {
            // KeyPreview sends keys to the form before the focused control, so F1, F2, Enter and
            // Esc reach FrmPayWay_KeyDown from any text box.
            this.KeyPreview = true;

            if (!string.IsNullOrEmpty(_flowNo))
            {
                // A refund sends the stored flow number and needs no barcode, so the barcode box
                // is turned off.
                this.txtBarCode.Enabled = false;
            }
        }

        /// <summary>
        /// Set at the start of btnOk_Click and cleared in the Enter handler once that call returns;
        /// while it is true, Enter does not start a second payment.
        /// </summary>
        bool isBusy = false;
        private void btnOk_Click(object sender, EventArgs e)
        {
            isBusy = true;
            // The service address, merchant ID and MD5 key are checked in that order, and only the
            // first missing one is reported.
            if (string.IsNullOrEmpty(GParam.WCFIP))
            {
                lblMessage.Text = "服务地址未设置，支付宝付款失败！";
                lblMessage.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(GParam.UserPID))
            {
                lblMessage.Text = "商户ID未设置，支付宝付款失败！";
                lblMessage.Visible = true;
                return;
            }
            if (string.IsNullOrEmpty(GParam.MD5Key))
            {
                lblMessage.Text = "商户支付宝账号交易安全校验码未设置，支付宝付款失败！";
                lblMessage.Visible = true;
                return;
            }
            // Refund mode skips the barcode check, so barCode may be empty when it is sent.
            bool isSale = string.IsNullOrEmpty(_flowNo);
            var barCode = this.txtBarCode.Text.Trim();
            if (isSale && string.IsNullOrEmpty(barCode))
            {
                lblMessage.Text = "手机条码不能为空！";
                lblMessage.Visible = true;
                this.txtBarCode.Focus();
                this.txtBarCode.SelectAll();
                return;
            }

            _returnMoney = SIString.TryDec(this.txtAmount.Text.Trim());
            if (isSale && _returnMoney <= 0)
            {
                lblMessage.Text = "销售支付宝付款金额不能小于等于0";
                lblMessage.Visible = true;
                this.txtAmount.Focus();
                this.txtAmount.SelectAll();
                return;
            }
            // For a refund, the amount typed must be negative; its absolute value is what gets
            // sent.
            if (!isSale && _returnMoney >= 0)
            {
                lblMessage.Text = "退货支付宝付款金额不能大于等于0";
                lblMessage.Visible = true;
                this.txtAmount.Focus();
                this.txtAmount.SelectAll();
                return;
            }
            // Signs are removed before comparing. For example, with 50.00 due, a refund of -60
            // fails because 50 < 60, while -50 passes.
            if (Math.Abs(SIString.TryDec(this.txtPayMoney.Text.Trim())) < Math.Abs(_returnMoney))
            {
                lblMessage.Text = "支付宝付款金额不能大于应付金额" + this.txtPayMoney.Text.Trim() + "！";
                lblMessage.Visible = true;
                this.txtAmount.Focus();
                this.txtAmount.SelectAll();
                return;
            }
            try
            {
                #region "外层订单号"
                GLog.WriteZfbLog("支付宝支付开始");
                var softdog_id = LockInfo.LockNo;
                // A missing or blank lock number becomes a fixed default, so the order number
                // always has a prefix.
                if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
                {
                    softdog_id = "00000000";
                }
                var saveFlowNo = string.IsNullOrEmpty(PayFlowNo) ? GFunc.GetFlowNo() : PayFlowNo;

                Random random = new Random();
                string randstr = string.Empty;
                // Random.Next(9) gives five digits, each from 0 to 8, which are added to the end
                // of the order number.
                for (int i = 1; i <= 5; i++)
                {
                    randstr = randstr + random.Next(9).ToString();
                }
                // The number is built as lock number + branch number + flow number + random
                // digits; for example "L1" + "02" + "F9" + "31407" gives "L102F931407".
                var flow_no = softdog_id + GSale.BranchNo + saveFlowNo + randstr;
                #endregion

                PayInfo info = new PayInfo();
                info.app_name = "秤心管家3";
                info.bar_code = barCode;
                // For a sale the new number is the order being paid. For a refund, flow_no keeps
                // the original order and the new number becomes out_request_no (see below).
                if (isSale)
                    info.flow_no = flow_no;
                else
                    info.flow_no = _flowNo;
                info.order_title = "条码支付-" + GPAR2.Cus_Name;
                info.pay_amt = Math.Abs(_returnMoney);
                info.partner = GParam.UserPID;
                info.md5key = GParam.MD5Key;
                info.softdog_id = softdog_id;

                if (isSale)
                {
                    info.out_request_no = string.Empty;
                }
                else
                {
                    info.out_request_no = flow_no;
                }

                // Only copyPay is sent to the service. It carries the plain fields, but partner,
                // md5key, flow_no and pay_amt are copied only into the encrypted request_data.
                PayInfo copyPay = new PayInfo();
                copyPay.softdog_id = info.softdog_id;
                copyPay.order_title = info.order_title;
                copyPay.bar_code = info.bar_code;
                copyPay.app_name = info.app_name;
                copyPay.out_request_no = info.out_request_no;

                System.Text.StringBuilder req = new System.Text.StringBuilder(2048);
                // The builder, with room for 2048 characters, first receives the library version,
                // which is copied to a string before RsaEncrypt reuses the same builder for its
                // output.
                RsaHelper.LibVersion(req, 2048);
                copyPay.version = req.ToString();
                string SEPARATOR = "\n";

                // Fields are joined with line feeds, such as partner "P", key "K", flow "F" and
                // 12.50 giving "P\nK\nF\n12.50", with the amount in its decimal text form.
                string input = info.partner + SEPARATOR + info.md5key + SEPARATOR + info.flow_no + SEPARATOR + info.pay_amt;
                RsaHelper.RsaEncrypt(input, req, 2048);
                copyPay.request_data = req.ToString();

                if (isSale)
                {
                    BarCodePay(info, copyPay);
                    GLog.WriteZfbLog("BarCodePay方法结束");
                }
                else
                {
                    BarCodeReturn(info, copyPay);
                    GLog.WriteZfbLog("BarCodeReturn方法结束");
                }
                GLog.WriteZfbLog("支付宝支付结束");
            }
            catch (Exception ex)
            {
                GLog.WriteZfbLog(string.Format("支付宝支付异常，错误：{0}", ex.Message));
                MsgBox.Show(ex.Message);
            }
        }

        private void FrmPayWay_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.txtAmount.Focus();
                    this.txtAmount.SelectAll();
                    break;
                case Keys.F2:
                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                    break;
                // Pressing Enter in the amount box moves focus to the barcode box when it is
                // enabled. In every other case, Enter submits unless a submit is already running.
                case Keys.Return:
                    if (this.txtAmount.Focused && this.txtBarCode.Enabled)
                    {
                        this.txtBarCode.Focus();
                    }
                    else
                    {
                        if (isBusy)
                        {
                            return;
                        }
                        this.btnOk_Click(sender, e);
                        // isBusy is cleared only on this Enter path, after btnOk_Click has
                        // returned.
                        isBusy = false;
                    }
                    break;
                case Keys.Escape:
                    this.btnEsc_Click(sender, e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 条码支付
        /// </summary>
        public void BarCodePay(PayInfo payinfo, PayInfo copyPay)
        {
            try
            {
                GLog.WriteZfbLog($"BarCodePay方法开始");
                string js;
                string res;
                // The JSON of copyPay is posted as UTF-8 to port 18911 of the configured server at
                // the CreatAndPay1 path; UploadString blocks until the reply arrives.
                using (WebClient wc = new WebClient())
                {
                    wc.Headers["Content-Type"] = "application/json";
                    wc.Encoding = System.Text.Encoding.UTF8;
                    js = JsonConvert.SerializeObject(copyPay);

                    string WCFIP = GParam.WCFIP;

                    res = wc.UploadString("http://" + WCFIP + ":18911/PayServer/CreatAndPay1", "POST", js);
                }

                // A null result, for example from an empty response, is reported as a connection
                // failure further down.
                var returnRes = JsonConvert.DeserializeObject<ReturnPayInfo>(res);
                GLog.WriteZfbLog(string.Format("请求开始，金额：{0} JSON数据：{1}", payinfo.pay_amt, js));
                if (returnRes != null)
                {
                    // A request counts only when is_success is "T"; result_code then tells an
                    // immediate payment apart from one still in progress.
                    if (returnRes.is_success == "T")
                    {
                        if (returnRes.result_code == "ORDER_SUCCESS_PAY_SUCCESS")
                        {
                            GLog.WriteZfbLog($"请求成功，响应码：{returnRes.result_code}");
                            _returnMoney = payinfo.pay_amt;
                            _returnMemo = payinfo.flow_no;
                            _isCancel = false;

                            GLog.WriteZfbLog(string.Format("支付成功，金额：{0} 单号：{1}", _returnMoney, _returnMemo));

                            // After an immediate success, the ZFBPay flow_sn entry in the local
                            // settings file is reset to "0" before the form closes.
                            SIIniFile.SetLocalSysParam("ZFBPay", "flow_sn", "0", GSys.InitFile);

                            this.Close();
                        }
                        else if (returnRes.result_code == "ORDER_SUCCESS_PAY_INPROCESS")
                        {
                            GLog.WriteZfbLog($"请求成功，响应码：{returnRes.result_code}");
                            // A payment still in progress opens FrmWait as a modal dialog with the
                            // same request. The outcome is read from its trade_status after the
                            // dialog closes.
                            FrmWait frm = new FrmWait(copyPay);
                            frm.ShowDialog();
                            if (frm.trade_status.Equals(TradeStatus.支付成功))
                            {
                                _returnMoney = payinfo.pay_amt;
                                _returnMemo = payinfo.flow_no;
                                _isCancel = false;

                                GLog.WriteZfbLog(string.Format("支付成功，金额：{0} 单号：{1}", _returnMoney, _returnMemo));
                            }
                            else
                            {
                                _isCancel = true;
                            }

                            // The form closes in both cases, and _isCancel tells the caller
                            // whether the payment went through.
                            this.Close();
                        }
                        else
                        {
                            // Any other result code leaves the form open with the service's
                            // detailed reason, so the user can rescan or retry.
                            GLog.WriteZfbLog(string.Format("支付失败，原因：{0}", returnRes.detail_error_des));
                            lblMessage.Text = "支付失败，失败原因:" + returnRes?.detail_error_des;
                            lblMessage.Visible = true;
                        }
                    }
                    else
                    {
                        GLog.WriteZfbLog(string.Format("请求失败，原因：{0}", returnRes.error));
                        lblMessage.Text = "支付失败，失败原因:" + returnRes?.error;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    GLog.WriteZfbLog("请求失败，原因：未能连接到服务");
                    lblMessage.Text = "支付失败，失败原因:未能连接到服务。";
                    lblMessage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                // Network and JSON errors during payment appear in the label, not in a message
                // box.
                GLog.WriteZfbLog(string.Format("BarCodePay方法异常，错误：{0}", ex.Message));
                lblMessage.Text = "支付失败" + ex.Message;
                lblMessage.Visible = true;
            }
        }
        public void BarCodeReturn(PayInfo payinfo, PayInfo copyPay)
        {
            try
            {
                GLog.WriteZfbLog($"BarCodeReturn方法开始");
                string js;
                string res;
                using (WebClient wc = new WebClient())
                {
                    wc.Headers["Content-Type"] = "application/json";
                    wc.Encoding = System.Text.Encoding.UTF8;
                    js = JsonConvert.SerializeObject(copyPay);

                    string WCFIP = GParam.WCFIP;

                    // Same request as the payment, posted to the Refund1 path, where "SUCCESS" is
                    // the only result code that counts as done.
                    res = wc.UploadString("http://" + WCFIP + ":18911/PayServer/Refund1", "POST", js);
                }

                var returnRes = JsonConvert.DeserializeObject<ReturnPayInfo>(res);
                GLog.WriteZfbLog(string.Format("请求开始，金额：{0} JSON数据：{1}", payinfo.pay_amt, js));
                if (returnRes != null)
                {
                    if (returnRes.is_success == "T")
                    {
                        if (returnRes.result_code == "SUCCESS")
                        {
                            GLog.WriteZfbLog(string.Format("退款成功，金额：{0}", payinfo.pay_amt));

                            // Stores the positive refund amount; ReturnMemo is not changed.
                            _returnMoney = payinfo.pay_amt;
                            _isCancel = false;

                            this.Close();
                        }
                        else
                        {
                            GLog.WriteZfbLog(string.Format("退款失败，原因：{0}", returnRes.detail_error_des));
                            lblMessage.Text = "退款失败，失败原因:" + returnRes?.detail_error_des;
                            lblMessage.Visible = true;
                        }
                    }
                    else
                    {
                        GLog.WriteZfbLog(string.Format("退款失败，原因：{0}", returnRes.error));
                        lblMessage.Text = "退款失败，失败原因:" + returnRes?.error;
                        lblMessage.Visible = true;
                    }
                }
                else
                {
                    GLog.WriteZfbLog("退款失败，原因：未能连接到服务");
                    lblMessage.Text = "退款失败，失败原因:未能连接到服务。";
                    lblMessage.Visible = true;
                }
            }
            catch (Exception ex)
            {
                GLog.WriteZfbLog(string.Format("BarCodeReturn方法异常，错误：{0}", ex.Message));
                // Unlike BarCodePay, exceptions during a refund are shown in a message box.
                MsgBox.Show(ex.Message);
            }
        }

        private void txtAmount_Click(object sender, EventArgs e)
        {
            // Clicking the amount box selects its text, so the next typing replaces the whole
            // value.
            this.txtAmount.SelectAll();
        }
    }
}
