using System;

namespace Evmetor.Client.WinApps.POS.SmartPos.Proxy.Push.ApiRequest.OrderClient
{
    /// <summary>
    /// Completion request for a bill, carrying delivery and payment references.
    /// </summary>
    public class FinnishRequest : BaseApiRequest
    {
        public FinnishRequest() { }

        /// <summary>
        /// 账单号
        /// </summary>
        public string billno { get; set; }

        /// <summary>
        /// 配送地址
        /// </summary>
        public string vch_address { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string vch_person { get; set; }

        /// <summary>
        /// 收货人电话
        /// </summary>
        public string vch_tel { get; set; }

        /// <summary>
        /// 送货时间
        /// </summary>
        public DateTime dt_deliver { get; set; }

        /// <summary>
        /// 账单支付号
        /// </summary>
        public string payno { get; set; }

        /// <summary>
        /// 购买者付款账号
        /// </summary>
        public string ch_wxpayno { get; set; }

        /// <summary>
        /// 外部账单号
        /// </summary>
        public string vch_wbillno { get; set; }

        /// <summary>
        /// 日营业编号
        /// </summary>
        public string dayseq { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string vch_memo { get; set; }
    }
}
