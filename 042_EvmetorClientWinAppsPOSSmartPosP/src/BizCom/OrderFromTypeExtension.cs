namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.BizCom
{
    /// <summary>
    /// 订单来源与支付来源的对应
    /// </summary>
    public static class OrderFromTypeExtension
    {
        /// <summary>
        /// 按订单来源取支付来源：线上渠道的订单记为该渠道的支付，其余为前台支付
        /// </summary>
        public static PayFromType ConvertToPayFrom(this OrderFromType _from)
        {
            switch (_from)
            {
                case OrderFromType.None:
                    return PayFromType.None;
                case OrderFromType.Scan:
                case OrderFromType.Wct:
                    return PayFromType.ScanPay;
                case OrderFromType.MobilePos:
                    return PayFromType.MobilePosPay;
                case OrderFromType.WTA:
                    return PayFromType.WTAPay;
                case OrderFromType.PadPos:
                    return PayFromType.PadPosPay;
                case OrderFromType.ELM:
                    return PayFromType.ELMOrderPay;
                case OrderFromType.CandaoMeituan:
                    return PayFromType.CandaoMeituanOrderPay;
                case OrderFromType.CandaoELE:
                    return PayFromType.CandaoELEOrderPay;
                case OrderFromType.CandaoH5:
                    return PayFromType.CandaoH5OrderPay;
                case OrderFromType.CandaoWeb:
                    return PayFromType.CandaoWebOrderPay;
                case OrderFromType.Candao:
                    return PayFromType.CandaoOrderPay;
                case OrderFromType.SelfOrder:
                    return PayFromType.SelfOrderPay;
                case OrderFromType.Candaodytgps:
                    return PayFromType.Candaodytgps;
                default:
                    return PayFromType.FrontDeskPay;
            }
        }
    }
}
