/*
 * Shows a payment QR code in a borderless dialog and polls the selected provider until the trade
 * is paid, fails or the dialog is closed. _Type picks one of three request clients (EVMETOR, ZFB,
 * WX). On load, getBarCode asks that client for a code image. A 3-second timer then calls
 * confirmBarCode, which repeats the request with interface_type 3 and closes the dialog with OK
 * once the reply flag is 1. _trade_status carries the state between these steps: WAIT_BUYER_PAY
 * while polling, TRADE_CLOSED when no code could be made, and TRADE_SUCCESS once paid; closing
 * while still waiting runs FormClosed, which for EVMETOR sends a cancel and re-checks payment.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using EVMETOR.Win;
using EVMETOR.Middleware.Models.Sys;
using EVMETOR.Middleware;
using EVMETOR.Client.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using GalriNex;
using ObneNex;
using DalreVo;
using System.Runtime.InteropServices;

namespace EVMETOR.AutoOrder.Forms
{
    public partial class FrmPayCodeShow : FrmBase
    {
        #region fields
        /// <summary>
        /// Trade identifiers from the latest provider reply. getBarCode sets them when a code is
        /// made, and each EVMETOR or ZFB poll in confirmBarCode overwrites them, so they hold
        /// whatever the last reply carried; the WX path sets only _outTradeNo.
        /// </summary>
        public string _outTradeNo = string.Empty;
        public string _tradeNo = string.Empty;
        /// <summary>
        /// Filled only by EVMETOR polls, from the reply's mobile_pay_way.
        /// </summary>
        public string _payWay = string.Empty;
        /// <summary>
        /// Chooses the provider branch in every method. It is compared as an exact, case-sensitive
        /// string, so only "EVMETOR", "ZFB" and "WX" make requests; Load turns an empty value into
        /// EVMETOR.
        /// </summary>
        public string _Type = "EVMETOR";
        /// <summary>
        /// Amount taken from the reply: total_amount for EVMETOR and receipt_amount for ZFB. The WX
        /// path never sets it, so there it stays 0.00.
        /// </summary>
        public decimal receipt_amount = 0.00M;

        /// <summary>
        /// Drives the flow: confirmBarCode and FormClosed act only on WAIT_BUYER_PAY, and the timer
        /// closes the form on TRADE_CLOSED.
        /// </summary>
        private TradeStatusEnum _trade_status;
        Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel _mobliePaySetting = null;
        #endregion

        public FrmPayCodeShow(GalriNex.ZalreNoInfo pay, decimal payamt)
        {
            InitializeComponent();

            _mobliePaySetting = EVMETOR.Middleware.Models.Sys.SysSettingModel.MobilePaySettingModel.GetMobilePaySetting(ClientConfig.Current.ServerAddress, ClientConfig.Current.PosNo);
            // Only the EVMETOR branches use this object; ZFB and WX need _aliPayinfo or _wxPayinfo
            // assigned separately before Load runs.
            _payInfo = pay;

            // The format always shows two decimals; for example, payamt 12.5 gives "金额：12.50".
            lbAmt.Text = "金额：" + payamt.ToString("0.00");

            // Kept hidden until getBarCode has a code, then reused as the status line.
            lblLoading.Visible = false;
            // Subscribed here so every way of closing, including the cancel button and the timer,
            // passes through the cancel logic in FrmPayCodeShow_FormClosed.
            this.FormClosed += FrmPayCodeShow_FormClosed;
        }

        public TradeStatusEnum trade_status
        {
            get { return _trade_status; }
        }

        public ZalreNoInfo _payInfo;
        public PayReturnToProduct _rt;

        public ObneNex.AlipayV2PayInfo _aliPayinfo;
        public Ali2ReturnToProduct _alirtn;

        public DalreVo.WxPayInfo _wxPayinfo;
        public WxReturnToProduct _wxrtn;
        /// <summary>
        /// 获取二维码
        /// </summary>
        private void getBarCode()
        {

            // Folder the EVMETOR client writes its images into. It is cleared before every request
            // for all three types, because this runs ahead of the branch, and a failed delete is
            // ignored.
            string picpath = Path.Combine(Application.StartupPath, "ZalreNoQrCodeImg");

            if (Directory.Exists(picpath))
            {
                try
                {
                    Directory.Delete(picpath, true);
                }
                catch
                {
                }
            }
            try
            {
                
                if (_Type == "EVMETOR")
                {
                    #region 第三方
                    GalriNex.PayMain payMain = new PayMain();
                    // This first request is sent with whatever interface_type _payInfo already
                    // holds; confirmBarCode later switches it to 3 and FormClosed to 9.
                    _rt = payMain.Main(_payInfo);

                    string stradf = _rt.tradeflag.ToString();

                    // Success test used throughout: the flag's text must be "1" after trimming, so
                    // a flag of 1 passes and 0 or any other value goes to the failure branch.
                    if (!String.IsNullOrEmpty(stradf) && stradf.Trim() == "1")
                    {
                        _outTradeNo = _rt.out_trade_no;
                        // Written back into _payInfo so the later query (3) and cancel (9)
                        // requests carry this trade's number.
                        _payInfo.out_trade_no = _rt.out_trade_no;
                        _tradeNo = _rt.trade_no;
                        receipt_amount = _rt.total_amount;

                        // The image is expected at the folder path plus out_trade_no plus ".jpg".
                        // If that file is absent, Image.FromFile throws, and the outer catch
                        // reports it with the status left unchanged.
                        string strpicName = _outTradeNo + ".jpg";
                        string strpicPath = Path.Combine(picpath, strpicName);
                        // The image is copied and the file released at once, so the folder
                        // delete above is not blocked by it on a later run; the empty catch lets
                        // generation go ahead regardless.
                        using (Image img = Image.FromFile(strpicPath))
                        {
                            picBarCode.Image = new Bitmap(img);
                        }

                        // Polling acts only once this is set; Load enables the timer after this
                        // method returns.
                        _trade_status = TradeStatusEnum.WAIT_BUYER_PAY;
                        lblLoading.Visible = true;
                        lblLoading.Text = "交易正在等待确认付款，请稍等...";
                        lblLoading.Refresh();
                    }
                    else
                    {
                        // The dialog result becomes No here. Because Load re-enables the timer
                        // afterwards, the first tick's TRADE_CLOSED check is a second route to
                        // closing.
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                        timpayZfb.Enabled = false;
                        _trade_status = TradeStatusEnum.TRADE_CLOSED;
                        this.Close();
                        Logger.AutoOrderLog("生成支付二维码失败:" + JsonConvert.SerializeObject(_rt));
                        MessageBoxEX.Show("ExamplePay支付生成二维码失败!");
                    }
                    #endregion
                }
                else if (_Type == "ZFB")
                {
                    picpath = Path.Combine(Application.StartupPath, "ali_qrcode");

                    if (Directory.Exists(picpath))
                    {
                        try
                        {
                            Directory.Delete(picpath, true);
                        }
                        catch
                        {
                        }
                    }
                    #region 支付宝
                    ObneNex.EvmetorAlipay2Main payMain = new ObneNex.EvmetorAlipay2Main();
                    _alirtn = payMain.Main(_aliPayinfo);

                    string strtradf1 = _alirtn.tradeflag.ToString();

                    if (!String.IsNullOrEmpty(strtradf1) && strtradf1.Trim() == "1")
                    {
                        _outTradeNo = _alirtn.out_trade_no;
                        _tradeNo = _alirtn.trade_no;
                        receipt_amount = _alirtn.receipt_amount;

                        string strpicName = _outTradeNo + ".jpg";
                        string strpicPath = Path.Combine(picpath, strpicName);
                        // Unlike the EVMETOR branch, this loads the image straight from the file,
                        // so the file stays open while the image is shown.
                        picBarCode.Image = Image.FromFile(strpicPath);

                        _trade_status = TradeStatusEnum.WAIT_BUYER_PAY;
                        lblLoading.Visible = true;
                        lblLoading.Text = "交易正在等待确认付款，请稍等...";
                        lblLoading.Refresh();
                        _trade_status = TradeStatusEnum.WAIT_BUYER_PAY;
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                        timpayZfb.Enabled = false;
                        _trade_status = TradeStatusEnum.TRADE_CLOSED;
                        this.Close();
                        Logger.AutoOrderLog("生成支付二维码失败:" + JsonConvert.SerializeObject(_alirtn));
                        EVMETOR.Win.MsgBox.Information("支付宝支付生成二维码失败!", "");
                    }
                    #endregion
                }
                else if (_Type == "WX")
                {
                    // WX writes into its own folder, which is cleared in addition to the shared
                    // folder above, as ZFB does with its own.
                    picpath = Path.Combine(Application.StartupPath, "wx_qrcode");

                    if (Directory.Exists(picpath))
                    {
                        try
                        {
                            Directory.Delete(picpath, true);
                        }
                        catch
                        {
                        }
                    }
                    #region 微信
                    DalreVo.EvmetorWxpayMain payMain = new DalreVo.EvmetorWxpayMain();
                    _wxrtn = payMain.Main(_wxPayinfo);

                    string strtradf1 = _wxrtn.wxpay_tradeflag.ToString();

                    if (!String.IsNullOrEmpty(strtradf1) && strtradf1.Trim() == "1")
                    {
                        // Only out_trade_no is taken from the WX reply; it is written back into
                        // _wxPayinfo so the polls query this trade.
                        string strOutTradeNo = _wxrtn.out_trade_no;
                        _outTradeNo = strOutTradeNo;
                        _wxPayinfo.out_trade_no = strOutTradeNo;

                        string strpicName = _outTradeNo + ".jpg";
                        string strpicPath = Path.Combine(picpath, strpicName);
                        picBarCode.Image = Image.FromFile(strpicPath);

                        _trade_status = TradeStatusEnum.WAIT_BUYER_PAY;
                        lblLoading.Visible = true;
                        lblLoading.Text = "交易正在等待确认付款，请稍等...";
                        lblLoading.Refresh();
                        _trade_status = TradeStatusEnum.WAIT_BUYER_PAY;
                    }
                    else
                    {
                        this.DialogResult = System.Windows.Forms.DialogResult.No;
                        timpayZfb.Enabled = false;
                        _trade_status = TradeStatusEnum.TRADE_CLOSED;
                        this.Close();
                        Logger.AutoOrderLog("生成微信支付二维码失败:" + JsonConvert.SerializeObject(_wxrtn));
                        EVMETOR.Win.MsgBox.Information("微信支付生成二维码失败!", "");
                    }
                    #endregion
                }                
            }
            catch (Exception e)
            {
                // Any throw from a client or from the image load ends here. The form stays open
                // with whatever status it had, and the message tells the user to cancel and retry
                // checkout.
                Logger.AutoOrderLog("生成二维码失败:" + e.ToString());
                MessageBoxEX.Show("生成二维码失败" + e.Message + "\r\n请取消后重新进行结账！");
            }
        }

        private void confirmBarCode()
        {
            // Each poll repeats the request with interface_type 3, and the info object keeps that
            // value afterwards, so any later Main call on it is also a query.
            if (trade_status == TradeStatusEnum.WAIT_BUYER_PAY)
            {                
                string strtradf = "";
                
                if (_Type == "EVMETOR")
                {
                    _payInfo.interface_type = 3;
                    GalriNex.PayMain payMain = new PayMain();
                    _rt = payMain.Main(_payInfo);
                    _outTradeNo = _rt.out_trade_no;
                    _tradeNo = _rt.trade_no;
                    receipt_amount = _rt.total_amount;
                    _payWay = _rt.mobile_pay_way;
                    strtradf = _rt.tradeflag.ToString();
                }
                else if (_Type == "ZFB")
                {
                    _aliPayinfo.interface_type = 3;
                    ObneNex.EvmetorAlipay2Main payMain = new ObneNex.EvmetorAlipay2Main();
                    _alirtn = payMain.Main(_aliPayinfo);
                    _outTradeNo = _alirtn.out_trade_no;
                    _tradeNo = _alirtn.trade_no;
                    receipt_amount = _alirtn.receipt_amount;
                    strtradf = _alirtn.tradeflag.ToString();

                }
                else if (_Type == "WX")
                {
                    _wxPayinfo.interface_type = 3;
                    DalreVo.EvmetorWxpayMain payMain = new DalreVo.EvmetorWxpayMain();
                    _wxrtn = payMain.Main(_wxPayinfo);
                    strtradf = _wxrtn.wxpay_tradeflag.ToString();
                }
                // Any reply other than "1" changes nothing here, so the tick re-enables the timer
                // and the query is sent again 3 seconds later.
                if (!string.IsNullOrEmpty(strtradf) && strtradf.Trim() == "1")
                {
                    // The status becomes TRADE_SUCCESS before Close, so FormClosed skips the
                    // cancel request.
                    timpayZfb.Enabled = false;
                    _trade_status = TradeStatusEnum.TRADE_SUCCESS;
                    lblLoading.Text = "支付成功！";
                    lblLoading.Refresh();
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                    this.Close();
                }
            
            }
        }
        /// <summary>
        /// 本次支付成功后，隐藏窗体
        /// </summary>
        public void setBarCodeHide()
        {
            // Closing runs FormClosed, which still cancels a EVMETOR trade if the status is
            // WAIT_BUYER_PAY.
            this.Close();
        }
        private void timpayZfb_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is stopped while the work runs, because the requests and message boxes
                // can take longer than the interval, and it is restarted only at the end.
                timpayZfb.Enabled = false;
                if (trade_status == TradeStatusEnum.TRADE_CLOSED)
                {
                    // The rest of the handler still runs after Close. However, confirmBarCode does
                    // nothing for a closed status and the form is no longer visible, so the timer
                    // stays off.
                    this.Close();
                }
                if (trade_status == TradeStatusEnum.WAIT_BUYER_PAY)
                {
                    lblLoading.Text = "交易正在等待确认付款，请稍等...";
                    lblLoading.Refresh();
                }
                confirmBarCode();
                // A form closed by a successful poll is no longer visible, so polling stops there.
                if (!this.IsDisposed && this.Visible)
                {
                    timpayZfb.Enabled = true;
                }
            }
            catch (Exception)
            {
                // Any exception from the poll lands here, and answering Yes resumes polling on the
                // usual interval.
                timpayZfb.Enabled = false;
                if (MessageBox.Show("支付出现异常，请确认是否重试？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                {
                    timpayZfb.Enabled = true;
                }
                else
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.No;
                    // Declining ends the attempt: every running process with this name is stopped
                    // before the dialog closes with No.
                    Process[] arrayProcess = Process.GetProcessesByName("EvmetorWxpayClientRequest");
                    if (arrayProcess != null && arrayProcess.Length > 0)
                    {
                        foreach (Process p in arrayProcess)
                        {
                            p.Kill();
                        }
                    }
                    this.Close();
                }
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void FrmPayCodeShow_Load(object sender, EventArgs e)
        {
            // An empty _Type falls back to EVMETOR, and any value other than EVMETOR, ZFB or WX
            // makes no request at all. _Type, and for ZFB or WX also _aliPayinfo or _wxPayinfo,
            // must be set before the form loads.
            if (string.IsNullOrEmpty(_Type))
            {
                _Type = "EVMETOR";
            }
            if (_Type == "ZFB")
            {
                label1.Text = " 支付宝二维码扫码";
            }
            else if (_Type == "WX") {
                label1.Text = " 微信二维码扫码";
            }
            getBarCode();

            // The interval matches the designer value. The timer starts only after getBarCode has
            // run, including its failure path.
            timpayZfb.Interval = 3000;
            timpayZfb.Enabled = true;

        }

        private void FrmPayCodeShow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Reached when the cancel button, setBarCodeHide, the timer or the retry prompt closes
            // the form before success or failure was recorded.
            if (trade_status == TradeStatusEnum.WAIT_BUYER_PAY)
            {
                timpayZfb.Enabled = false;
                
                // Only the EVMETOR path cancels the pending trade on close; ZFB and WX trades are
                // left as they are. Setting interface_type to 9 is the request logged below as the
                // cancel.
                if (_Type == "EVMETOR") {
                    _payInfo.interface_type = 9;
                    GalriNex.PayMain payMain = new PayMain();
                    _rt = payMain.Main(_payInfo);

                    Logger.AutoOrderLog("取消本次交易：" + JsonConvert.SerializeObject(_payInfo));
                    Logger.AutoOrderLog("取消结果：" + JsonConvert.SerializeObject(_rt));

                    // A reply mentioning "已支付" means the cancel was refused because the buyer had
                    // already paid, so the status is queried again with interface_type 3 and the
                    // result is left in _rt; a paid result closes the dialog with OK, as a poll would.
                    if (_rt.msg != null && _rt.msg.Contains("已支付"))
                    {
                        _payInfo.interface_type = 3;
                        payMain = new PayMain();
                        _rt = payMain.Main(_payInfo);
                        Logger.AutoOrderLog("取消交易失败，再次查询付款状态："+JsonConvert.SerializeObject(_payInfo));
                        Logger.AutoOrderLog("查询付款状态结果：" + JsonConvert.SerializeObject(_rt));
                        if (_rt.tradeflag == 1)
                        {
                            _trade_status = TradeStatusEnum.TRADE_SUCCESS;
                            this.DialogResult = System.Windows.Forms.DialogResult.OK;
                        }
                    }
                }                

            }

        }

    }
}
