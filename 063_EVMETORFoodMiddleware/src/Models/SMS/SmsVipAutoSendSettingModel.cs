/*
 * Groups the automatic-message settings into blocks. Each block has a string switch ending in
 * _open and a message text ending in _mess_content, and some blocks add a numeric threshold. All
 * switches are strings, so the class itself fixes no allowed values such as on or off. Numeric
 * fields default to 0 when not set.
 */
using System;

namespace EVMETOR.Food.Middleware.Models.SMS
{
    /// <summary>
    /// 【会员自动发送短信设置表】 Sms_vip_auto_send
    /// </summary>
    [Serializable]
    public class SmsVipAutoSendSettingModel
    {
        //消费自动发送
        public string consumer_auto_open { get; set; }
        /// <summary>
        /// Decimal amount paired with consumer_auto_open; a default of 0 is indistinguishable from
        /// an explicit zero.
        /// </summary>
        public decimal consumer_auto_amt { get; set; }
        public string consumer_auto_mess_content { get; set; }

        //储值消费自动发送
        public string savecard_pay_open { get; set; }
        public string savecard_pay_mess_content { get; set; }

        //会员送优惠券自动发送
        public string vip_giv3_open { get; set; }
        public string vip_giv3_mess_content { get; set; }

        //会员生日送优惠券自动发送
        public string vip_giv6_open { get; set; }
        public string vip_giv6_mess_content { get; set; }

        //会员按规则发送优惠券自动发送
        public string vip_giva_open { get; set; }
        public string vip_giva_mess_content { get; set; }

        //会员再来有礼
        public string vip_open { get; set; }
        /// <summary>
        /// Whole-day count for the vip_open block; as an int it cannot hold fractions and defaults
        /// to 0.
        /// </summary>
        public int vip_days { get; set; }
        public string vip_mess_content { get; set; }

        //会员积分
        public string ralvibex_num_open { get; set; }
        /// <summary>
        /// A decimal threshold that sits beside ralvibex_num_open; no range check is made on it.
        /// </summary>
        public decimal ralvibex_num_point { get; set; }
        /// <summary>
        /// Text for the ralvibex_num block; the class does not relate it to ralvibex_num_point.
        /// </summary>
        public string ralvibex_num_mess_content { get; set; }

        //升级通知
        public string card_type_open { get; set; }
        public string card_type_mess_content { get; set; }

        //会员续费成功信息
        public string vip_new_open { get; set; }
        public string vip_new_mess_content { get; set; }

        //会员开卡发送优惠券
        public string card_save_open { get; set; }
        public string card_save_mess_content { get; set; }

        //会员小额消费自动发送
        public string card_little_open { get; set; }
        /// <summary>
        /// Decimal amount paired with card_little_open, used the same way as consumer_auto_amt.
        /// </summary>
        public decimal card_little_amt { get; set; }
        public string card_little_mess_content { get; set; }

        //会员储值过期
        public string reserve_open { get; set; }
        /// <summary>
        /// The last block has no threshold, only the switch and the text.
        /// </summary>
        public string reserve_mess_content { get; set; }
    }
}
