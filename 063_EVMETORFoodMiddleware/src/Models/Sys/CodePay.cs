using Newtonsoft.Json;
using System;

namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// 条码枪支付
    /// </summary>

    [Serializable]
    public class CodePay
    {
        /// <summary>
        /// Shop id for this barcode scanner payment setup.
        /// </summary>
        public string shopid { get; set; }

        /// <summary>
        /// Branch number this setup belongs to.
        /// </summary>
        public string branchno { get; set; }

        /// <summary>
        /// Branch name, shown for display.
        /// </summary>
        public string branchname { get; set; }

        /// <summary>
        /// WeChat sub-merchant pay id.
        /// </summary>
        public string subwxpayid { get; set; }

        /// <summary>
        /// Payment id for the zalreno channel.
        /// </summary>
        public string zalrenoid { get; set; }

        /// <summary>
        /// Operator id tied to the payment code.
        /// </summary>
        public string payment_code_operid { get; set; }

        // wxpay 微信直连； outwxpay alipayjrk 聚融卡直连
        public string mode { get; set; }

        /// <summary>
        /// Payment API address.
        /// </summary>
        public string apiurl { get; set; }

        /// <summary>
        /// Left out of JSON output, so it is never sent to callers who receive this model as JSON.
        /// </summary>
        [JsonIgnore]
        public string web_address { get; set; }
    }
}
