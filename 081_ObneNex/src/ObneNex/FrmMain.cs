/*
 * Runs one payment operation in a window and records its outcome in the Ali2ReturnToProduct object
 * RT passed to the constructor. FrmMain_Load branches on payinfo.interface_type. Type 0 shows a
 * barcode entry UI, which runs a pay, a refund or a manual order check through modal FrmWaitWx
 * dialogs. The other handled types make one request with no input (precreate, query, cancel,
 * pay-only, bill download, close, refund, or just writing a QR image) and then exit. Requests are
 * built by MakeModel or AliV2Util.V2MakeModel, posted with MU.HttpReq or WebClient, and their JSON
 * replies are copied into RT. Most paths end in EnvExit, which turns the shared _isCancel flag
 * into RT.tradeflag and closes the form, so a success path must clear _isCancel before it calls
 * EnvExit.
 */
namespace ObneNex
{
    using LibBarCodePay;
    using Newtonsoft.Json;
    using EVMETOR.Win.Controls;
    using RenmeTo;
    using Jalvino.V2Https;
    using EVMETOR.Renbenor.Util;
    using GalriNex;
    using SpeechLib;
    using ObneNex.Models;
    using ObneNex.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using ThoughtWorks.QRCode.Codec;

    /// <summary>
    /// Window whose lifetime is one payment operation. Results are left in RT, and ReturnMoney
    /// exposes the amount parsed by the last barcode submission.
    /// </summary>
    public class FrmMain : Form
    {
        /// <summary>
        /// Set by btnOk_Click just before the pay or refund dialog runs; while it is true, Escape
        /// and the cancel picture do nothing. FrmMain_KeyDown clears it after an Enter-triggered
        /// btnOk_Click returns, and so does the BarcodeAutoEnter path in FrmMain_Load.
        /// </summary>
        private bool isBusy;
        /// <summary>
        /// Starts true, so EnvExit reports RT.tradeflag 0 unless a success path sets this to false
        /// first. Escape, a manual cancel in a dialog and several failure paths set it back to
        /// true.
        /// </summary>
        public bool _isCancel = true;
        /// <summary>
        /// The caller's request. Many methods write into it (out_trade_no, out_request_no,
        /// auth_code, trade_no, timeout_express) before building a request, so its contents change
        /// while the form is open.
        /// </summary>
        public AlipayV2PayInfo payinfo;
        public string _trade_no = string.Empty;
        public string _out_trade_no = string.Empty;
        public string _refund_id = string.Empty;
        public string _receipt_amount = "0";
        public string _buyer_pay_amount = "0";
        private string strRst = string.Empty;
        private string reqExStr = "";
        /// <summary>
        /// Prepared request handed to FrmWaitWx. btnOk_Click fills it with a shallow copy of
        /// payinfo, while CheckOder, DownloadBill and ScanBarCodePay fill it with MakeModel output.
        /// In the resume-query path of FrmMain_Load it is still the empty instance created here.
        /// </summary>
        private AlipayV2PayInfo _copyPay = new AlipayV2PayInfo();
        /// <summary>
        /// Amount parsed from payinfo.total_amount in btnOk_Click, exposed read-only through
        /// ReturnMoney.
        /// </summary>
        private decimal _returnMoney;
        private string _strRefund = string.Empty;
        private string _strPrecreate = string.Empty;
        public string _send_pay_date = string.Empty;
        public string _total_amount = "0";
        /// <summary>
        /// Result object shared with the caller: code, msg, trade numbers, amounts and tradeflag
        /// are written here. It is also passed on to FrmVerification and FrmWaitWx.
        /// </summary>
        private Ali2ReturnToProduct RT;

        #region 设计器创建的变量/方法

        private IContainer components;

        private TextBox txtBarCode;
        private TextBox lblMessage;
        private PictureBox pbxKbCancel;
        private Panel pnlBarcode;
        private Button btnGoQueryOrder;
        private Panel pnlQueryOrder;
        private TextBox txtTradeNo;
        private Button btnGoPay;
        private TextBox txtOutTradeNo;
        private Panel pnlMain;
        private PictureBox pbxHeaderLogo;
        private NumKeyBoard numKeyBoard1;
        /// <summary>
        /// Ticks every 1000 ms and pulls this window to the foreground by its title. It is stopped
        /// while this form opens several of its modal dialogs so they are not pushed behind, and
        /// stopped for good in FrmMain_FormClosing.
        /// </summary>
        private System.Windows.Forms.Timer tmrForeWindow;
        private PictureBox picClose;
        private PictureBox picKB;
        private PictureBox pbxVoice;

        #endregion

        /// <summary>
        /// Stores the request and result object and lays out the window. Any interface_type other
        /// than 0 hides and minimizes the form, because those modes run from FrmMain_Load without
        /// asking for input. btnGoPay is moved onto btnGoQueryOrder's spot so the two buttons can
        /// swap in place. Errors in that block are shown and construction continues.
        /// </summary>
        public FrmMain(AlipayV2PayInfo inpayinfo, Ali2ReturnToProduct inrt)
        {
            this.InitializeComponent();
            this.payinfo = inpayinfo;
            this.RT = inrt;
            try
            {
                // Copied into GParam so code that reads only GParam knows the mode, such as the
                // catch block of FrmMain_Load when it decides whether to show a message box.
                GParam.interface_type = this.payinfo.interface_type;
                if (GParam.interface_type != 0)
                {
                    this.Visible = false;
                    this.WindowState = FormWindowState.Minimized;
                }
                this.btnGoPay.Location = this.btnGoQueryOrder.Location;
                this.btnGoPay.Visible = false;
            }
            catch (Exception exception)
            {
                MU.ShowOK_top("FrmMain:" + exception.Message);
            }
            // A height of 133 (0x85) ends above lblMessage, which sits at y 113 with a height of
            // 58 (bottom 171), so only the header and barcode row show until a message makes the
            // form taller.
            this.Height = 0x85;
            this.StartPosition = FormStartPosition.Manual;
            // Half of the free working-area width, rounded through "F0" to a whole pixel. For a
            // 400-wide form on a 1920-wide working area, Left = (1920 − 400) / 2 = 760, and the
            // shift below makes it 910. StartPosition is set to Manual first, otherwise the
            // designer's CenterScreen would override this position.
            this.Left = int.Parse((((decimal) (Screen.PrimaryScreen.WorkingArea.Width - base.Width)) / 2M).ToString("F0"));
            this.Top = int.Parse((((decimal) (Screen.PrimaryScreen.WorkingArea.Height - base.Height)) / 2M).ToString("F0"));
            base.Left += 150;
        }

        /// <summary>
        /// Shared exit path for the close picture, the cancel picture and Escape. When
        /// GParam._MainEscCfm is "1" it first asks for confirmation, with the foreground timer
        /// stopped so the box stays on top. A No answer restarts the timer and leaves the form
        /// open. Otherwise the operation is marked cancelled and EnvExit records tradeflag 0 and
        /// closes.
        /// </summary>
        protected virtual void btnEsc_Click(object sender, EventArgs e)
        {
            if (GParam._MainEscCfm == "1")
            {
                this.tmrForeWindow.Stop();
                Thread.Sleep(0x1e);
                FrmMessageBox box = new FrmMessageBox("是否退出？", "确定", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);
                if (box.ShowDialog() == DialogResult.No)
                {
                    this.tmrForeWindow.Start();
                    return;
                }
            }
            this._isCancel = true;
            // DialogResult is set before EnvExit closes the form, so a caller using ShowDialog
            // sees Cancel.
            base.DialogResult = DialogResult.Cancel;
            this.EnvExit();
        }

        /// <summary>
        /// Returns from the query layout to the barcode layout. It restores the 133-pixel height
        /// and 400 width, hides the query panel and the message, and focuses the barcode box.
        /// Because FrmMain_KeyDown routes Enter by pnlBarcode.Visible, the next Enter goes to
        /// btnOk_Click again.
        /// </summary>
        private void btnGoPay_Click(object sender, EventArgs e)
        {
            this.lblMessage.Visible = false;
            this.Height = 0x85;
            base.Width = 400;
            this.lblMessage.Location = new Point(0x18, 110);
            this.pnlBarcode.Visible = true;
            this.pnlQueryOrder.Visible = false;
            this.txtBarCode.Focus();
            this.lblMessage.Text = "";
            this.btnGoQueryOrder.Visible = true;
            this.btnGoPay.Visible = false;
        }

        /// <summary>
        /// Hides this form and runs FrmVerification modally with the same request and result
        /// object. An OK result closes this form with base.Close, not through EnvExit, so tradeflag
        /// is not set here. Any other result brings this window back to the foreground by its title
        /// and refocuses the barcode box.
        /// </summary>
        private void btnGoQueryOrder_Click(object sender, EventArgs e)
        {
            this.tmrForeWindow.Stop();
            base.Visible = false;
            FrmVerification verification = new FrmVerification(this.payinfo,RT);
            verification.ShowDialog();
            base.Visible = true;
            this.tmrForeWindow.Start();
            if (verification.DialogResult == DialogResult.OK)
            {
                base.Close();
            }
            else
            {
                IntPtr window = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(window);
                this.txtBarCode.Focus();
            }
        }

        /// <summary>
        /// Validates and submits one barcode pay or refund. Checks run in this order: server_ip,
        /// app_id, the auth code (required only for a sale), then the amount. Each failure writes
        /// lblMessage and returns without sending anything.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.lblMessage.Visible = false;
            // The operation type is written to both GParam and RT; EnvExit later copies the GParam
            // value into RT again.
            GParam._curPayCliOperType = PayClientOperType.Common;
            RT.PayClientOperType = PayClientOperType.Common;
            if (string.IsNullOrEmpty(this.payinfo.server_ip))
            {
                this.lblMessage.Text = "服务地址未设置，付款失败！";
                this.lblMessage.Visible = true;
            }
            else if (string.IsNullOrEmpty(this.payinfo.app_id))
            {
                this.lblMessage.Text = "app_id未设置，付款失败！";
                this.lblMessage.Visible = true;
            }
            else
            {
                bool isSale = true;
                // Only sell_way "B" (trimmed, in any case) means a refund; every other value,
                // including empty, is treated as a sale.
                if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "B"))
                {
                    isSale = false;
                }
                string authCode = this.txtBarCode.Text.Trim();
                if (isSale && string.IsNullOrEmpty(authCode))
                {
                    this.lblMessage.Text = "手机条码不能为空！";
                    this.lblMessage.Visible = true;
                    this.txtBarCode.Focus();
                    this.txtBarCode.SelectAll();
                }
                else
                {
                    // When HadQj reports a match (logged as full-width input), the text returned
                    // by ToBj replaces authCode before it is sent.
                    if (MU.HadQj(authCode))
                    {
                        GLog.WLog("有全角");
                        authCode = MU.ToBj(authCode);
                    }
                    this._returnMoney = SIString.TryDec(this.payinfo.total_amount);
                    // A sale needs an amount above 0, while a refund only needs it to be non-zero,
                    // so a negative refund amount passes, e.g. "-5" is accepted for sell_way B but
                    // rejected for a sale.
                    if (isSale && (this._returnMoney <= 0M))
                    {
                        this.lblMessage.Text = "销售付款金额不能小于等于0";
                        this.lblMessage.Visible = true;
                    }
                    else if (!isSale && (this._returnMoney == 0M))
                    {
                        this.lblMessage.Text = "退货金额不能等于0";
                        this.lblMessage.Visible = true;
                    }
                    else
                    {
                        try
                        {
                            // One generated number becomes out_trade_no for a sale or
                            // out_request_no for a refund; see MakeOutTradeNo for its layout.
                            string outTradeNo = this.MakeOutTradeNo(this.payinfo);
                            this.payinfo.auth_code = authCode;
                            if (isSale)
                            {
                                this.payinfo.out_trade_no = outTradeNo;
                            }
                            else
                            {
                                this.payinfo.out_request_no = outTradeNo;
                            }
                            // The shallow copy is taken after the number and the auth code are
                            // set, so _copyPay carries both into FrmWaitWx.
                            this._copyPay = this.payinfo.ShallowCopy();
                            // Blocks Escape and further Enter presses while the modal pay or
                            // refund dialog is open.
                            this.isBusy = true;
                            if (isSale)
                            {
                                BarCodePay(this.payinfo, this._copyPay);
                            }
                            else
                            {
                                BarCodeReturn(this.payinfo, this._copyPay);
                            }
                        }
                        catch (Exception exception)
                        {
                            GLog.WLog("btnok:" + exception.Message);
                            MU.ShowOK_top(exception.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Posts the whole copyPay as JSON to the AlipayV2pay endpoint at payinfo.server_ip and
        /// GParam.serverPort, and keeps the raw reply in strRst without parsing it.
        /// </summary>
        private void CreateTrans(AlipayV2PayInfo copyPay)
        {
            GLog.WLog("进入CreateTrans");
            string request_data = JsonConvert.SerializeObject(copyPay);
            string ipv4str = this.payinfo.server_ip;
            string requestUrl = "http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2pay";
            GLog.WLog("创建交易，通讯开始");
            this.strRst = MU.HttpReq(requestUrl, request_data);
            GLog.WLog("创建交易，通讯结束:" + this.strRst);
        }

        /// <summary>
        /// Manual order check from the query panel, reached by Enter while the barcode panel is
        /// hidden. FrmWaitWx runs a payquery on a MakeModel copy and closes itself after querying.
        /// Success exits with tradeflag 1. Otherwise any returned message is shown in a 240-high
        /// form, and a manual cancel in the dialog exits with tradeflag 0. Exceptions only show
        /// their message.
        /// </summary>
        private void CheckOder()
        {
            GParam._curPayCliOperType = PayClientOperType.QueryOrder;
            RT.PayClientOperType = PayClientOperType.QueryOrder;
            this.lblMessage.Visible = false;
            if (string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()) && string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
            {
                this.lblMessage.Visible = true;
                this.lblMessage.Text = "商户单号或交易单号不能为空！仅用输入其中一个即可";
            }
            else
            {
                try
                {
                    // Set on payinfo, so the flag also travels in the MakeModel copy built below.
                    this.payinfo.evmetor_is_checkorder = "1";
                    if (!string.IsNullOrEmpty(this.txtOutTradeNo.Text.Trim()))
                    {
                        this.payinfo.out_trade_no = this.txtOutTradeNo.Text.Trim();
                    }
                    // When both numbers are entered, the trade number wins because out_trade_no is
                    // cleared; e.g. entering both sends only trade_no.
                    if (!string.IsNullOrEmpty(this.txtTradeNo.Text.Trim()))
                    {
                        this.payinfo.trade_no = this.txtTradeNo.Text.Trim();
                        this.payinfo.out_trade_no = string.Empty;
                    }
                    GLog.WLog(string.Format("手工核销，商户单号：{0} ,交易单号：{1}", this.payinfo.out_trade_no ?? "", this.payinfo.trade_no ?? ""));
                    this._copyPay = FrmMain.MakeModel(this.payinfo);
                    // This form gives up TopMost so the dialog, which is set TopMost, can sit
                    // above it. It is restored once the dialog closes.
                    TopMost = false;
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, RT);
                    wx.TopMost = true;
                    wx.QueryThenCloseWin = true;
                    wx.ShowDialog();
                    TopMost = true;
                    if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                    {
                        this._isCancel = false;
                        this.EnvExit();
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                        {
                            this.lblMessage.Visible = true;
                            this.lblMessage.Text = wx.LabelReturnMsg;
                        }
                        this.Height = 240;
                        this.lblMessage.Location = new Point(0x53, 170);
                        if (wx.ManualCancel)
                        {
                            this._isCancel = true;
                            this.EnvExit();
                        }
                    }
                }
                catch (Exception exception)
                {
                    this.lblMessage.Visible = true;
                    this.lblMessage.Text = exception.Message;
                }
            }
        }

        /// <summary>
        /// Builds the request actually sent to the pay server. An empty timeout_express on the
        /// caller's payinfo first defaults to "1h" for interface_type 2 and "1m" otherwise, then
        /// payinfo is shallow-copied. Seven values joined by "[sp]" go to RsaHelper.GetEnc, whose
        /// output becomes request_data, while GetVer's output becomes version. The copy then has
        /// those plain fields cleared. The caller's auth_code is set to null as a side effect, so a
        /// later call on the same payinfo joins an empty auth code.
        /// </summary>
        public static AlipayV2PayInfo MakeModel(AlipayV2PayInfo payinfo)
        {
            if (string.IsNullOrEmpty(payinfo.timeout_express) || string.IsNullOrEmpty(payinfo.timeout_express.Trim()))
            {
                if (payinfo.interface_type == 2)
                {
                    payinfo.timeout_express = "1h";
                }
                else
                {
                    payinfo.timeout_express = "1m";
                }
            }
            // Null key parts become empty strings. Null fields also join as empty through
            // string.Concat, so the string always has seven slots, e.g. "a1[sp][sp]9.90[sp]…" when
            // store_id is null.
            string str = payinfo.privite_key_str_p1 ?? "";
            string str2 = payinfo.alipay_publick_key_str_p1 ?? "";
            AlipayV2PayInfo info = payinfo.ShallowCopy();
            // One builder of capacity 2000 (0x7d0) is passed to both RsaHelper calls with 2000 as
            // the size argument, and its text is read right after each call.
            StringBuilder sb = new StringBuilder(0x7d0);
            string s = "[sp]";
            string inStr = string.Concat(new object[] { payinfo.app_id, s, payinfo.store_id, s, payinfo.total_amount, s, payinfo.trade_no, s, str, s, str2, s, payinfo.auth_code });
            RsaHelper.GetVer(sb, 0x7d0);
            info.version = sb.ToString();
            RsaHelper.GetEnc(inStr, sb, 0x7d0);
            info.request_data = sb.ToString();
            // The clearing happens after inStr and request_data are built, so the values are
            // already in the joined string before they disappear from both objects.
            payinfo.auth_code = null;
            info.auth_code = "";
            info.app_id = null;
            info.store_id = null;
            info.total_amount = null;
            info.trade_no = null;
            info.server_ip = null;
            info.privite_key_str = null;
            info.privite_key_str_p1 = null;
            info.alipay_publick_key_str = null;
            info.alipay_publick_key_str_p1 = null;
            return info;
        }

        /// <summary>
        /// Renders qr_code as "&lt;theFileName&gt;.jpg" in an ali_qrcode folder beside the
        /// executing assembly and returns that path in fileFullName. The path is returned even when
        /// nothing is written: an existing file is kept as it is, and an empty qr_code produces no
        /// file. Called for interface_type 4 from FrmMain_Load and from ScanBarCodePay.
        /// </summary>
        public static void GenQrCodeFromUrl(string qr_code, string theFileName, out string fileFullName)
        {
            string dirName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
            fileFullName = "";
            string imageFileName = theFileName + ".jpg";
            GLog.WLog("filename;" + imageFileName);
            string path = Path.Combine(dirName, "ali_qrcode");
            GLog.WLog("filepath;" + path);
            string imagePath = Path.Combine(path, imageFileName);
            fileFullName = imagePath;
            GLog.WLog("fFullName;" + imagePath);
            if (!File.Exists(imagePath) && !string.IsNullOrEmpty(qr_code))
            {
                GLog.WLog("qr_code 不为空;");
                QRCodeEncoder encoder = new QRCodeEncoder
                {
                    QRCodeEncodeMode = QRCodeEncoder.ENCODE_MODE.BYTE,
                    QRCodeScale = 4,
                    QRCodeVersion = 8,
                    QRCodeErrorCorrect = QRCodeEncoder.ERROR_CORRECTION.M
                };
                Image image = encoder.Encode(qr_code);
                try
                {
                    // A failure to create the folder is swallowed here; the FileStream below then
                    // throws its own exception to the caller.
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }
                catch
                {
                }
                // This point is reached only when the file did not exist, so OpenOrCreate always
                // starts an empty file. The using block disposes the encoded image after saving.
                using (image)
                using (FileStream stream = new FileStream(imagePath, FileMode.OpenOrCreate, FileAccess.Write))
                {
                    image.Save(stream, ImageFormat.Jpeg);
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form whichever control has focus. F1 and F2
        /// switch layouts only when payinfo.EnableQueryOrderBtn is 1, and F7 works only while the
        /// voice icon is visible.
        /// </summary>
        private void FrmMain_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    GLog.WLog("主窗口ESC被按下");
                    if (!this.isBusy)
                    {
                        GLog.WLog("主窗口isBusy pass");
                        this.btnEsc_Click(sender, e);
                    }
                    break;

                case Keys.Return:
                    if (this.pnlBarcode.Visible)
                    {
                        if (!this.isBusy)
                        {
                            this.btnOk_Click(sender, e);
                            // btnOk_Click sets isBusy before its modal dialog; clearing it after
                            // the call returns re-enables Escape and the next Enter.
                            this.isBusy = false;
                        }
                    }
                    else
                    {
                        this.CheckOder();
                    }
                    break;

                case Keys.F2:
                    if (this.payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoQueryOrder_Click(null, null);
                    }
                    break;

                case Keys.F1:
                    if (this.payinfo.EnableQueryOrderBtn == 1)
                    {
                        this.btnGoPay_Click(null, null);
                    }
                    break;

                case Keys.F7:
                    if (this.pbxVoice.Visible)
                    {
                        this.pbxVoice_Click(null, null);
                    }
                    break;
            }
        }

        /// <summary>
        /// Dispatches on interface_type. Type 4 only writes the QR image and exits; 0 runs the
        /// interactive barcode flow; 2 precreates a QR trade. Types 3, 5, 6, 7, 9 and 11 query,
        /// cancel, pay, download a bill, close or refund without UI, and each is followed by
        /// EnvExit. Other values take no action. An empty app_id ends the application for every
        /// mode except 4, which is handled first. Exceptions are logged, shown only outside mode 0,
        /// and end the application.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            try
            {
                Random random = new Random();
                // Appends the file version and a random number from 1111 to 9998 (Random.Next's
                // upper bound 0x270f is exclusive) to the title. The foreground timer and other
                // calls find this window with FindWindow by that exact title, so the suffix makes
                // two open instances unlikely to share one.
                base.Text = base.Text + " [程序：" + GetAppVer() + "]" + random.Next(0x457, 0x270f).ToString();
                GLog.WLog("FrmMain_Load   this.Text:" + base.Text);
                if (this.payinfo.interface_type == 4)
                {
                    string str;
                    // The image is named after out_trade_no. Its path goes to RT and the form
                    // exits as a success without any network call.
                    GenQrCodeFromUrl(this.payinfo.qr_code, this.payinfo.out_trade_no, out str);
                    this.RT.qr_code_img_full_name = str;
                    this._isCancel = false;
                    this.EnvExit();
                }
                else if (string.IsNullOrEmpty(this.payinfo.app_id) || string.IsNullOrEmpty(this.payinfo.app_id.Trim()))
                {
                    MessageBox.Show("app_id参数为空！");
                    Application.Exit();
                }
                else
                {
                    // app_id is written to the log only when a logPtn.txt file exists in the
                    // startup folder.
                    if (System.IO.File.Exists(Path.Combine(Application.StartupPath, "logPtn.txt")))
                    {
                        GLog.WLog("app_id:" + this.payinfo.app_id);
                    }
                    if (GParam.EnableQueryOrderBtn == "1")
                    {
                        this.btnGoQueryOrder.Visible = true;
                    }
                    #region interface_type0
                    if (this.payinfo.interface_type == 0)
                    {
                        LoadEnableVoiceImg();
                        // MU.CheckAndSetupCA is queued on the thread pool, so loading does not
                        // wait for it.
                        ThreadPool.QueueUserWorkItem(new WaitCallback(MU.CheckAndSetupCA)); 
                        if (string.IsNullOrEmpty(this.payinfo.sell_way) || string.IsNullOrEmpty(this.payinfo.sell_way.Trim()))
                        {
                            GLog.WLog("参数sell_way为空。");
                            MU.ShowOK_top("参数sell_way为空。");
                            Application.Exit();
                        }
                        else
                        {
                            // For sell_way "A", BarcodeAutoEnter "1" submits payinfo.auth_code at
                            // once as if it had been scanned; otherwise a leftover last-query
                            // record is checked.
                            if (this.payinfo.sell_way.Trim().ToUpper() == "A")
                            {
                                if ("1" == this.payinfo.BarcodeAutoEnter)
                                {
                                    this.txtBarCode.Text = this.payinfo.auth_code;
                                    this.btnOk_Click(sender, e);
                                    this.isBusy = false;
                                }
                                else
                                {
                                    //读取
                                    if (System.IO.File.Exists(GParam.LastQueryOrderIniFname))
                                    {
                                        // Reads the last unfinished query record. It is offered
                                        // for resuming only when its flow_no matches this
                                        // request's flow_no (trimmed, case-insensitive) and its
                                        // amount equals total_amount as a decimal, e.g. "12.5"
                                        // matches "12.50". A mismatch deletes the file, while a
                                        // match answered No keeps it and continues to a normal
                                        // scan.
                                        string retOutTradeNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "out_trade_no", "", GParam.LastQueryOrderIniFname);
                                        string retFlowNo = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "flow_no", "", GParam.LastQueryOrderIniFname);
                                        string retMoney = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "total_amount", "", GParam.LastQueryOrderIniFname);
                                        GLog.WLog("有未完成的查询单据:flow_no:" + retFlowNo + " 金额：" + retMoney);
                                        if (retFlowNo.Trim().ToLower() == this.payinfo.flow_no.Trim().ToLower() && SIString.TryDec(retMoney) == SIString.TryDec(this.payinfo.total_amount))
                                        {
                                            GLog.WLog("当前传入的flow_no和金额与最后的查询单据匹配");
                                            string content = string.Format("有一笔未完成的{0}交易，\r\n商户单号{1},流水号{2},金额{3},\r\n是否继续查询交易状态来完成此单？\r\n是：继续查询交易状态，完成此单（建议）。\r\n否：进行新的{0}交易。", new object[] { GParam._payWayName, retOutTradeNo, retFlowNo, retMoney });
                                            FrmMessageBox box = new FrmMessageBox(content, "确定", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                                            DialogResult result = box.ShowDialog();
                                            GLog.WLog(string.Format("当前对话内容是：\r\n{0} \r\n收银员的选择是：{1}", content, result.ToString()));
                                            if (result == DialogResult.Yes)
                                            {
                                                GLog.WLog("转入查询逻辑");
                                                // The query targets the earlier trade through the
                                                // stored out_trade_no; _copyPay is still the empty
                                                // instance at this point.
                                                this.payinfo.out_trade_no = retOutTradeNo;
                                                this.TopMost = false;
                                                FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.payquery, RT);
                                                wx.TopMost = true;
                                                wx.ShowDialog();
                                                this.TopMost = true;
                                                if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                                                {
                                                    this._isCancel = false;
                                                    this.EnvExit();
                                                }
                                                else
                                                {
                                                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                                                    {
                                                        this.lblMessage.Visible = true;
                                                        this.lblMessage.Text = wx.LabelReturnMsg;
                                                    }
                                                    // Grows the form to at least 183 (0xb7) so
                                                    // lblMessage, whose bottom is at 171, becomes
                                                    // visible.
                                                    if (this.Height < 0xb7)
                                                    {
                                                        this.Height = 0xb7;
                                                    }
                                                    if (wx.ManualCancel)
                                                    {
                                                        this._isCancel = true;
                                                        this.EnvExit();
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Logs the current flow_no, the amount and the file
                                            // name before deleting the mismatching record.
                                            GLog.WLog(string.Format("传入的flow_no {0}和金额{1}与最后的查询单据对不上，准备删除：", this.payinfo.flow_no ?? "", this.payinfo.total_amount ?? "") + GParam.LastQueryOrderIniFname);
                                            System.IO.File.Delete(GParam.LastQueryOrderIniFname);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Any sell_way other than "A": the barcode box is disabled and
                                // btnOk_Click runs at once. With "B" that is a refund, which needs
                                // no auth code.
                                this.txtBarCode.Enabled = false;
                                this.btnOk_Click(sender, e);
                            }
                        }
                    }
                    #endregion
                    else
                    {
                        if (this.payinfo.interface_type == 2)
                        {
                            this.ScanBarCodePay();
                        }
                        else
                        {
                            if (this.payinfo.interface_type == 3)
                            {
                                this.TransQuery();
                                this.EnvExit();
                            }
                            else
                            {
                                if (this.payinfo.interface_type == 5)
                                {
                                    this.TransCancel();
                                    this.EnvExit();
                                }
                                else
                                {
                                    if (this.payinfo.interface_type == 6)
                                    {
                                        this.CreatePayOnly();
                                        this.EnvExit();
                                    }
                                    else
                                    {
                                        if (this.payinfo.interface_type == 7)
                                        {
                                            // The bill download request is sent with out_trade_no
                                            // emptied and the amount set to "0".
                                            this.payinfo.out_trade_no = "";
                                            this.payinfo.total_amount = "0";
                                            this.DownloadBill();
                                            this.EnvExit();
                                        }
                                        else
                                        {
                                            if (this.payinfo.interface_type == 9)
                                            {
                                                this.TransClose();
                                                this.EnvExit();
                                            }
                                            else
                                            {
                                                if (this.payinfo.interface_type == 11)
                                                {
                                                    this.RefundNoUI();
                                                    this.EnvExit();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                string message = "load:" + exception.Message;
                GLog.WLog(message);
                // The message box is shown only outside mode 0, based on the GParam copy made in
                // the constructor; in every mode the application then exits.
                if (GParam.interface_type != 0)
                {
                    MU.ShowOK_top(message);
                }
                Application.Exit();
            }
        }

        /// <summary>
        /// Runs once the window is visible. It starts the voice check in the background, optionally
        /// maximizes the form and centres pnlMain, then makes the form topmost and foreground,
        /// focuses the barcode box and starts the foreground timer. An interactive sale with
        /// TestBeforePay 1 first runs a network test dialog and closes the form if the test fails,
        /// then CheckHosts runs. Exceptions are only logged.
        /// </summary>
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    //用于判断是否出现语音选择框绘制发音
                    ThreadPool.QueueUserWorkItem(new WaitCallback(CheckVoice));
                }
                catch (Exception)
                {
                    this.pbxVoice.Visible = false;
                }
                if (!string.IsNullOrEmpty(GParam.WindowMax) && (GParam.WindowMax == "1"))
                {
                    this.WindowState = FormWindowState.Maximized;
                    int width = base.Width;
                    int height = base.Height;
                    // Centres pnlMain (108 by 32) in the maximized form. For a 1920 by 1080 form,
                    // x = (1920 − 108) / 2 = 906 and y = (1080 − 32) / 2 = 524.
                    int x = int.Parse((((decimal) (width - this.pnlMain.Width)) / 2M).ToString("F0"));
                    int y = int.Parse((((decimal) (height - this.pnlMain.Height)) / 2M).ToString("F0"));
                    this.pnlMain.Location = new Point(x, y);
                }
                base.TopMost = true;
                IntPtr window = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(window);
                this.txtBarCode.Focus();
                this.tmrForeWindow.Start();

                #region 检查网络
                if (this.payinfo.interface_type == 0 && this.payinfo.TestBeforePay == 1 && !string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.ToUpper() == "A"))
                {
                    FrmWaitWx wx = new FrmWaitWx(this.payinfo, this._copyPay, MyTradeType.testbeforepay, RT) {
                        TopMost = true
                    };
                    wx.ShowDialog();
                    // A failed test closes the form with base.Close directly rather than through
                    // EnvExit.
                    if (!wx.NetTestRst)
                    {
                        MU.ShowOK_top("网络检查未通过！");
                        base.Close();
                    }
                }
                this.CheckHosts();
                #endregion

                GLog.WLog("窗口已显示，等待扫码。");
            }
            catch (Exception exception)
            {
                GLog.WLog("FrmMain_Shown:" + exception.Message);
            }
        }

        /// <summary>
        /// Opens FrmVoiceSelect with TopMost off and the timer paused so the dialog is not covered.
        /// Afterwards it reloads the icon and GParam.EnableVoice from the ini file. Any error is
        /// ignored.
        /// </summary>
        private void pbxVoice_Click(object sender, EventArgs e)
        {
            try
            {
                TopMost = false;
                tmrForeWindow.Stop();
                FrmVoiceSelect frm = new FrmVoiceSelect();
                frm.ShowDialog();
                TopMost = true;
                tmrForeWindow.Start();
                LoadEnableVoiceImg();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Click handler of pbxKbCancel (wired in InitializeComponent); it uses the same busy guard
        /// as the Escape key.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            GLog.WLog("主窗口'取消'被按下");
            if (!this.isBusy)
            {
                GLog.WLog("主窗口isBusy pass");
                this.btnEsc_Click(sender, e);
            }
        }

        /// <summary>
        /// Runs FrmWaitWx with MyTradeType.pay while this form drops TopMost and pauses its timer.
        /// Afterwards it clears and refocuses the barcode box and re-foregrounds itself, ready for
        /// a rescan. A trade_status of zero counts as paid: the amount in RT.total_amount_s is
        /// spoken when GParam.EnableVoice is set, and the form exits as a success. Otherwise the
        /// form stays open for another scan unless the cashier cancelled in the dialog.
        /// </summary>
        public void BarCodePay(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_trade_no))
                {
                    GLog.WLog(" 商户单号：" + payinfo.out_trade_no);
                }
                base.TopMost = false;
                this.tmrForeWindow.Stop();
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.pay, RT);
                wx.TopMost = true;
                wx.ShowDialog();
                base.TopMost = true;
                this.tmrForeWindow.Start();
                this.txtBarCode.Clear();
                this.txtBarCode.Focus();
                GLog.WLog("重新顶置本窗口");
                IntPtr window = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(window);
                if (wx.trade_status == 0)
                {
                    this._isCancel = false;
                    if (GParam.EnableVoice)
                    {
                        Speech2("ALI", RT.total_amount_s);
                    }
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    // For TRADE_CLOSED a fixed hint replaces whatever message the dialog returned.
                    if (wx.trade_status == alipayv2_trade_state.TRADE_CLOSED)
                    {
                        this.lblMessage.Text = "交易已关闭，顾客未付款。若要收款，请重新扫码！(若顾客未绑定银行卡，请顾客先绑定银行卡再付款。)";
                    }
                    if (this.Height < 0xb7)
                    {
                        this.Height = 0xb7;
                    }
                    if (wx.ManualCancel)
                    {
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("barcodepay:" + exception.Message);
            }
        }

        /// <summary>
        /// Runs FrmWaitWx with MyTradeType.refund. Unlike BarCodePay, any result other than
        /// TRADE_SUCCESS shows the returned message, sets a 198-pixel height (0xc6) and exits with
        /// tradeflag 0, so a failed refund ends the form instead of allowing a retry.
        /// </summary>
        public void BarCodeReturn(AlipayV2PayInfo payinfo, AlipayV2PayInfo copyPay)
        {
            try
            {
                if (!string.IsNullOrEmpty(payinfo.out_request_no))
                {
                    if (!string.IsNullOrEmpty(payinfo.trade_no))
                    {
                        GLog.WLog("商户退款单号：" + payinfo.out_request_no + " trade_no：" + payinfo.trade_no);
                    }
                }
                base.TopMost = false;
                this.tmrForeWindow.Stop();
                FrmWaitWx wx = new FrmWaitWx(payinfo, this._copyPay, MyTradeType.refund, RT);
                wx.TopMost = true;
                wx.ShowDialog();
                base.TopMost = true;
                this.tmrForeWindow.Start();
                if (wx.trade_status == alipayv2_trade_state.TRADE_SUCCESS)
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
                else
                {
                    if (!string.IsNullOrEmpty(wx.LabelReturnMsg))
                    {
                        this.lblMessage.Visible = true;
                        this.lblMessage.Text = wx.LabelReturnMsg;
                    }
                    this.Height = 0xc6;
                    this._isCancel = true;
                    this.EnvExit();
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("barcodereturn:" + exception.Message);
            }
        }

        /// <summary>
        /// Writes the outcome into RT and closes the form. _isCancel true gives tradeflag 0. False
        /// gives 1 and copies auth_code for sell_way "A" or _refund_id for any other sell_way, and
        /// fills RT.out_trade_no from payinfo only when RT has none yet. The finally block closes
        /// the form even when copying throws, after the error has been logged and shown.
        /// </summary>
        public void EnvExit()
        {
            try
            {
                if (this._isCancel)
                {
                    RT.tradeflag = 0;
                    GLog.WLog("tradeflag：0");
                }
                else
                {
                    RT.tradeflag = 1;
                    GLog.WLog("tradeflag：1");
                    if (!string.IsNullOrEmpty(this.payinfo.sell_way) && (this.payinfo.sell_way.Trim().ToUpper() == "A"))
                    {
                        if (!string.IsNullOrEmpty(this.payinfo.auth_code))
                        {
                            RT.auth_code = this.payinfo.auth_code;
                        }
                    }
                    else if (!string.IsNullOrEmpty(this._refund_id))
                    {
                        RT.refund_id = this._refund_id;
                    }
                    if (string.IsNullOrEmpty(RT.out_trade_no) && !string.IsNullOrEmpty(this.payinfo.out_trade_no))
                    {
                        RT.out_trade_no = this.payinfo.out_trade_no;
                    }
                }
                // Takes the operation type last set by btnOk_Click or CheckOder, whether or not
                // the operation succeeded.
                RT.PayClientOperType = GParam._curPayCliOperType;
            }
            catch (Exception exception)
            {
                string content = "EnvExit时异常：" + exception.Message;
                GLog.WLog(content);
                MU.ShowOK_top(content);
            }
            finally
            {
                GLog.WLog("EnvExit");
                base.Close();
            }
        }

        /// <summary>
        /// Stops the foreground timer so no tick tries to raise a window that is closing.
        /// </summary>
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.tmrForeWindow.Stop();
        }

        public static string GetAppVer()
        {
            string str = "1.0.0.0";
            try
            {
                object[] customAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (customAttributes.Length > 0)
                {
                    str = ((AssemblyFileVersionAttribute) customAttributes[0]).Version;
                }
            }
            catch
            {
            }
            return str;
        }

        /// <summary>
        /// Swallows message number 0xa1 when its WParam is 2, so that message never reaches the
        /// base handler; every other message is processed normally.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0xa1)
            {
                if (m.WParam.ToInt32() == 2)
                {
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Mode 3: queries one trade through the API at GParam.ApiSchema and ApiMainUrl instead of
        /// the local pay server. auth_code and goods_detail are dropped, and default-valued
        /// properties are left out of the JSON. When a query response is present, its code and
        /// messages go to RT. For code 10000 the trade numbers are copied too, and TRADE_SUCCESS
        /// also copies the amounts and payment date before exiting as a success.
        /// </summary>
        public void TransQuery()
        {
            GLog.WLog("TransQuery - out trade no:" + (this.payinfo.out_trade_no ?? "") + "  trade no:" + (this.payinfo.trade_no ?? ""));
            JsonSerializerSettings settings = new JsonSerializerSettings {
                DefaultValueHandling = DefaultValueHandling.Ignore
            };
            string requestUrl = GParam.ApiSchema + "://" + GParam.ApiMainUrl + "/api/v2tradeQuery";
            // Each token is a prefix plus the first 16 (RA, RB) or 15 (K, V) hex digits of a fresh
            // GUID in "N" format, giving 18- and 16-character strings.
            string newGuidA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
            string random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
            string k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
            string v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
            f_req_rsp_model requestTrans = new f_req_rsp_model {
                k = k,
                v = v,
                r = newGuidA,
                random_str_b = random_str_b
            };
            AlipayV2PayInfo infov2 = AliV2Util.V2MakeModel(this.payinfo, requestTrans);
            infov2.auth_code = null;
            infov2.goods_detail = null;
            string request_data = JsonConvert.SerializeObject(infov2, settings);
            GLog.WLog("查询交易开始");
            DateTime now = DateTime.Now;
            // The third argument, 15, is passed to MU.HttpReq. The round trip is timed, and calls
            // of 6 seconds or more are logged a second time as slow.
            string strResult = MU.HttpReq(requestUrl, request_data, 15);
            double totalSeconds = (DateTime.Now - now).TotalSeconds;
            string elapsedText = " 耗时：" + totalSeconds.ToString("N2") + "秒";
            GLog.WLog("查询交易结束：" + elapsedText + " 。" + strResult);
            if (totalSeconds >= 6.0)
            {
                GLog.WLog("通讯耗时超过6秒" + elapsedText);
            }
            AlipayV2QueryResult result = JsonConvert.DeserializeObject<AlipayV2QueryResult>(strResult);
            if ((result != null) && (result.alipay_trade_query_response != null))
            {
                alipay_trade_query_response response = result.alipay_trade_query_response;
                RT.code = response.code;
                RT.msg = response.msg;
                RT.sub_code = response.sub_code;
                RT.sub_msg = response.sub_msg;
                if (!string.IsNullOrEmpty(response.code) && (response.code.Trim().ToUpper() == "10000"))
                {
                    RT.trade_no = response.trade_no;
                    RT.out_trade_no = response.out_trade_no;
                    // A missing or blank trade_status counts as WAIT_BUYER_PAY; RT.trade_status
                    // and GParam.trade_status are then left unchanged.
                    string tradeStatus = "WAIT_BUYER_PAY";
                    if (!string.IsNullOrEmpty(response.trade_status) && !string.IsNullOrEmpty(response.trade_status.Trim()))
                    {
                        tradeStatus = response.trade_status.Trim().ToUpper();
                        RT.trade_status = tradeStatus;
                        GParam.trade_status = tradeStatus;
                        GLog.WLog("PayExpProc,trade_state:" + tradeStatus);
                    }
                    if (tradeStatus == "TRADE_SUCCESS")
                    {
                        // The amounts go through ToString and decimal.Parse to land in RT's
                        // decimal fields.
                        RT.receipt_amount = decimal.Parse(response.receipt_amount.ToString());
                        RT.buyer_pay_amount = decimal.Parse(response.buyer_pay_amount.ToString());
                        RT.send_pay_date = response.send_pay_date;
                        RT.total_amount = response.total_amount;
                        this._isCancel = false;
                        this.EnvExit();
                    }
                }
            }
        }

        /// <summary>
        /// Posts copyPay as UTF-8 JSON to the AlipayV2cancel endpoint of the local pay server and
        /// returns the parsed reply. Web errors are not caught here; through TransCancel they reach
        /// the catch block in FrmMain_Load.
        /// </summary>
        public AlipayV2CancelResult CancelCore(AlipayV2PayInfo copyPay)
        {
            WebClient client = new WebClient();
            client.Headers["Content-Type"] = "application/json";
            client.Encoding = Encoding.UTF8;
            string request_data = JsonConvert.SerializeObject(copyPay);
            string ipv4str = this.payinfo.server_ip;
            string strRst = string.Empty;
            GLog.WLog("撤销交易开始");
            strRst = client.UploadString("http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2cancel", "POST", request_data);
            GLog.WLog("撤销交易结束：" + strRst);
            return JsonConvert.DeserializeObject<AlipayV2CancelResult>(strRst);
        }

        /// <summary>
        /// Mode 6: pays with the supplied auth code through /api/V2TradePay with no UI. The result
        /// goes both to RT and to the GParam.ResultIniFullName ini file. out_trade_no is generated
        /// unless cust_out_trade_no is "1", in which case the caller's number is kept. It does not
        /// call EnvExit itself: FrmMain_Load does, and tradeflag becomes 1 only when code 10000 has
        /// cleared _isCancel.
        /// </summary>
        private void CreatePayOnly()
        {
            try
            {
                if ("1" != this.payinfo.cust_out_trade_no)
                {
                    this.payinfo.out_trade_no = this.MakeOutTradeNo(this.payinfo);
                }
                GLog.WLog("商户单号：" + this.payinfo.out_trade_no);
                RT.out_trade_no = this.payinfo.out_trade_no;
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string requestUrl = GParam.ApiSchema + "://" + GParam.ApiMainUrl + "/api/V2TradePay";
                string newGuidA = "RA" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 0x10);
                string k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15);
                string v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15);
                f_req_rsp_model requestTrans = new f_req_rsp_model {
                    k = k,
                    v = v,
                    r = newGuidA,
                    random_str_b = random_str_b
                };
                AlipayV2PayInfo infov2 = AliV2Util.V2MakeModel(this.payinfo, requestTrans, MyTradeType.pay);
                string request_data = JsonConvert.SerializeObject(infov2, settings);
                GLog.WLog("创建交易，通讯开始");
                DateTime now = DateTime.Now;
                this.strRst = MU.HttpReq(requestUrl, request_data);
                DateTime t2 = DateTime.Now;
                double totalSeconds = (t2 - now).TotalSeconds;
                string elapsedText = " 耗时：" + totalSeconds.ToString("N2") + "秒";
                GLog.WLog("创建交易，通讯结束:" + elapsedText + " 。" + this.strRst);
                if (totalSeconds >= 6.0)
                {
                    GLog.WLog("通讯耗时超过6秒" + elapsedText);
                }
                AlipayV2PayResult payResult = JsonConvert.DeserializeObject<AlipayV2PayResult>(this.strRst);
                // A reply with code 10000 or 10003 must carry rsp_aes_data; without it an
                // exception sends the flow to the catch block, which reports "error".
                if (((payResult != null) && (payResult.alipay_trade_pay_response != null)) && (((payResult.alipay_trade_pay_response.code == "10000") || (payResult.alipay_trade_pay_response.code == "10003"))))
                {
                    if (string.IsNullOrEmpty(payResult.rsp_aes_data))
                    {
                        throw new Exception("缺少rsp_aes_data！");
                    }
                }
                if ((payResult != null) && !string.IsNullOrEmpty(payResult.rsp_aes_data))
                {
                    // The reply is decrypted with the k and v tokens generated for this request.
                    // The decrypted code replaces the plain response code, and both random strings
                    // must come back unchanged, otherwise an exception rejects the reply.
                    string rsp_aes_data = SPayApply_AES.Decrypt(payResult.rsp_aes_data, k, v);
                    rsp_aes_model model = null;
                    model = JsonConvert.DeserializeObject<rsp_aes_model>(rsp_aes_data);
                    if (!string.IsNullOrEmpty(model.code) && ((payResult != null) && (payResult.alipay_trade_pay_response != null)))
                    {
                        payResult.alipay_trade_pay_response.code = model.code;
                    }
                    if ((model != null) && (model.random_str_a != newGuidA))
                    {
                        throw new Exception("随机字符串A不相等！");
                    }
                    if ((model != null) && (model.random_str_b != random_str_b))
                    {
                        throw new Exception("随机字符串B不相等！");
                    }
                }
                alipay_trade_pay_response responsePay = payResult.alipay_trade_pay_response;
                if (!string.IsNullOrEmpty(responsePay.code))
                {
                    // Only non-empty fields are written, so empty ones add no key to the result
                    // ini.
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", responsePay.code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(responsePay.msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", responsePay.msg, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(responsePay.sub_code))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_code", responsePay.sub_code, GParam.ResultIniFullName);
                }
                if (!string.IsNullOrEmpty(responsePay.sub_msg))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "sub_msg", responsePay.sub_msg, GParam.ResultIniFullName);
                }
                RT.code = responsePay.code;
                RT.msg = responsePay.msg;
                RT.sub_code = responsePay.sub_code;
                RT.sub_msg = responsePay.sub_msg;
                // Only code 10000 copies the trade details into RT and clears _isCancel; every
                // other code leaves the operation reported as cancelled.
                if (responsePay.code.Trim().ToUpper() == "10000")
                {
                    if (!string.IsNullOrEmpty(responsePay.trade_no))
                    {
                        RT.trade_no = responsePay.trade_no;
                    }
                    RT.receipt_amount = responsePay.receipt_amount;
                    RT.buyer_pay_amount = responsePay.buyer_pay_amount;
                    RT.send_pay_date = responsePay.gmt_payment;
                    RT.total_amount = responsePay.total_amount;
                    this._isCancel = false;
                }
            }
            catch (Exception exception)
            {
                // Every failure reports code "error", except a WebException whose status is
                // neither ConnectFailure nor NameResolutionFailure, which reports "10003". For
                // example a Timeout status gives "10003", while a refused connection gives
                // "error". The exception message becomes msg in both places.
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "error", GParam.ResultIniFullName);
                RT.code = "error";
                if (exception is WebException)
                {
                    WebException w = (WebException) exception;
                    if ((w.Status != WebExceptionStatus.ConnectFailure) && (w.Status != WebExceptionStatus.NameResolutionFailure))
                    {
                        SIIniFile.SetLocalSysParam(GParam.IniSectionName, "code", "10003", GParam.ResultIniFullName);
                        RT.code = "10003";
                    }
                }
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "msg", exception.Message, GParam.ResultIniFullName);
                RT.msg = exception.Message;
                GLog.WLog("CreatePayOnly ex:" + MU.GED(exception));
            }
        }

        /// <summary>
        /// Mode 7: asks the AlipayV2billurl endpoint for a bill download URL using the MakeModel
        /// copy. Code 10000 records the URL and its length in the result ini, downloads the file,
        /// records its path in the ini and RT.bill_zip_fullname, and clears _isCancel. An
        /// exception's message is written under err_code instead.
        /// </summary>
        private void DownloadBill()
        {
            try
            {
                this._copyPay = FrmMain.MakeModel(this.payinfo);
                JsonSerializerSettings settings = new JsonSerializerSettings {
                    DefaultValueHandling = DefaultValueHandling.Ignore
                };
                string request_data = JsonConvert.SerializeObject(this._copyPay, settings);
                string ipv4str = this.payinfo.server_ip;
                string requestUrl = "http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2billurl";
                GLog.WLog(" 通讯开始");
                DateTime now = DateTime.Now;
                this.strRst = MU.HttpReq(requestUrl, request_data);
                DateTime t2 = DateTime.Now;
                double totalSeconds = (t2 - now).TotalSeconds;
                string elapsedText = " 耗时：" + totalSeconds.ToString("N2") + "秒";
                GLog.WLog(" 通讯结束:" + elapsedText + " 。" + this.strRst);
                if (totalSeconds >= 6.0)
                {
                    GLog.WLog("通讯耗时超过6秒" + elapsedText);
                }
                AlipayV2BillUrlResult billUrlResult = JsonConvert.DeserializeObject<AlipayV2BillUrlResult>(this.strRst);
                if (((billUrlResult != null) && (billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response != null)) && ((billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response.code != null) && (billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response.code == "10000")))
                {
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url", billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, GParam.ResultIniFullName);
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_download_url_len", billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url.Length.ToString(), GParam.ResultIniFullName);
                    string path = Path.Combine(Application.StartupPath, "Temp");
                    path = Path.Combine(path, "Ali2Bill");
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                    // The file is named after payinfo.bill_date, e.g.
                    // Temp\Ali2Bill\<bill_date>.zip under the startup folder, so a second download
                    // for the same date uses the same path.
                    string toFileName = Path.Combine(path, this.payinfo.bill_date + ".zip");
                    MU.DownLoadFile(billUrlResult.alipay_data_dataservice_bill_downloadurl_query_response.bill_download_url, toFileName);
                    SIIniFile.SetLocalSysParam(GParam.IniSectionName, "bill_zip_fullname", toFileName, GParam.ResultIniFullName);
                    RT.bill_zip_fullname = toFileName;
                    this._isCancel = false;
                }
            }
            catch (Exception exception)
            {
                SIIniFile.SetLocalSysParam(GParam.IniSectionName, "err_code", exception.Message, GParam.ResultIniFullName);
                GLog.WLog("down bill ex:" + MU.GED(exception));
            }
        }

        /// <summary>
        /// Splits a "[sp]"-delimited string into app_id, total_amount, trade_no and server_ip, in
        /// that order. For example "a1[sp]9.90[sp]t1[sp]h1" sets them to a1, 9.90, t1 and h1. Extra
        /// fields are ignored. With fewer than four fields, IndexOutOfRangeException is thrown
        /// after the earlier fields have been set.
        /// </summary>
        private void splitInput2014(string inputstr)
        {
            string[] separators = new string[] { "[sp]" };
            string[] fields = inputstr.Split(separators, StringSplitOptions.None);
            this.payinfo.app_id = fields[0];
            this.payinfo.total_amount = fields[1];
            this.payinfo.trade_no = fields[2];
            this.payinfo.server_ip = fields[3];
        }

        /// <summary>
        /// Reads newline-separated key=value lines and assigns app_id, total_amount, trade_no or
        /// server_ip by a case-insensitive prefix match through GetKValue. Later lines override
        /// earlier ones and unknown lines are skipped. Only "\n" is split on, so with "\r\n" line
        /// ends each value keeps a trailing "\r".
        /// </summary>
        private void splitInput2016(string inputstr)
        {
            string[] separators = new string[] { "\n" };
            string[] lines = inputstr.Split(separators, StringSplitOptions.None);
            foreach (string str in lines)
            {
                if (str.ToLower().StartsWith("app_id"))
                {
                    this.payinfo.app_id = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("total_amount"))
                {
                    this.payinfo.total_amount = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("trade_no"))
                {
                    this.payinfo.trade_no = this.GetKValue(str);
                }
                if (str.ToLower().StartsWith("server_ip"))
                {
                    this.payinfo.server_ip = this.GetKValue(str);
                }
            }
        }

        /// <summary>
        /// Returns the text after the last '=' in kv. A null, blank, '='-less or '='-terminated
        /// input gives an empty string. For example "app_id=abc" gives "abc", "k=a=b" gives "b",
        /// and both "k=" and "abc" give "". The value is not trimmed.
        /// </summary>
        private string GetKValue(string kv)
        {
            string str = string.Empty;
            if (string.IsNullOrEmpty(kv) || string.IsNullOrEmpty(kv.Trim()))
            {
                return str;
            }
            if (kv.Contains("="))
            {
                if (kv.Length == kv.LastIndexOf("=") + 1)
                {
                    return str;
                }
                str = kv.Substring(kv.LastIndexOf("=") + 1);
            }
            return str;
        }

        /// <summary>
        /// Mode 5: cancels through CancelCore with a MakeModel copy and copies the reply's code and
        /// messages into RT. retry_flag "Y" records a retry message in GParam and RT.cancel_err_msg
        /// without exiting here. Code 10000 exits as a success. Any other code records a failure
        /// text built from the non-empty code, msg, sub_code and sub_msg. FrmMain_Load calls
        /// EnvExit afterwards, so the non-success cases end with tradeflag 0.
        /// </summary>
        private void TransCancel()
        {
            AlipayV2PayInfo copyPay = FrmMain.MakeModel(this.payinfo);
            AlipayV2CancelResult result = this.CancelCore(copyPay);
            if ((result != null) && (result.alipay_trade_cancel_response != null))
            {
                alipay_trade_cancel_response response = result.alipay_trade_cancel_response;
                RT.code = response.code;
                RT.msg = response.msg;
                RT.sub_code = response.sub_code;
                RT.sub_msg = response.sub_msg;
                if (!string.IsNullOrEmpty(response.retry_flag) && (response.retry_flag.Trim().ToUpper() == "Y"))
                {
                    GParam.cancel_err_msg = "需要重试撤销";
                    RT.cancel_err_msg = "需要重试撤销";
                }
                else
                {
                    if (!string.IsNullOrEmpty(response.code) && (response.code.Trim().ToUpper() == "10000"))
                    {
                        this._isCancel = false;
                        this.EnvExit();
                    }
                    else
                    {
                        string str = "撤销失败：";
                        if (!string.IsNullOrEmpty(response.code))
                        {
                            str = str + " " + response.code;
                        }
                        if (!string.IsNullOrEmpty(response.msg))
                        {
                            str = str + " " + response.msg;
                        }
                        if (!string.IsNullOrEmpty(response.sub_code))
                        {
                            str = str + " " + response.sub_code;
                        }
                        if (!string.IsNullOrEmpty(response.sub_msg))
                        {
                            str = str + " " + response.sub_msg;
                        }
                        GParam.cancel_err_msg = str;
                        RT.cancel_err_msg = str;
                    }
                }
            }
        }

        /// <summary>
        /// Mode 9: posts a MakeModel copy to the AlipayV2close endpoint and copies the reply's code
        /// and messages into RT; only code 10000 exits as a success here. A reply without
        /// alipay_trade_close_response leaves RT untouched.
        /// </summary>
        private void TransClose()
        {
            string request_data = JsonConvert.SerializeObject(FrmMain.MakeModel(this.payinfo));
            string ipv4str = this.payinfo.server_ip;
            string strRst = string.Empty;
            GLog.WLog("开始close");
            strRst = MU.HttpReq("http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2close", request_data);
            GLog.WLog("close结束，结果：" + strRst);
            AlipayV2CloseResult result = JsonConvert.DeserializeObject<AlipayV2CloseResult>(strRst);
            if ((result != null) && (result.alipay_trade_close_response != null))
            {
                alipay_trade_close_response response = result.alipay_trade_close_response;
                RT.code = response.code;
                RT.msg = response.msg;
                RT.sub_code = response.sub_code;
                RT.sub_msg = response.sub_msg;
                if (!string.IsNullOrEmpty(response.code) && (response.code.Trim().ToUpper() == "10000"))
                {
                    this._isCancel = false;
                    this.EnvExit();
                }
            }
        }

        /// <summary>
        /// Mode 11: refunds without UI. The caller's out_trade_no is reported to RT first, and a
        /// new out_request_no from MakeOutTradeNo is set on payinfo and reported too, so both reach
        /// RT even when the refund fails. Code 10000 copies out_trade_no (when returned) and
        /// trade_no and exits as a success.
        /// </summary>
        private void RefundNoUI()
        {
            if (!string.IsNullOrEmpty(this.payinfo.out_trade_no))
            {
                RT.out_trade_no = this.payinfo.out_trade_no;
            }
            this.payinfo.out_request_no = this.MakeOutTradeNo(this.payinfo);
            RT.out_request_no = this.payinfo.out_request_no;
            string request_data = JsonConvert.SerializeObject(FrmMain.MakeModel(this.payinfo));
            string ipv4str = this.payinfo.server_ip;
            string strRst = string.Empty;
            GLog.WLog("开始RefundNoUI");
            strRst = MU.HttpReq("http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2refund", request_data);
            GLog.WLog("RefundNoUI结束，结果：" + strRst);
            AlipayV2RefundResult payResult = JsonConvert.DeserializeObject<AlipayV2RefundResult>(strRst);
            if ((payResult != null) && (payResult.alipay_trade_refund_response != null))
            {
                alipay_trade_refund_response responsePay = payResult.alipay_trade_refund_response;
                RT.code = responsePay.code;
                RT.msg = responsePay.msg;
                RT.sub_code = responsePay.sub_code;
                RT.sub_msg = responsePay.sub_msg;
                if (!string.IsNullOrEmpty(responsePay.code) && (responsePay.code.Trim().ToUpper() == "10000"))
                {
                    if (!string.IsNullOrEmpty(responsePay.out_trade_no))
                    {
                        RT.out_trade_no = responsePay.out_trade_no;
                    }
                    RT.trade_no = responsePay.trade_no;
                    this._isCancel = false;
                    this.EnvExit();
                }
            }
        }

        /// <summary>
        /// Mode 2: creates a new out_trade_no and asks the AlipayV2precreate endpoint for a QR
        /// trade. Code 10000 reports out_trade_no, trade_no and qr_code in RT, writes a JPEG
        /// through GenQrCodeFromUrl when GParam.gen_qrcode_img is "1", and exits as a success. A
        /// missing response or any other code is shown in a box and exits as cancelled. Exceptions
        /// are shown and then exit without changing _isCancel.
        /// </summary>
        public void ScanBarCodePay()
        {
            try
            {
                this.payinfo.out_trade_no = this.MakeOutTradeNo(this.payinfo);
                this._copyPay = FrmMain.MakeModel(this.payinfo);
                GLog.WLog("创建二维码开始");
                string request_data = JsonConvert.SerializeObject(this._copyPay);
                string ipv4str = this.payinfo.server_ip;
                string requestUrl = "http://" + ipv4str + ":" + GParam.serverPort + "/PayServer/AlipayV2precreate";
                this._strPrecreate = MU.HttpReq(requestUrl, request_data);
                GLog.WLog("创建二维码结束：" + this._strPrecreate);
                AlipayV2PrecreateResult precreateResult = JsonConvert.DeserializeObject<AlipayV2PrecreateResult>(this._strPrecreate);
                if ((precreateResult == null) || (precreateResult.alipay_trade_precreate_response == null))
                {
                    MU.ShowOK_top("支付失败:未能连接到服务。");
                    this._isCancel = true;
                    this.EnvExit();
                }
                else
                {
                    alipay_trade_precreate_response responsePay = precreateResult.alipay_trade_precreate_response;
                    if (!string.IsNullOrEmpty(responsePay.code) && (responsePay.code.Trim().ToUpper() == "10000"))
                    {
                        RT.out_trade_no = this.payinfo.out_trade_no;
                        if (!string.IsNullOrEmpty(responsePay.trade_no))
                        {
                            RT.trade_no = responsePay.trade_no;
                        }
                        RT.qr_code = responsePay.qr_code;
                        if (GParam.gen_qrcode_img == "1")
                        {
                            GLog.WLog("gen_qrcode_img为1");
                            string qrImagePath;
                            GenQrCodeFromUrl(responsePay.qr_code, RT.out_trade_no, out qrImagePath);
                            RT.qr_code_img_full_name = qrImagePath;
                        }
                        this._isCancel = false;
                        this.EnvExit();
                    }
                    else
                    {
                        string content = "支付失败:" + responsePay.code + " " + responsePay.msg;
                        if (!string.IsNullOrEmpty(responsePay.sub_code))
                        {
                            content = content + " " + responsePay.sub_code;
                        }
                        // sub_code ACQ.ACCESS_FORBIDDEN (compared in upper case) adds an extra
                        // hint before sub_msg is appended.
                        if (!string.IsNullOrEmpty(responsePay.sub_code) && (responsePay.sub_code.ToUpper() == "ACQ.ACCESS_FORBIDDEN"))
                        {
                            content = content + " (可能是未签约当面付2.0，请检查)";
                        }
                        if (!string.IsNullOrEmpty(responsePay.sub_msg))
                        {
                            content = content + " " + responsePay.sub_msg;
                        }
                        MU.ShowOK_top(content);
                        this._isCancel = true;
                        this.EnvExit();
                    }
                }
            }
            catch (Exception exception)
            {
                this.lblMessage.Text = "支付失败" + exception.Message;
                MU.ShowOK_top(this.lblMessage.Text);
                this.EnvExit();
            }
        }

        /// <summary>
        /// Runs every second while the timer is enabled: finds the window by its title and brings
        /// it to the foreground, ignoring any failure. This lookup is why FrmMain_Load adds a
        /// random suffix to the title.
        /// </summary>
        private void tmrForeWindow_Tick(object sender, EventArgs e)
        {
            try
            {
                IntPtr window = SINativeMethods.FindWindow(null, this.Text);
                SINativeMethods.SetForegroundWindow(window);
            }
            catch
            {
            }
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            this.btnEsc_Click(sender, e);
        }

        /// <summary>
        /// Shows the on-screen number pad. A height of 409 (0x199) uncovers numKeyBoard1, which
        /// spans y 186 to 398, and the window moves up 60 pixels. The button is then disabled so
        /// the shift cannot repeat; nothing here shrinks the form again.
        /// </summary>
        private void picKB_Click(object sender, EventArgs e)
        {
            this.Height = 0x199;
            base.Top -= 60;
            this.picKB.Enabled = false;
        }

        /// <summary>
        /// Reads EnableVoice (default "0") from GParam.ZalreNoOtherIniFname. Only "1" selects the
        /// voice-on image, and the same test sets GParam.EnableVoice, which BarCodePay checks
        /// before speaking. Errors are ignored.
        /// </summary>
        private void LoadEnableVoiceImg()
        {
            try
            {
                string localSysParam = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "EnableVoice", "0", GParam.ZalreNoOtherIniFname);
                if (localSysParam != "1")
                {
                    this.pbxVoice.Image = Resources.语音关闭_01;
                }
                else
                {
                    this.pbxVoice.Image = Resources.语音打开_02;
                }
                GParam.EnableVoice = localSysParam == "1";
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Builds a trade or request number as softdog_id + branch_no + flow_no +
        /// GParam.RandomNoLen random digits. A blank softdog_id becomes "00000000" and a longer one
        /// is cut to 8 characters. The Random is seeded from a new GUID's hash so quick successive
        /// calls differ. For example "123456789", "01", "A5" and a length of 4 give "1234567801A5"
        /// followed by four digits such as "3071". A null branch_no or flow_no adds nothing.
        /// </summary>
        public string MakeOutTradeNo(AlipayV2PayInfo payinfo)
        {
            Random random = new Random(Guid.NewGuid().GetHashCode());
            string softdog_id = payinfo.softdog_id;
            if (string.IsNullOrEmpty(softdog_id) || string.IsNullOrEmpty(softdog_id.Trim()))
            {
                softdog_id = "00000000";
            }
            if (softdog_id.Length > 8)
            {
                softdog_id = softdog_id.Substring(0, 8);
            }
            string flow_no = payinfo.flow_no;
            string str3 = string.Empty;
            for (int i = 1; i <= GParam.RandomNoLen; i++)
            {
                str3 = str3 + random.Next(10);
            }
            return (softdog_id + payinfo.branch_no + flow_no + str3);
        }

        private void CheckHosts()
        {
            try
            {
                bool flag = false;
                string windir = Environment.GetEnvironmentVariable("windir");
                string path = Path.Combine(windir, @"system32\drivers\etc\hosts");
                if (File.Exists(path))
                {
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        using (StreamReader reader = new StreamReader((Stream) stream))
                        {
                            string str3;
                            while ((str3 = reader.ReadLine()) != null)
                            {
                                if ((!string.IsNullOrEmpty(str3) && !str3.StartsWith("#")) && str3.Contains("127.0.0.1"))
                                {
                                    if (str3.ToLower().Contains("evmetor") || str3.ToLower().Contains("jalvino"))
                                    {
                                        flag = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                if (flag)
                {
                    GLog.WLog("hosts异常");
                    MU.ShowOK_top("hosts异常");
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("CheckHosts ex:" + exception.Message);
            }
        }

        /// <summary>
        /// Announces a received payment through an external player program. pay_way picks the
        /// spoken method name, and unknown codes keep the default. Amounts ending in ".00" or ".0"
        /// lose their decimals, e.g. "12.00" becomes "12" while "12.50" stays as it is.
        /// </summary>
        private void Speech2(string pay_way, string money)
        {
            try
            {
                string str = "微信";
                if (pay_way == "ALI")
                {
                    str = "支付宝";
                }
                else if (pay_way == "WX")
                {
                    str = "微信";
                }
                else if (pay_way == "UNIONPAY")
                {
                    str = "云闪付";
                }
                if (money.Contains(".") && money.EndsWith(".00"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }
                else if (money.Contains(".") && money.EndsWith(".0"))
                {
                    money = decimal.Parse(money).ToString("F0");
                }
                string text = str + "到账" + money + "元";
                // The player runs only when PlayerIndex parses to 0 or more, so the default "-2"
                // means no speech. A value that fails to parse leaves lineNum at 0 and does start
                // it. The text, with quotes stripped, and the raw PlayerIndex are passed as two
                // quoted arguments.
                string localSysParam = SIIniFile.GetLocalSysParam(GParam.IniSectionName, "PlayerIndex", "-2", GParam.ZalreNoOtherIniFname);
                int lineNum = -2;
                int.TryParse(localSysParam, out lineNum);
                if (lineNum >= 0)
                {
                    string dirName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().ManifestModule.FullyQualifiedName);
                    string playerPath = Path.Combine(dirName, "JalvinoVoicePlay.exe");
                    StringBuilder sb = new StringBuilder();
                    sb.Append(" \"");
                    sb.Append(text.Replace("\"", ""));
                    sb.Append("\" \"");
                    sb.Append(localSysParam);
                    sb.Append("\"");
                    ProcessStartInfo startInfo = new ProcessStartInfo(playerPath, sb.ToString());
                    startInfo.CreateNoWindow = true;
                    startInfo.UseShellExecute = false;
                    using (Process process = new Process {
                        StartInfo = startInfo
                    })
                    {
                        // The Process object is disposed right after Start; the started program
                        // keeps running and is not waited for.
                        process.Start();
                    }
                }
            }
            catch (Exception exception)
            {
                GLog.WLog("Speech2 ex:" + exception.Message);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread queued by FrmMain_Shown. It creates an SpVoice and walks
        /// its installed voice tokens; any exception hides the voice icon through HideVoice and is
        /// logged.
        /// </summary>
        private void CheckVoice(object obj)
        {
            try
            {
                ISpeechVoice voice = new SpVoice();
                ISpeechObjectTokens tokens = voice.GetVoices(string.Empty, string.Empty);
                if (tokens != null)
                {
                    int count = tokens.Count;
                    for (int i = 0; i < count; i++)
                    {
                        ISpeechObjectToken token = tokens.Item(i);
                    }
                }
            }
            catch (Exception exception)
            {
                HideVoice();
                GLog.WLog(MU.GED(exception));
            }
        }

        /// <summary>
        /// Called from CheckVoice's worker thread, so it uses Invoke to change the icon on the
        /// thread that created the controls; errors are ignored.
        /// </summary>
        private void HideVoice()
        {
            try
            {
                if (base.InvokeRequired)
                {
                    Invoke(new MethodInvoker(() => this.pbxVoice.Visible = false));
                }
                else
                {
                    this.pbxVoice.Visible = false;
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Disposing the components container also disposes tmrForeWindow, which was created inside
        /// it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The form is borderless, hidden from the taskbar, 411 by 409 in client
        /// size, and has KeyPreview on, which FrmMain_KeyDown relies on. The query panel and
        /// btnGoPay start at x 607 (0x25f), beyond the form's width. The CenterScreen position set
        /// here is replaced by the constructor's manual placement.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmMain));
            this.lblMessage = new TextBox();
            this.pnlMain = new Panel();
            this.tmrForeWindow = new System.Windows.Forms.Timer(this.components);
            this.pbxVoice = new PictureBox();
            this.picKB = new PictureBox();
            this.pbxKbCancel = new PictureBox();
            this.picClose = new PictureBox();
            this.btnGoQueryOrder = new Button();
            this.pnlQueryOrder = new Panel();
            this.txtTradeNo = new TextBox();
            this.txtOutTradeNo = new TextBox();
            this.pbxHeaderLogo = new PictureBox();
            this.btnGoPay = new Button();
            this.pnlBarcode = new Panel();
            this.txtBarCode = new TextBox();
            this.numKeyBoard1 = new NumKeyBoard();
            ((ISupportInitialize) this.pbxVoice).BeginInit();
            ((ISupportInitialize) this.picKB).BeginInit();
            ((ISupportInitialize) this.pbxKbCancel).BeginInit();
            ((ISupportInitialize) this.picClose).BeginInit();
            this.pnlQueryOrder.SuspendLayout();
            ((ISupportInitialize) this.pbxHeaderLogo).BeginInit();
            this.pnlBarcode.SuspendLayout();
            base.SuspendLayout();
            this.lblMessage.BackColor = SystemColors.Window;
            this.lblMessage.Font = new Font("宋体", 10f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.lblMessage.ForeColor = Color.Black;
            this.lblMessage.Location = new Point(0x18, 113);
            this.lblMessage.Multiline = true;
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.ReadOnly = true;
            this.lblMessage.ScrollBars = ScrollBars.Both;
            this.lblMessage.Size = new Size(360, 58);
            this.lblMessage.TabIndex = 0x16;
            this.lblMessage.Visible = false;
            this.pnlMain.Location = new Point(0x7c, 0x20b);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new Size(0x6c, 0x20);
            this.pnlMain.TabIndex = 30;
            this.tmrForeWindow.Interval = 0x3e8;
            this.tmrForeWindow.Tick += new EventHandler(this.tmrForeWindow_Tick);
            this.pbxVoice.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pbxVoice.BackColor = Color.Transparent;
            this.pbxVoice.Image = Resources.语音关闭_01;
            this.pbxVoice.Location = new Point(0x148, 10);
            this.pbxVoice.Margin = new Padding(0);
            this.pbxVoice.Name = "pbxVoice";
            this.pbxVoice.Size = new Size(0x18, 0x18);
            this.pbxVoice.SizeMode = PictureBoxSizeMode.Zoom;
            this.pbxVoice.TabIndex = 0x40;
            this.pbxVoice.TabStop = false;
            this.pbxVoice.Tag = "8";
            this.pbxVoice.Click += new EventHandler(this.pbxVoice_Click);
            this.picKB.BackColor = Color.FromArgb(0, 0xa9, 240);
            this.picKB.BackgroundImage = Resources.键盘按钮2;
            this.picKB.Location = new Point(281, 69);
            this.picKB.Name = "picKB";
            this.picKB.Size = new Size(32, 32);
            this.picKB.TabIndex = 0x3f;
            this.picKB.TabStop = false;
            this.picKB.Click += new EventHandler(this.picKB_Click);
            this.pbxKbCancel.Image = Resources.取消;
            this.pbxKbCancel.Location = new Point(317, 257);
            this.pbxKbCancel.Name = "pbxKbCancel";
            this.pbxKbCancel.Size = new Size(67, 72);
            this.pbxKbCancel.TabIndex = 0x17;
            this.pbxKbCancel.TabStop = false;
            this.pbxKbCancel.Click += new EventHandler(this.pictureBox1_Click);
            this.picClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.picClose.BackColor = Color.Transparent;
            this.picClose.Image = Resources.关闭;
            this.picClose.Location = new Point(372, 9);
            this.picClose.Margin = new Padding(0);
            this.picClose.Name = "picClose";
            this.picClose.Size = new Size(24, 24);
            this.picClose.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 0x3a;
            this.picClose.TabStop = false;
            this.picClose.Tag = "8";
            this.picClose.Click += new EventHandler(this.picClose_Click);
            this.btnGoQueryOrder.BackgroundImage = Resources.核销;
            this.btnGoQueryOrder.BackgroundImageLayout = ImageLayout.None;
            this.btnGoQueryOrder.FlatAppearance.BorderSize = 0;
            this.btnGoQueryOrder.FlatStyle = FlatStyle.Flat;
            this.btnGoQueryOrder.Location = new Point(320, 64);
            this.btnGoQueryOrder.Name = "btnGoQueryOrder";
            this.btnGoQueryOrder.Size = new Size(80, 40);
            this.btnGoQueryOrder.TabIndex = 0x1c;
            this.btnGoQueryOrder.UseVisualStyleBackColor = true;
            this.btnGoQueryOrder.Visible = false;
            this.btnGoQueryOrder.Click += new EventHandler(this.btnGoQueryOrder_Click);
            this.pnlQueryOrder.BackColor = Color.Transparent;
            this.pnlQueryOrder.BackgroundImage = Resources.交易商户框;
            this.pnlQueryOrder.BackgroundImageLayout = ImageLayout.None;
            this.pnlQueryOrder.Controls.Add(this.txtTradeNo);
            this.pnlQueryOrder.Controls.Add(this.txtOutTradeNo);
            this.pnlQueryOrder.Location = new Point(0x25f, 0x53);
            this.pnlQueryOrder.Name = "pnlQueryOrder";
            this.pnlQueryOrder.Size = new Size(360, 0x5e);
            this.pnlQueryOrder.TabIndex = 0x1d;
            this.pnlQueryOrder.Visible = false;
            this.txtTradeNo.BorderStyle = BorderStyle.None;
            this.txtTradeNo.Font = new Font("宋体", 18f, FontStyle.Bold);
            this.txtTradeNo.Location = new Point(0x57, 0x3b);
            this.txtTradeNo.Name = "txtTradeNo";
            this.txtTradeNo.Size = new Size(0x10b, 0x1c);
            this.txtTradeNo.TabIndex = 0x15;
            this.txtOutTradeNo.BorderStyle = BorderStyle.None;
            this.txtOutTradeNo.Font = new Font("宋体", 18f, FontStyle.Bold);
            this.txtOutTradeNo.Location = new Point(0x58, 7);
            this.txtOutTradeNo.Name = "txtOutTradeNo";
            this.txtOutTradeNo.Size = new Size(0x10a, 0x1c);
            this.txtOutTradeNo.TabIndex = 20;
            this.pbxHeaderLogo.Image = Resources.支付宝1;
            this.pbxHeaderLogo.Location = new Point(12, 12);
            this.pbxHeaderLogo.Name = "pbxHeaderLogo";
            this.pbxHeaderLogo.Size = new Size(0xae, 0x26);
            this.pbxHeaderLogo.TabIndex = 0x1f;
            this.pbxHeaderLogo.TabStop = false;
            this.btnGoPay.BackColor = Color.Transparent;
            this.btnGoPay.BackgroundImage = Resources.返回;
            this.btnGoPay.BackgroundImageLayout = ImageLayout.None;
            this.btnGoPay.FlatAppearance.BorderSize = 0;
            this.btnGoPay.FlatStyle = FlatStyle.Flat;
            this.btnGoPay.Location = new Point(0x25f, 0xc5);
            this.btnGoPay.Name = "btnGoPay";
            this.btnGoPay.Size = new Size(80, 40);
            this.btnGoPay.TabIndex = 0x1c;
            this.btnGoPay.UseVisualStyleBackColor = false;
            this.btnGoPay.Click += new EventHandler(this.btnGoPay_Click);
            this.pnlBarcode.BackColor = Color.Transparent;
            this.pnlBarcode.BackgroundImage = Resources.付款码;
            this.pnlBarcode.BackgroundImageLayout = ImageLayout.Center;
            this.pnlBarcode.Controls.Add(this.txtBarCode);
            this.pnlBarcode.Location = new Point(8, 0x3f);
            this.pnlBarcode.Name = "pnlBarcode";
            this.pnlBarcode.Size = new Size(0x10c, 40);
            this.pnlBarcode.TabIndex = 0x19;
            this.txtBarCode.BorderStyle = BorderStyle.None;
            this.txtBarCode.Font = new Font("宋体", 17f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txtBarCode.Location = new Point(0x43, 7);
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new Size(0xc6, 0x1a);
            this.txtBarCode.TabIndex = 0;
            this.numKeyBoard1.BackColor = Color.Transparent;
            this.numKeyBoard1.BackgroundImageLayout = ImageLayout.None;
            this.numKeyBoard1.Location = new Point(0x18, 0xba);
            this.numKeyBoard1.Name = "numKeyBoard1";
            this.numKeyBoard1.Size = new Size(360, 0xd4);
            this.numKeyBoard1.TabIndex = 32;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0, 0xa9, 240);
            base.ClientSize = new Size(411, 409);
            base.Controls.Add(this.pbxVoice);
            base.Controls.Add(this.picKB);
            base.Controls.Add(this.pbxKbCancel);
            base.Controls.Add(this.picClose);
            base.Controls.Add(this.numKeyBoard1);
            base.Controls.Add(this.btnGoQueryOrder);
            base.Controls.Add(this.pnlQueryOrder);
            base.Controls.Add(this.pnlMain);
            base.Controls.Add(this.lblMessage);
            base.Controls.Add(this.pbxHeaderLogo);
            base.Controls.Add(this.btnGoPay);
            base.Controls.Add(this.pnlBarcode);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmMain";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "支付宝2.0";
            base.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            base.Load += new EventHandler(this.FrmMain_Load);
            base.Shown += new EventHandler(this.FrmMain_Shown);
            base.KeyDown += new KeyEventHandler(this.FrmMain_KeyDown);
            ((ISupportInitialize) this.pbxVoice).EndInit();
            ((ISupportInitialize) this.picKB).EndInit();
            ((ISupportInitialize) this.pbxKbCancel).EndInit();
            ((ISupportInitialize) this.picClose).EndInit();
            this.pnlQueryOrder.ResumeLayout(false);
            this.pnlQueryOrder.PerformLayout();
            ((ISupportInitialize) this.pbxHeaderLogo).EndInit();
            this.pnlBarcode.ResumeLayout(false);
            this.pnlBarcode.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Amount parsed from payinfo.total_amount by the latest btnOk_Click that got past the
        /// address, app_id and auth-code checks; 0 before any such call.
        /// </summary>
        public decimal ReturnMoney
        {
            get
            {
                return this._returnMoney;
            }
        }

    }
}
