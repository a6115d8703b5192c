/*
 * Shows a borderless, topmost waiting window while a BackgroundWorker submits one electronic
 * invoice to a remote service, then turns the returned link into a QR code image on disk. Load
 * starts a one-second timer and the worker. DoWork counts the attempt and calls CreateTrans, which
 * times InvoiceUpload: a login for an access token, then one upload request built from the
 * EinvoiceInfoModel and the current config. RunWorkerCompleted runs on the UI thread, reads the
 * response fields the worker left behind, saves the image and the record, fills _Result and closes
 * the form. A WebException sets reTry, which the timer tick uses to restart the worker after a
 * pause, for at most five attempts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.IO;
using ZXing.QrCode.Internal;
using EvmeTor.Einvoice.Model;
using ZXing;
using System.Threading;
using System.Threading.Tasks;
using ZXing.Common;
using com.baiwang.bop.client.impl;
using com.baiwang.bop.request.Impl.invoice.impl;
using com.baiwang.bop.request.impl;
using com.baiwang.bop.response.entity;
using com.baiwang.com.baiwang.bop.client;
using com.baiwang.bop.request.Impl.invoice.common;
using System.Web;
using Newtonsoft.Json;
using com.baiwang.bop.client;

namespace EvmeTor.Einvoice.Forms
{
    public partial class FrmOpenInvoice : Form
    {
        /// <summary>
        /// Written only by InvoiceOpen and read in the completed handler; when it is set, a second,
        /// smaller QR image is written over the same BillNo file.
        /// </summary>
        InvoiceOpenResponse _openResponse;
        /// <summary>
        /// Set on the worker thread by InvoiceUpload and read on the UI thread in the completed
        /// handler, after the worker has finished.
        /// </summary>
        InvoiceUploadResponse _uploadResponse;
        /// <summary>
        /// The invoice to issue, passed in by the constructor; its BillNo names the saved image and
        /// its EinvoiceAmt is the tax-inclusive amount.
        /// </summary>
        public EinvoiceInfoModel _InvoiceInfo;
        /// <summary>
        /// Raised by the completed handler after a WebException and cleared by the task the timer
        /// starts, so each failure triggers one restart.
        /// </summary>
        public bool reTry;
        /// <summary>
        /// Number of worker runs so far, incremented at the start of each DoWork; it feeds the
        /// attempt label and the retry limit.
        /// </summary>
        int queryCount;
        /// <summary>
        /// Built only when the upload returns a response, then given the QR URL and image path
        /// before it is saved and queued.
        /// </summary>
        EInvoiceRecordInfoModel _InvoiceRecordInfo;
        /// <summary>
        /// 倒计时默认时间
        /// </summary>
        int _flagCountDown = 120;
        /// <summary>
        /// 倒计时时间，以秒为单位
        /// </summary>
        int countDown = 120;
        /// <summary>
        /// Outcome read by the caller after the form closes: Code 1 with the image path in Data on
        /// success, Code 0 with a message on failure.
        /// </summary>
        public EResultModel _Result = new EResultModel();

        /// <summary>
        /// Shows the starting countdown before the first tick fires.
        /// </summary>
        public FrmOpenInvoice(EinvoiceInfoModel info)
        {
            InitializeComponent();
            _InvoiceInfo = info;
            lblTick.Text = countDown.ToString();
        }

        /// <summary>
        /// When WindowMax is "1" the form is maximized and the fixed-size panel is centred in it;
        /// for example, a width of 1035 and a panel width of 515 give left = 520 / 2 = 260.
        /// </summary>
        private void FrmOpenInvoice_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(GParam.WindowMax) && GParam.WindowMax == "1")
            {
                this.WindowState = FormWindowState.Maximized;
                int left, top;
                // The half difference is formatted with "F0" and parsed back, which rounds it to a
                // whole pixel.
                left = int.Parse(((decimal)(this.Width - pnlMain.Width) / 2).ToString("F0"));
                top = int.Parse(((decimal)(this.Height - pnlMain.Height) / 2).ToString("F0"));
                pnlMain.Location = new Point(left, top);
            }
            // The timer drives the countdown, the cancel-button delay and the retry restarts, so
            // it must be running before the first attempt can fail.
            timer1.Enabled = true;
            lblLoading.Text = "正在开票，请稍等";
            bwTrans.RunWorkerAsync();
        }

        /// <summary>
        /// Runs once per second on the UI thread.
        /// </summary>
        public void timer1_Tick(object sender, EventArgs e)
        {
            // Counts down from 120 and stays at 0 once it gets there.
            countDown--;
            if (countDown <= 0)
                countDown = 0;
            if (!IsDisposed)
            {
                DisplayLblMsg();
            }
            // The elapsed time is 120 minus the remaining count; with EnableCancelBtnTimeOut at
            // 30, the cancel button becomes enabled when countDown reaches 90, and only once,
            // because of the Enabled check.
            if (Math.Abs(_flagCountDown) - Math.Abs(countDown) >= GParam.EnableCancelBtnTimeOut && !this.btnExit.Enabled)
            {
                btnExit.Enabled = true;
                btnExit.Focus();
            }
            // The IsBusy check keeps a restart from being requested while an attempt is still
            // running.
            if (reTry && !bwTrans.IsBusy)
            {
                // The three-second pause happens on a pool thread so the UI keeps updating;
                // RunWorkerAsync is then marshalled back to the UI thread through BeginInvoke.
                Task.Factory.StartNew(() =>
                {
                    reTry = false;
                    Thread.Sleep(3000);
                    this.BeginInvoke(new Action(() => this.bwTrans.RunWorkerAsync()));
                });
            }
        }
        /// <summary>
        /// 显示倒计时
        /// </summary>
        private void DisplayLblMsg()
        {
            lblTick.Text = countDown.ToString();
            // Shows the attempt count, so after the first failed try the text reads as attempt 2
            // once the retry starts.
            lblLoading.Text = "正在开票尝试(" + this.queryCount.ToString() + "次)";
            lblLoading.Visible = true;
        }
        /// <summary>
        /// KeyPreview is on, so the form sees these keys before its controls; Escape and Alt+F4 are
        /// marked handled and nothing else is done with them.
        /// </summary>
        private void FrmWait_KeyDown(object sender, KeyEventArgs e)
        {
            //捕获ESC
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true; return;
            }
            //捕获ALT+F4
            if (e.Alt && e.KeyCode == Keys.F4)
            {
                e.Handled = true; return;
            }
        }
        /// <summary>
        /// Stops the timer so no retry can start while closing, and asks a running worker to
        /// cancel.
        /// </summary>
        private void FrmWaitWx_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                this.timer1.Enabled = false;
                if (this.bwTrans.IsBusy)
                    this.bwTrans.CancelAsync();
            }
            catch (Exception ex)
            {
                ELogger.Info("FrmWaitWx_FormClosing ex:" + ex.Message);
            }
        }
        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            // Both branches close the form; when the OK button is hidden, the timer and the button
            // are disabled first.
            ELogger.Info("点击了退出");
            if (btnOK.Visible)
            { this.Close(); }
            else
            {
                timer1.Enabled = false;
                btnExit.Enabled = false;
                this.Close();
            }
        }
        /// <summary>
        /// 创建交易异步执行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the count goes up before the call, so the first attempt
            // is 1.
            queryCount++;
            // Exceptions from the upload are not caught here; they come back as e.Error in
            // RunWorkerCompleted.
            CreateTrans();
        }

        /// <summary>
        /// 创建交易异步执行完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bwTrans_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The success path saves the QR code from the upload response and, if set, from the
            // open response, then always closes the form; the error path sorts the exception into
            // service, network or other failures.
            if (e.Error == null)
            {
                try
                {
                    if (_uploadResponse != null)
                    {
                        // The service returns the invoice link URL-encoded, and it is decoded
                        // before being checked and encoded.
                        string UrlDecodeStr = HttpUtility.UrlDecode(_uploadResponse.data);
                        ELogger.Info("开票二维码URL:" + UrlDecodeStr.ToString());
                        // CheckUri makes a live request, so the QR image is written only when the
                        // link answers.
                        if (CheckUri(UrlDecodeStr))
                        {
                            Bitmap bitqrcode = this.GetQRCodeByZXingNet(UrlDecodeStr, 120, 120);
                            if (bitqrcode != null)
                            {
                                // The image goes to BillNo.jpg under _QcPath, the same path stored
                                // in ImgPath and in _Result.Data.
                                SaveImg(GParam._QcPath, bitqrcode, _InvoiceInfo.BillNo);
                                bitqrcode.Dispose();
                                if (_InvoiceRecordInfo != null)
                                {
                                    _InvoiceRecordInfo.URL = UrlDecodeStr;
                                    _InvoiceRecordInfo.ImgPath = System.IO.Path.Combine(GParam._QcPath, _InvoiceInfo.BillNo + ".jpg");
                                    // The record is saved only after the image exists, so its
                                    // ImgPath points at a real file.
                                    GCommonFunc.SaveInvoiceRecord(_InvoiceRecordInfo);
                                    GCommonFunc.StartTaskQueue(_InvoiceRecordInfo);
                                }
                            }
                            else
                            {
                                throw new Exception("二维码生成失败");
                            }
                        }
                        else
                        {
                            // This throw, like the one for a failed QR bitmap, lands in the catch
                            // below and turns the result into Code 0.
                            MessageBox.Show("生成的二维码异常，请重新开票！");
                            ELogger.Info("开票二维码URL:" + UrlDecodeStr.ToString());
                            throw new Exception("二维码链接无效");
                        }
                    }

                    // These values are set whether or not an upload response arrived; any
                    // exception above skips them, and the catch reports Code 0 instead.
                    _Result.Code = 1;
                    _Result.Data = System.IO.Path.Combine(GParam._QcPath, _InvoiceInfo.BillNo + ".jpg");
                    _Result.Message = "开票成功";
                    if (_openResponse != null)
                    {
                        string UrlDecodeStr = HttpUtility.UrlDecode(_openResponse.invoiceQrCode);
                        ELogger.Info("开票二维码URL:" + UrlDecodeStr.ToString());
                        if (CheckUri(UrlDecodeStr))
                        {
                            Bitmap bitqrcode = GetQRCodeByZXingNet(UrlDecodeStr, 32, 32);
                            if (bitqrcode != null)
                            {
                                SaveImg(GParam._QcPath, bitqrcode, _InvoiceInfo.BillNo);
                                bitqrcode.Dispose();
                            }
                        }
                        else
                        {
                            // Unlike the upload branch, an unreachable link here only shows a
                            // message, so the result keeps Code 1.
                            MessageBox.Show("生成的二维码异常，请重新开票！");
                            ELogger.Info("开票二维码URL:" + UrlDecodeStr.ToString());
                        }
                    }
                }
                catch (Exception _ex)
                {
                    ELogger.Info("bwTrans_RunWorkerCompletedError:" + _ex.ToString());
                    _Result.Code = 0;
                    _Result.Message = "开票生成二维码异常：" + _ex.Message;
                }
                this.Close();
            }
            else
            {
                Exception ex = e.Error;
                // Builds one log entry with type, message and stack trace, adding the inner
                // exception when there is one.
                string msg = string.Format("异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.GetType().Name, ex.Message, ex.StackTrace);
                if (ex.InnerException != null)
                {
                    msg += string.Format("InnerException异常类型：{0}\r\n异常消息：{1}\r\n异常信息：{2}\r\n", ex.InnerException.GetType().Name, ex.InnerException.Message, ex.InnerException.StackTrace);
                }
                ELogger.Info("开票时异常：" + msg);
                string resultMessage = string.Empty;
                // A service-side rejection gets no retry; the form closes at once with the service
                // message.
                if (ex is BopException)
                {
                    //// 请求失败
                    resultMessage = "开票失败:" + ex.Message;
                    ELogger.Info("bwTrans_RunWorkerCompleted:" + resultMessage);
                    _Result.Code = 0;
                    _Result.Message = resultMessage;
                    this.Close();
                }
                else if (ex is WebException)
                {
                    //// 网络异常
                    var webex = (WebException)ex;
                    ELogger.Info("开票时Web异常：" + webex.Message);
                    ELogger.Info("开票时Web异常,Status：" + webex.Status.ToString());
                    // Both outcomes of this status test lead to the same retry decision below.
                    if (webex.Status == WebExceptionStatus.ConnectFailure || webex.Status == WebExceptionStatus.NameResolutionFailure)
                    {
                    }
                    else
                    {
                        ELogger.Info("准备异常处理");
                    }
                    resultMessage = "开票失败：无法连接服务器，请检查网络连接！";
                    ELogger.Info("bwTrans_RunWorkerCompleted:" + resultMessage);
                    // queryCount is 1 after the first attempt, so failures on attempts 1 to 4
                    // retry, and the fifth failure closes the form with Code 0.
                    if (queryCount <= 4)
                    {
                        reTry = true;
                    }
                    else
                    {
                        _Result.Code = 0;
                        _Result.Message = resultMessage;
                        this.Close();
                    }
                }
                else
                {
                    resultMessage = "开票失败:" + ex.Message;
                    ELogger.Info("bwTrans_RunWorkerCompleted:" + resultMessage);
                    _Result.Code = 0;
                    _Result.Message = resultMessage;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Wraps InvoiceUpload with timing and logging; it must run on the worker thread because
        /// the login and the upload are blocking network calls.
        /// </summary>
        public void CreateTrans()
        {
            JsonSerializerSettings settings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };
            ELogger.Info("通讯开始");
            DateTime startTime = DateTime.Now;
            InvoiceUpload();
            DateTime stopTime = DateTime.Now;
            // Measures only the login and upload round trips, and any call that takes 6 seconds or
            // more gets an extra log line.
            double connTimeSpan = (stopTime - startTime).TotalSeconds;
            string connTime = " 耗时：" + connTimeSpan.ToString("N2") + "秒";
            ELogger.Info("创建交易，通讯结束:" + connTime + " 。");

            if (connTimeSpan >= 6)
            {   //通讯时间过长
                ELogger.Info("通讯耗时超过6秒" + connTime);
            }

            // Logs each response as JSON if it is set, for tracing what the service returned.
            if (_uploadResponse != null)
            {
                ELogger.Info("创建成功：" + JsonConvert.SerializeObject(_uploadResponse));
            }
            if (_openResponse != null)
            {
                ELogger.Info("创建成功：" + JsonConvert.SerializeObject(_openResponse));
            }
        }
        /// <summary>
        /// Logs in, then sends an open request with fixed defaults and one detail line; EinvoiceAmt
        /// is treated as the pre-tax amount, so 100 gives a price of "100.00", a tax of "17.00" and
        /// a total of "117.00".
        /// </summary>
        public void InvoiceOpen()
        {
            try
            {
                /////////登录
                LoginRequest loginRequest = new LoginRequest();
                loginRequest.appkey = GParam.CurrentEinvoiceConfigModel.AppKey;
                loginRequest.appSecret = GParam.CurrentEinvoiceConfigModel.AppSecret;
                loginRequest.userName = GParam.CurrentEinvoiceConfigModel.UserName;
                loginRequest.passwordMd5 = GParam.CurrentEinvoiceConfigModel.UserPwd;
                loginRequest.userSalt = GParam.CurrentEinvoiceConfigModel.AppSaltKey;
                ILoginClient client0 = new PostLogin(GParam._BWServiceUrl);
                // The access token from this login is passed with the business request below.
                LoginResponse login1 = client0.login(loginRequest);
                string accessToken = login1.access_token;
                ////////////////////////调用//////////////
                InvoiceOpenRequest request = new InvoiceOpenRequest();
                request.sellerTaxNo = GParam.CurrentEinvoiceConfigModel.TaxCode;
                request.deviceType = "0";
                request.organizationCode = "";
                // A new serial number is generated for every call, so each retry sends a different
                // serial.
                request.serialNo = GCommonFunc.GenerateNewNum("yyyyMMdd", 4);
                request.invoiceSpecialMark = "00";
                request.invoiceListMark = "0";
                request.invoiceTypeCode = "007";
                request.invoiceTerminalCode = GParam.BranchNo;
                request.buyerTaxNo = "";
                request.buyerName = GParam.CurrentEinvoiceConfigModel.Company;
                request.buyerAddressPhone = "";
                request.buyerBankAccount = "";
                request.drawer = _InvoiceInfo.OperName;
                request.checker = "";
                request.payee = "";
                request.invoiceType = "0";
                request.invoiceListMark = "0";
                request.redInfoNo = "";
                request.originalInvoiceCode = "";
                request.originalInvoiceNo = "";
                request.taxationMode = "0";
                request.deductibleAmount = "";
                request.invoiceTotalPrice = _InvoiceInfo.EinvoiceAmt.ToString("0.00");
                request.invoiceTotalTax = (_InvoiceInfo.EinvoiceAmt * 0.17M).ToString("0.00");
                request.invoiceTotalPriceTax = (_InvoiceInfo.EinvoiceAmt * 1.17M).ToString("0.00");
                request.signatureParameter = "0000004282000000";
                request.taxDiskNo = "";
                request.taxDiskKey = "";
                request.taxDiskPassword = "";
                request.goodsCodeVersion = "";
                request.consolidatedTaxRate = "";
                request.notificationNo = "";
                request.remarks = "备注";
                List<InvoiceDetails> invoiceDetailsList = new List<InvoiceDetails>();
                InvoiceDetails invoiceDetails = new InvoiceDetails();
                invoiceDetails.goodsLineNo = "1";
                invoiceDetails.goodsLineNature = "0";
                invoiceDetails.goodsCode = "3070401000000000000";
                invoiceDetails.goodsExtendCode = "";
                invoiceDetails.goodsName = "餐饮服务费";
                invoiceDetails.goodsTaxItem = "";
                invoiceDetails.goodsSpecification = "";
                invoiceDetails.goodsUnit = "";
                invoiceDetails.goodsQuantity = "";
                invoiceDetails.goodsPrice = "";
                invoiceDetails.goodsTotalPrice = _InvoiceInfo.EinvoiceAmt.ToString("0.00");
                invoiceDetails.goodsTotalTax = (_InvoiceInfo.EinvoiceAmt * 0.17M).ToString("0.00");
                invoiceDetails.goodsTaxRate = "0.17";
                invoiceDetails.goodsDiscountLineNo = "";
                invoiceDetails.priceTaxMark = "1";
                invoiceDetails.vatSpecialManagement = "";
                invoiceDetails.freeTaxMark = "";
                invoiceDetails.preferentialMark = "0";
                invoiceDetailsList.Add(invoiceDetails);
                request.invoiceDetailsList = invoiceDetailsList;

                IBopClient client = new BopRestClient(GParam._BWServiceUrl, GParam.CurrentEinvoiceConfigModel.AppKey, GParam.CurrentEinvoiceConfigModel.AppSecret);

                // 调用业务接口请求 
                _openResponse = client.execute<com.baiwang.bop.response.entity.InvoiceOpenResponse>(request, accessToken);
            }
            catch (Exception ex)
            {
                ELogger.Error(ex);
            }
        }
        /// <summary>
        /// Logs in for an access token, then uploads one invoice whose amounts, tax settings and
        /// tax-disk credentials all come from the current config; a response leads to a new record
        /// being prepared.
        /// </summary>
        public void InvoiceUpload()
        {
            string serverUrl = GParam._BWServiceUrl;
            string AppKey = GParam.CurrentEinvoiceConfigModel.AppKey;
            string AppSecret = GParam.CurrentEinvoiceConfigModel.AppSecret;
            string AppSaltKey = GParam.CurrentEinvoiceConfigModel.AppSaltKey;
            try
            {
                #region 登录
                LoginRequest loginRequest = new LoginRequest();
                loginRequest.appkey = AppKey;
                loginRequest.appSecret = AppSecret;
                loginRequest.userName = GParam.CurrentEinvoiceConfigModel.UserName;
                loginRequest.passwordMd5 = GParam.CurrentEinvoiceConfigModel.UserPwd;
                loginRequest.userSalt = AppSaltKey;
                ILoginClient client0 = new PostLogin(serverUrl);
                // A failure here skips the upload entirely; BopException is caught below and other
                // exceptions go straight to the worker.
                LoginResponse login1 = client0.login(loginRequest);
                string accessToken = login1.access_token;
                ELogger.Info("登录成功，已返回授权token");
                #endregion
                IBopClient client = new BopRestClient(serverUrl, AppKey, AppSecret);

                #region 开票

                InvoiceUploadRequest request = new InvoiceUploadRequest();
                request.sellerTaxNo = GParam.CurrentEinvoiceConfigModel.TaxCode;
                request.invoiceUploadType = "1";
                request.deviceType = GParam.CurrentEinvoiceConfigModel.DeviceType;
                request.organizationCode = "";
                request.serialNo = GCommonFunc.GenerateNewNum("yyyyMMdd", 4);
                request.invoiceListMark = "00";
                request.invoiceTypeCode = GParam.CurrentEinvoiceConfigModel.EInvoiceTicketTypeCode;
                request.invoiceTerminalCode = GParam.BranchNo;
                request.buyerTaxNo = "";
                request.buyerName = GParam.CurrentEinvoiceConfigModel.Company;
                request.buyerAddressPhone = "";
                request.buyerBankAccount = "";
                request.drawer = _InvoiceInfo.OperName;
                request.checker = "";
                request.payee = "";
                request.invoiceType = "0";
                request.invoiceListMark = "0";
                request.redInfoNo = "";
                request.originalInvoiceCode = "";
                request.originalInvoiceNo = "";
                request.taxationMode = "0";
                request.deductibleAmount = "";
                // EinvoiceAmt is tax-inclusive and is split by the configured rate: with an amount
                // of 113 and a Rate of 0.13, the price is 113 / 1.13 = "100.00", the tax is 113 -
                // 100 = "13.00" and the total stays "113.00".
                request.invoiceTotalPrice = (_InvoiceInfo.EinvoiceAmt / (1 + GParam.CurrentEinvoiceConfigModel.Rate)).ToString("0.00");
                request.invoiceTotalTax = (_InvoiceInfo.EinvoiceAmt - _InvoiceInfo.EinvoiceAmt / (1 + GParam.CurrentEinvoiceConfigModel.Rate)).ToString("0.00");
                request.invoiceTotalPriceTax = _InvoiceInfo.EinvoiceAmt.ToString("0.00");
                request.signatureParameter = "0000004282000000";
                request.taxDiskNo = GParam.CurrentEinvoiceConfigModel.TaxControlDiskCode;
                request.taxDiskKey = GParam.CurrentEinvoiceConfigModel.TaxControlDiskAccessCode;
                request.taxDiskPassword = GParam.CurrentEinvoiceConfigModel.TaxCertSecurityCode;
                request.goodsCodeVersion = GParam.CurrentEinvoiceConfigModel.GoodsVerCode;
                request.consolidatedTaxRate = "";
                request.notificationNo = "";
                request.remarks = "";
                List<InvoiceDetails> invoiceDetailsList = new List<InvoiceDetails>();
                InvoiceDetails invoiceDetails = new InvoiceDetails();
                invoiceDetails.goodsLineNo = "1";
                invoiceDetails.goodsLineNature = "0";
                invoiceDetails.goodsCode = GParam.CurrentEinvoiceConfigModel.GoodsCode;
                invoiceDetails.goodsExtendCode = "";
                invoiceDetails.goodsName = GParam.CurrentEinvoiceConfigModel.GoodsName;
                invoiceDetails.goodsTaxItem = "";
                invoiceDetails.goodsSpecification = "";
                invoiceDetails.goodsUnit = "";
                invoiceDetails.goodsQuantity = "";
                invoiceDetails.goodsPrice = "";
                invoiceDetails.goodsTotalPrice = (_InvoiceInfo.EinvoiceAmt / (1 + GParam.CurrentEinvoiceConfigModel.Rate)).ToString("0.00");
                invoiceDetails.goodsTotalTax = (_InvoiceInfo.EinvoiceAmt - _InvoiceInfo.EinvoiceAmt / (1 + GParam.CurrentEinvoiceConfigModel.Rate)).ToString("0.00");
                // The detail line carries the same net and tax figures as the header, so both add
                // up to the same total.
                invoiceDetails.goodsTaxRate = GParam.CurrentEinvoiceConfigModel.Rate.ToString();
                invoiceDetails.goodsDiscountLineNo = "";
                invoiceDetails.priceTaxMark = "0";
                invoiceDetails.vatSpecialManagement = "";
                invoiceDetails.freeTaxMark = "";
                invoiceDetails.preferentialMark = "0";
                invoiceDetailsList.Add(invoiceDetails);
                request.invoiceDetailsList = invoiceDetailsList;

                // The response is kept in a field so the completed handler on the UI thread can
                // read it.
                _uploadResponse = client.execute<InvoiceUploadResponse>(request, accessToken);

                #endregion

                #region 保存开票记录
                if (_uploadResponse != null)
                {
                    _InvoiceRecordInfo = new EInvoiceRecordInfoModel();
                    _InvoiceRecordInfo.BillNo = _InvoiceInfo.BillNo;
                    _InvoiceRecordInfo.BranchNo = _InvoiceInfo.BranchNo;
                    _InvoiceRecordInfo.CreateTime = DateTime.Now;
                    _InvoiceRecordInfo.EinvoiceAmt = _InvoiceInfo.EinvoiceAmt;
                    _InvoiceRecordInfo.GoodsCode = GParam.CurrentEinvoiceConfigModel.GoodsCode;
                    _InvoiceRecordInfo.GoodsName = GParam.CurrentEinvoiceConfigModel.GoodsName;
                    _InvoiceRecordInfo.OperName = _InvoiceInfo.OperName;
                    _InvoiceRecordInfo.Rate = GParam.CurrentEinvoiceConfigModel.Rate;
                    _InvoiceRecordInfo.SerialNo = request.serialNo;
                    _InvoiceRecordInfo.TaxCode = GParam.CurrentEinvoiceConfigModel.TaxCode;
                    // The access token from this login is stored with the record.
                    _InvoiceRecordInfo.Token = accessToken;
                    _InvoiceRecordInfo.DeviceType = request.deviceType;
                    _InvoiceRecordInfo.EInvoiceTicketTypeCode = GParam.CurrentEinvoiceConfigModel.EInvoiceTicketTypeCode;
                    // The totals are parsed back from the two-decimal strings, so the record holds
                    // the same rounded values that were sent.
                    _InvoiceRecordInfo.InvoiceTotalPrice = Convert.ToDecimal(request.invoiceTotalPrice);
                    _InvoiceRecordInfo.InvoiceTotalTax = Convert.ToDecimal(request.invoiceTotalTax);
                }
                #endregion
            }
            catch (BopException ex)
            {
                ELogger.Info("数据异常");
                ELogger.Info(ex.getErrCode());
                ELogger.Info(ex.getErrMsg());
                ELogger.Info(ex.getSubMessage());
                ELogger.Info(ex.getSubCode());
                ELogger.Info("发票上传异常：" + ex.ToString());
                // Rethrown after logging so the worker reports it as e.Error and the completed
                // handler takes the no-retry BopException branch.
                throw ex;
            }
        }
        /// <summary>
        /// 检验该链接是否有效
        /// </summary>
        /// <param name="strUri"></param>
        /// <returns></returns>
        public static bool CheckUri(string strUri)
        {
            try
            {
                WebRequest myReq = WebRequest.Create(strUri);
                using (WebResponse result = myReq.GetResponse())
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 生成二维码（以Zxing.net生成）
        /// </summary>
        /// <param name="strMessage">编码信息</param>
        /// <param name="width">宽</param>
        /// <param name="height">高</param>
        /// <returns>二维码Bitmap对象</returns>
        private Bitmap GetQRCodeByZXingNet(string strMessage, int width, int height)
        {
            Bitmap qrcodeBitmap = null;
            try
            {
                ZXing.BarcodeWriter WR = new BarcodeWriter();
                WR.Format = ZXing.BarcodeFormat.QR_CODE;
                /* 指定字符集 */
                WR.Options.Hints.Add(ZXing.EncodeHintType.CHARACTER_SET, "UTF-8");
                /* 设置纠错级别 */
                WR.Options.Hints.Add(ZXing.EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);
                /* 设置高 */
                WR.Options.Height = height;
                /* 设置宽 */
                WR.Options.Width = width;
                /* 设置留白区域大小 */
                WR.Options.Margin = 0;

                /* 生成矩阵类 */
                BitMatrix BM = WR.Encode(strMessage);
                /* 生成Bitmap对象 */
                qrcodeBitmap = WR.Write(BM);
            }
            catch (Exception ex)
            {
                ELogger.Error("生成二维码失败：" + ex.ToString());
                MessageBox.Show("生成二维码失败：" + ex.Message);
            }
            return qrcodeBitmap;
        }
        /// <summary>
        /// Creates the folder if needed, copies the image onto a new bitmap of the same size and
        /// saves that as strPath/fileName.jpg in JPEG format, replacing any file of that name.
        /// </summary>
        public void SaveImg(string strPath, Bitmap img, string fileName)
        {
            if (!Directory.Exists(strPath))
            {
                Directory.CreateDirectory(strPath);
            }
            // The copy is a separate bitmap, so the caller can dispose the source right after this
            // call.
            using (Bitmap tmpBmp = new Bitmap(img.Width, img.Height))
            {
                using (Graphics g = Graphics.FromImage(tmpBmp))
                {
                    g.DrawImageUnscaled(img, 0, 0);
                }
                string newFileName = fileName + ".jpg";
                tmpBmp.Save(strPath + "/" + newFileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
        }
    }
}
