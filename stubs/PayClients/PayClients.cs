// Stand-in for the pay clients' entry points that the self-order kiosk (027) calls. The real
// clients wrap every request in their own encryption (the pay server's keys), which stands nowhere
// in the tree, so no request could be read by a pay server: every pay, query, cancel and refund is
// refused (flag 0, "支付客户端不可用"), and no trade ever counts as paid.
namespace GalriNex
{
    /// <summary>The third-party pay client: every request is refused.</summary>
    public class PayMain
    {
        public PayReturnToProduct Main(ZalreNoInfo info)
        {
            return new PayReturnToProduct { tradeflag = 0, code = "FAIL", msg = PayClients.Refusal.Message, out_trade_no = info?.out_trade_no };
        }
    }
}

namespace ObneNex
{
    /// <summary>The Alipay client: every request is refused.</summary>
    public class EvmetorAlipay2Main
    {
        public Ali2ReturnToProduct Main(AlipayV2PayInfo info)
        {
            return new Ali2ReturnToProduct { tradeflag = 0, code = "FAIL", msg = PayClients.Refusal.Message, out_trade_no = info?.out_trade_no ?? "" };
        }
    }
}

namespace DalreVo
{
    /// <summary>The WeChat pay client: every request is refused.</summary>
    public class EvmetorWxpayMain
    {
        public WxReturnToProduct Main(WxPayInfo info)
        {
            return new WxReturnToProduct { wxpay_tradeflag = 0, return_code = "FAIL", return_msg = PayClients.Refusal.Message, out_trade_no = info?.out_trade_no };
        }
    }
}

namespace PayClients
{
    internal static class Refusal
    {
        public const string Message = "支付客户端不可用";
    }
}
