using System.ComponentModel;

namespace EVMETOR.UnionPay.gznxqny
{
    /// <summary>
    /// 黔农云支付的交易等待窗口（接口244）：同 UPACP.FrmACPManager，经 PayOperation.gznxqnyPay 付款
    /// （商户订单号为 FlowNo）或 PayOperation.gznxqnyrefund 退款（原单取自 Memo）；结果为 Ret
    /// </summary>
    public class FrmgznxqnyManager : UPACP.FrmACPManager
    {
        public FrmgznxqnyManager(BankParm input, string qrcode) : base(input, qrcode)
        {
        }

        public gznxqnyRetParam Ret
        {
            get { return new gznxqnyRetParam { status = Result ? "02" : "03", Msg = Message, barCode = qrCode, orderNo_SX = input.FlowNo }; }
        }

        protected override void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    PayOperation.gznxqnyPay(qrCode, input, PayCallBack);
                    break;
                case TransType.Return:
                    PayOperation.gznxqnyrefund(input, PayCallBack);
                    break;
                default:
                    e.Cancel = true;
                    break;
            }
        }

        protected override void Undo(UPACP.ACPParam reqInput)
        {
            Config.IsCancelPay = true;
        }
    }
}
