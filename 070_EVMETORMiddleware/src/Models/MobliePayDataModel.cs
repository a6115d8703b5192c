/*
 * Records one mobile payment with trade, action status, payment-mode, amount and member fields;
 * the operation and update times are kept as strings. PayModeName derives a display name from
 * PayModeNo and has no setter.
 */
using System;

namespace EVMETOR.Middleware.Models
{
    [Serializable]
    public class MobliePayDataModel
    {
        public int IntFlowid { get; set; }
        public string TradeNo { get; set; }
        public string TradeType { get; set; }
        public string ActionStatus { get; set; }
        public string PayModeNo { get; set; }
        /// <summary>
        /// Upper-cases PayModeNo and matches it against seven codes, so "wp" and "WP" give the same
        /// name. A blank or unknown code yields an empty string.
        /// </summary>
        public string PayModeName
        {
            get
            {
                if (string.IsNullOrWhiteSpace(PayModeNo))
                    return "";
                var name = "";
                switch (PayModeNo.ToUpper())
                {
                    case "UU": name = "支付宝"; break;
                    case "WP": name = "微信"; break;
                    case "G1": name = "银联卡G1"; break;
                    case "G2": name = "银联卡G2"; break;
                    case "ZA": name = "星付Pay-支付宝"; break;
                    case "ZW": name = "星付Pay-微信"; break;
                    case "ZN": name = "星付Pay-云闪付"; break;
                    default:
                        name = ""; break;
                }
                return name;
            }
        }
        public decimal PayAmt { get; set; }
        public string MemberNo { get; set; }
        public string Memo { get; set; }
        public string Tag1 { get; set; }
        public string Tag2 { get; set; }
        public string Tag3 { get; set; }
        public string DtOperdate { get; set; }
        public string DtUpdateTime { get; set; }

    }
}
