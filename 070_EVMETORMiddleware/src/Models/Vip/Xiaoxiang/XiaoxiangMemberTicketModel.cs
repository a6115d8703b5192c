using System;

namespace EVMETOR.Middleware.Models.Vip.Xiaoxiang
{
    /// <summary>
    /// Coupon as it appears in the member's coupon list. Selected holds UI state.
    /// </summary>
    [Serializable]
    public class XiaoxiangMemberTicketModel
    {
        /// <summary>
        /// 是否选择该优惠券
        /// </summary>
        public bool Selected { get; set; }
        /// <summary>
        /// 优惠券编码
        /// </summary>
        public string cert_code { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        /// 礼券编号
        /// </summary>
        public string giftcert_no { get; set; }
        /// <summary>
        /// 优惠券类型
        /// </summary>
        public string gift_type { get; set; }
        /// <summary>
        /// 优惠券类型名称
        /// </summary>
        public string gift_typename { get; set; }
        /// <summary>
        /// 优惠券满足金额
        /// </summary>
        public decimal gift_fullmoney { get; set; }
        /// <summary>
        /// 优惠券优惠金额
        /// </summary>
        public decimal gift_money { get; set; }
        /// <summary>
        /// 优惠券状态
        /// </summary>
        public String status { get; set; }
        /// <summary>
        /// 起用日期
        /// </summary>
        public DateTime? begin_date { get; set; }
        /// <summary>
        /// 起用日期
        /// </summary>
        public String begin_date_do
        {
            get
            {
                // A null date is shown as "no limit". A set date is formatted as yyyy-MM-dd and
                // drops the time.
                if (begin_date == null)
                {
                    return "无限制";
                }
                else
                {
                    return begin_date.Value.ToString("yyyy-MM-dd");
                }
            }
        }
        /// <summary>
        /// 失效日期
        /// </summary>
        public DateTime? end_date { get; set; }
        /// <summary>
        /// 失效日期
        /// </summary>
        public String end_date_do
        {
            get
            {
                // A null date is shown as "no limit", otherwise the date is formatted as
                // yyyy-MM-dd.
                if (end_date == null)
                {
                    return "无限制";
                }
                else
                {
                    return end_date.Value.ToString("yyyy-MM-dd");
                }
            }
        }
        /// <summary>
        /// 发放门店
        /// </summary>
        public string send_branch { get; set; }
        /// <summary>
        /// 门店名称
        /// </summary>
        public string branch_name { get; set; }
        /// <summary>
        /// 来源
        /// </summary>
        public string coupon_source_txt
        {
            get
            {
                // Only "2" counts as offline. Any other value, null included, is shown as online.
                if (coupon_source == "2")
                {
                    return "线下";
                }
                else
                {
                    return "线上";
                }
            }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public string coupon_source { get; set; }
        /// <summary>
        /// 优惠券编号
        /// </summary>
        public string coupon_code { get; set; }

        /// <summary>
        /// 增加来源标识
        /// </summary>
        public int platform { get; set; }
    }
}
