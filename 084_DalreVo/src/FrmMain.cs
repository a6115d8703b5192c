namespace DalreVo
{
    using GalriNex;
    using Jalvino.V2Https;
    using LibBarCodePay;
    using Newtonsoft.Json;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 微信支付窗口（扫码支付客户端的微信版）：interface_type 0 时顾客出示付款码、扫入后支付；
    /// 其余由 EvmetorWxpayMain 直接调用各交易（二维码、条码支付、撤销、关闭、退款、对账单），
    /// 每笔交易是一个 V2 加密请求，结果写进 rt，EnvExit 给出 wxpay_tradeflag。
    /// </summary>
    public class FrmMain : Form
    {
        private readonly WxPayInfo payinfo;
        private readonly WxReturnToProduct rt;
        private readonly TextBox txtAuthCode = new TextBox();
        private readonly Label lblMsg = new Label();
        private bool _isCancel = true;

        public FrmMain(WxPayInfo payinfo, WxReturnToProduct rt)
        {
            this.payinfo = payinfo;
            this.rt = rt;
            Text = payinfo.body;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(420, 200);
            TopMost = true;
            Label lblAmount = new Label { Location = new Point(20, 15), AutoSize = true, Font = new Font(Font.FontFamily, 14f),
                Text = "付款金额：" + (payinfo.total_fee / 100m).ToString("0.00") };
            Label lblCode = new Label { Location = new Point(20, 55), AutoSize = true, Text = "请扫描顾客微信付款码：" };
            txtAuthCode.Location = new Point(20, 78);
            txtAuthCode.Width = 380;
            txtAuthCode.KeyDown += (s, e) =>
            {
                if (e.KeyCode != Keys.Enter || txtAuthCode.Text.Trim().Length == 0)
                {
                    return;
                }
                this.payinfo.auth_code = MU.ToBj(txtAuthCode.Text.Trim());
                CreatePayOnly();
                if (!_isCancel)
                {
                    EnvExit();
                    return;
                }
                lblMsg.Text = this.rt.return_msg + " " + this.rt.err_code_des;
                txtAuthCode.SelectAll();
            };
            lblMsg.Location = new Point(20, 110);
            lblMsg.Size = new Size(380, 40);
            lblMsg.ForeColor = Color.Red;
            Button btnCancel = new Button { Text = "取消", Location = new Point(320, 160) };
            btnCancel.Click += (s, e) => EnvExit();
            Controls.AddRange(new Control[] { lblAmount, lblCode, txtAuthCode, lblMsg, btnCancel });
        }

        /// <summary>生成收款二维码（顾客扫码支付）</summary>
        public void ScanBarCodePay()
        {
            payinfo.out_trade_no = WxUtil.MakeOutTradeNo(payinfo);
            WxPayReturnInfo info = Trade("/api/V2WxPrecreate");
            if (info != null && info.result_code == "SUCCESS" && !string.IsNullOrEmpty(info.code_url))
            {
                string fileFullName;
                GenQrCodeFromUrl(info.code_url, payinfo.out_trade_no, out fileFullName);
                rt.qr_code_img_full_name = fileFullName;
                _isCancel = false;
            }
        }

        /// <summary>条码支付（付款码在 payinfo.auth_code）</summary>
        public void CreatePayOnly()
        {
            payinfo.out_trade_no = WxUtil.MakeOutTradeNo(payinfo);
            WxPayReturnInfo info = Trade("/api/V2WxMicroPay");
            _isCancel = !(info != null && info.result_code == "SUCCESS");
        }

        public void TransCancel()
        {
            WxPayReturnInfo info = Trade("/api/V2WxReverse");
            _isCancel = !(info != null && info.result_code == "SUCCESS");
        }

        public void TransClose()
        {
            WxPayReturnInfo info = Trade("/api/V2WxClose");
            _isCancel = !(info != null && info.result_code == "SUCCESS");
        }

        public void RefundNoUI()
        {
            WxPayReturnInfo info = Trade("/api/V2WxRefund");
            _isCancel = !(info != null && info.result_code == "SUCCESS");
        }

        public void DownloadBill()
        {
            WxPayReturnInfo info = Trade("/api/V2WxDownloadBill");
            if (info != null && info.result_code == "SUCCESS" && !string.IsNullOrEmpty(info.bill_url))
            {
                MU.DownLoadFile(info.bill_url, System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "wx_bill_" + payinfo.bill_date + ".csv"));
                _isCancel = false;
            }
        }

        /// <summary>结束：成功与否写进 rt.wxpay_tradeflag，关闭窗口</summary>
        public void EnvExit()
        {
            rt.wxpay_tradeflag = _isCancel ? 0 : 1;
            if (string.IsNullOrEmpty(rt.out_trade_no))
            {
                rt.out_trade_no = payinfo.out_trade_no;
            }
            GLog.WLog("wxpay_tradeflag：" + rt.wxpay_tradeflag);
            Close();
        }

        public static void GenQrCodeFromUrl(string code_url, string theFileName, out string fileFullName)
        {
            ZalreNo.ZalreNoUtil.GenQrCodeFromUrl(code_url, theFileName, out fileFullName);
        }

        /// <summary>一笔 V2 交易：加密请求发往支付服务，应答的业务数据用本次的 AES 密钥解开</summary>
        private WxPayReturnInfo Trade(string apiPath)
        {
            try
            {
                JsonSerializerSettings settings = new JsonSerializerSettings { DefaultValueHandling = DefaultValueHandling.Ignore };
                string url = GParam.ApiSchema + "://" + GParam.domain_name + apiPath;
                f_req_rsp_model frr = new f_req_rsp_model
                {
                    k = "K" + Guid.NewGuid().ToString("N").Substring(0, 15),
                    v = "V" + Guid.NewGuid().ToString("N").Substring(0, 15),
                    r = "RA" + Guid.NewGuid().ToString("N").Substring(0, 16),
                    random_str_b = "RB" + Guid.NewGuid().ToString("N").Substring(0, 16)
                };
                string request = JsonConvert.SerializeObject(WxUtil.V2MakeModel(payinfo, frr), settings);
                GLog.WLog(apiPath + "，通讯开始");
                string response = MU.HttpReq(url, request, GParam.httpTimeOut);
                GLog.WLog(apiPath + "，通讯结束:" + response);
                WxPayReturnInfo info = JsonConvert.DeserializeObject<WxPayReturnInfo>(response);
                if (info != null && !string.IsNullOrEmpty(info.rsp_aes_data))
                {
                    rsp_aes_model model = JsonConvert.DeserializeObject<rsp_aes_model>(SPayApply_AES.Decrypt(info.rsp_aes_data, frr.k, frr.v));
                    if (model.random_str_a != frr.r || model.random_str_b != frr.random_str_b)
                    {
                        throw new Exception("随机字符串不相等！");
                    }
                }
                if (info != null)
                {
                    rt.return_code = info.return_code;
                    rt.return_msg = info.return_msg;
                    rt.result_code = info.result_code;
                    rt.err_code = info.err_code;
                    rt.err_code_des = info.err_code_des;
                    rt.out_trade_no = payinfo.out_trade_no;
                    int fee;
                    if (int.TryParse(info.total_fee, out fee))
                    {
                        rt.total_fee = fee;
                    }
                }
                return info;
            }
            catch (Exception ex)
            {
                rt.return_code = "FAIL";
                rt.return_msg = ex.Message;
                GLog.WLog(apiPath + " ex:" + MU.GED(ex));
                return null;
            }
        }
    }
}
