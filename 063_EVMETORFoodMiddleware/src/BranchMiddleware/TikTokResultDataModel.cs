using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware
{
    /// <summary>
    /// Result of a Douyin coupon check: the plain number in TicketNo, the encrypted form and
    /// verify_token for redemption, and the amounts in Amount.
    /// </summary>
    [Serializable]
    public class TikTokResultDataModel
    {
        public string FlowID { get; set; }


        public string Code { get; set; }


        public string state { get; set; }


        /// <summary>
        /// 抖音券号
        /// </summary>
        public string TicketNo { get; set; }


        /// <summary>
        /// 验券Token
        /// </summary>
        public string verify_token { get; set; }


        /// <summary>
        /// 加密券号
        /// </summary>
        public string encrypted_code { get; set; }

        /// <summary>
        /// 券金额
        /// </summary>
        public TicketAmountData Amount { get; set; }
    }

    /// <summary>
    /// Four amounts for one coupon: face value, price paid, redeemed amount, and the merchant
    /// budget amount.
    /// </summary>
    [Serializable]
    public class TicketAmountData
    {
        /// <summary>
        /// 票面价
        /// </summary>
        public decimal original_amount { get; set; }

        /// <summary>
        /// 支付价
        /// </summary>
        public decimal pay_amount { get; set; }

        /// <summary>
        /// 核销价
        /// </summary>
        public decimal ticket_amount { get; set; }

        /// <summary>
        /// 商户预算金额
        /// </summary>
        public decimal merchant_ticket_amount { get; set; }
    }

    /// <summary>
    /// One coupon row for the redeem step; Selected records whether redemption succeeded,
    /// VerifyStatus whether the coupon was already used.
    /// </summary>
    [Serializable]
    public class TikTokDjqDataModel
    {
        /// <summary>
        /// true: 核销成功; false：核销失败
        /// </summary>
        public bool Selected { get; set; }




        /// <summary>
        /// AVAILABLE：未核销，USED：已核销
        /// </summary>
        public string VerifyStatus { get; set; }


        /// <summary>
        /// 抖音券号
        /// </summary>
        public string TicketNo { get; set; }


        /// <summary>
        /// 业务订单号
        /// </summary>
        public string FlowID { get; set; }


        /// <summary>
        /// 加密后的券号
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// 票面额金额
        /// </summary>
        public decimal TicketFaceAmt { get; set; }

        /// <summary>
        /// 优惠后金额
        /// </summary>
        public decimal TicketPayAmt { get; set; }

        /// <summary>
        /// 核销金额
        /// </summary>
        public decimal TicketAmt { get; set; }

        /// <summary>
        /// 商户预算金额
        /// </summary>
        public decimal MerchantTicketAmount { get; set; }


        /// <summary>
        /// 加密后串码信息
        /// </summary>
        public string EncryptedCode { get; set; }


        /// <summary>
        /// 验券Token
        /// </summary>
        public string VerifyToken { get; set; }

    }
}
