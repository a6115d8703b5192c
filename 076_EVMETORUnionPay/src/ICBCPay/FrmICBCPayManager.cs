using System.ComponentModel;

namespace EVMETOR.UnionPay.ICBCPay
{
    /// <summary>
    /// 工银E支付的交易等待窗口：同 UPACP.FrmACPManager，经 PayOperation.ICBCPay 付款（商户订单号为
    /// FlowNo）或 PayOperation.ICBCPayrefund 退款（原单取自 Memo）；结果为 Ret
    /// </summary>
    public class FrmICBCPayManager : UPACP.FrmACPManager
    {
        public FrmICBCPayManager(BankParm input, string qrcode) : base(input, qrcode)
        {
        }

        public ICBCPayRetParam Ret
        {
            get { return new ICBCPayRetParam { status = Result ? "02" : "03", Msg = Message, parCode = qrCode, orderNo_SX = input.FlowNo }; }
        }

        protected override void bwTrans_DoWork(object sender, DoWorkEventArgs e)
        {
            switch (input.TransType)
            {
                case TransType.Pay:
                    PayOperation.ICBCPay(qrCode, input, PayCallBack);
                    break;
                case TransType.Return:
                    PayOperation.ICBCPayrefund(input, PayCallBack);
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
