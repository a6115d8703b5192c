using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace EVMETOR.UnionPay.HENANSCANPAY
{
    /// <summary>
    /// 河南农信扫码付的交易等待窗口：同 UPACP.FrmACPManager，经本行 ACPRequest 发起消费或退款
    /// （退款的原单取自 Memo "扫码|消费/订单号/金额" 与原交易时间）；取消即停止本行的状态轮询。
    /// 请求未回调就结束时，以 bankinfos.ini [info] returnmsg 的信息（缺省“交易失败”）作失败。
    /// </summary>
    public class FrmACPManager : UPACP.FrmACPManager
    {
        private bool answered;

        public FrmACPManager(BankParm input, string qrcode) : base(input, qrcode)
        {
        }

        protected override void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            ACPParam req = new ACPParam();
            orderId = DateTime.Now.ToString("yyyyMMddHHmmssffff");
            req.orderId = orderId;
            req.txnTime = DateTime.Now.ToString("yyyyMMddHHmmss");
            req.origTxnTime = input.OperDate.ToString("yyyyMMddHHmmss");
            req.txnAmt = input.Amount;
            req.termId = input.TerminalNo;
            req.qrcode = qrCode;
            Act callback = (status, msg) =>
            {
                answered |= status != 0;
                PayCallBack(status, msg);
            };
            switch (input.TransType)
            {
                case TransType.Pay:
                    ACPRequest.Consumption(req, callback);
                    break;
                case TransType.Return:
                    req.origOrderId = input.Memo;
                    ACPRequest.Refund(req, callback);
                    break;
                default:
                    e.Cancel = true;
                    return;
            }
            if (!answered)
            {
                PayCallBack(2, BankIniFileHelper.GetLocalSysParam("info", "returnmsg", "交易失败", Application.StartupPath + "\\" + "bankinfos.ini"));
            }
        }

        protected override void Undo(UPACP.ACPParam reqInput)
        {
            Config.IsCancelPay = true;
        }
    }
}
