using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace EVMETOR.UnionPay
{
    /// <summary>
    /// 江苏银行聚合支付（接口307）等待窗：每 2 秒以 payCheck 查询订单（付款 GetOrderQueryParameter，
    /// 退款 GetOrderRefundQueryParameter），最多 16 次（同接口400）。respCode "000000" 且 orderStatus
    /// "1" 为成功（DialogResult.OK）；付款 "2"、退款 "3" 为处理中，继续查询；其余为失败，原因在 returnMsg
    /// </summary>
    public class FrmWait307 : Form
    {
        /// <summary>失败或超时的原因</summary>
        public string returnMsg = string.Empty;

        private readonly BankParm _input;
        private readonly Bank307 _bank;
        private readonly TransType _type;
        private readonly Timer _timer = new Timer { Interval = 2000 };
        private readonly Label _lblTick = new Label { Location = new Point(20, 50), AutoSize = true };
        private int _times;

        public FrmWait307(BankParm input, Bank307 bank, TransType type)
        {
            _input = input;
            _bank = bank;
            _type = type;
            Text = "江苏银行聚合支付";
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            TopMost = true;
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = type == TransType.Return ? "正在查询退款结果，请稍候..." : "正在查询支付结果，请稍候...", Location = new Point(20, 20), AutoSize = true });
            Controls.Add(_lblTick);
            _timer.Tick += timer_Tick;
            Shown += (s, e) => _timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            if (_times > 15)
            {
                Finish(DialogResult.Cancel, "交易超时！");
                return;
            }
            _times++;
            _lblTick.Text = "第 " + _times + " 次查询";
            _timer.Stop();
            try
            {
                SortedDictionary<string, Object> param = _type == TransType.Return ? _bank.GetOrderRefundQueryParameter(_input) : _bank.GetOrderQueryParameter(_input);
                string body = _bank.Getparam(param);
                body += string.Format("&signType=RSA&sign={0}", _bank.sign(Application.StartupPath + "\\evmetor.pfx", "<PFX_PASSWORD>", body));
                GLog.WriteLog("查询报文:" + body);
                string back = _bank.GetJsonStr(_bank.HttpPost(_bank._url, body));
                GLog.WriteLog("查询返回:" + back);
                ReturnOrderQueryInfo info = JsonConvert.DeserializeObject<ReturnOrderQueryInfo>(back);
                if (info == null || info.respCode != "000000")
                {
                    Finish(DialogResult.Cancel, "交易查询失败：" + (info != null ? info.respMsg : back));
                    return;
                }
                if (info.orderStatus == "1")
                {
                    Finish(DialogResult.OK, string.Empty);
                    return;
                }
                if (!((info.orderStatus == "2" && _type == TransType.Pay) || (info.orderStatus == "3" && _type == TransType.Return)))
                {
                    Finish(DialogResult.Cancel, "交易失败：" + info.errMsg);
                    return;
                }
            }
            catch (Exception ex)
            {
                GLog.WriteLog("接口307查询出错：" + ex.Message);
            }
            _timer.Start();
        }

        private void Finish(DialogResult result, string msg)
        {
            _timer.Stop();
            returnMsg = msg;
            DialogResult = result;
        }
    }
}
