namespace EVMETOR.UnionPay.gznxqny
{
    /// <summary>
    /// 黔农云支付结果（接口244）：status "02" 为成功，barCode 为顾客付款码，orderNo_SX 为商户订单号
    /// </summary>
    public class gznxqnyRetParam : commonRetParam
    {
        public string barCode { get; set; }
    }
}
