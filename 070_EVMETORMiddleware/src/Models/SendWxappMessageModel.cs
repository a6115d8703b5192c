/*
 * Carries the shop, id, order, payment and branch numbers for one message, plus a TemplateType
 * value and a MicroWxAppType value.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class SendWxappMessageModel
    {
        public string shopid { get; set; }
        public string sxid { get; set; }
        public string orderno { get; set; }
        public string payno { get; set; }
        public string branchno { get; set; }
        public TemplateType subscription_template { get; set; }
        public MicroWxAppType micro_wxapp_type { get; set; }
    }
}
