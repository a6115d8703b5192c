/*
 * Holds one voucher result row with its dish, state, redemption token and encrypted code. The
 * money figures are grouped in a separate TicketAmountData object.
 */
using System;

namespace EVMETOR.Middleware
{
    [Serializable]
    public class TikTokResultDataModel
    {
        /// <summary>
        /// 选中
        /// </summary>
        public bool is_selected { get; set; }
        /// <summary>
        /// 返回值
        /// </summary>
        public string FlowID { get; set; }
        public string Code { get; set; }
        public string dish_name_and_spec { get; set; }
        /// <summary>
        /// These flags are strings, not bools, so whatever text the source supplies is kept as it
        /// is.
        /// </summary>
        public string is_suit_dish { get; set; }
        public string is_valid_dish { get; set; }
        public string state { get; set; }
        public string TicketNo { get; set; }
        /// <summary>
        /// 用于核销
        /// </summary>
        public string verify_token { get; set; }
        /// <summary>
        /// 加密码
        /// </summary>
        public string encrypted_code { get; set; }

        public string groupon_type { get; set; }

        /// <summary>
        /// Stays null until assigned, so readers must check it before using the amounts.
        /// </summary>
        public TicketAmountData Amount { get; set; }
    }

    [Serializable]
    public class TicketAmountData
    {
        /// <summary>
        /// All amounts are decimals with no range or sign checks, each 0 when not set.
        /// </summary>
        public decimal original_amount { get; set; }
        public decimal pay_amount { get; set; }
        public decimal ticket_amount { get; set; }
        /// <summary>
        /// 抖音商家补贴
        /// </summary>
        public decimal merchant_ticket_amount { get; set; }
        /// <summary>
        /// 抖加商家补贴
        /// </summary>
        public decimal payment_discount_amount { get; set; }
        public decimal coupon_pay_amount { get; set; }

    }
}
