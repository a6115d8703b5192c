/*
 * Flat member record holding profile, card, balance, points and current scheme values, all as
 * auto-properties with no logic or cross-checks. Many flags and amounts are held as strings, so
 * their allowed values are not fixed by this class. Callers read and write each property
 * independently.
 */
using System;

namespace WebService.Model.MobileShop
{
    /// <summary>
    /// X_会员资料
    /// </summary>
    public class MemberInfo
    {
        /// <summary>
        /// After this empty constructor every string property is null, numeric ones are 0,
        /// update_time is DateTime.MinValue and the two nullable dates are null.
        /// </summary>
        public MemberInfo() { }

        /// <summary>
        /// 微信支付openid
        /// 于2013-09-26 09:38 更新
        /// </summary>
        public string vch_openid { get; set; }

        /// <summary>
        /// 是否关注的微信公众号且会员  0未关注   1已关注
        /// 于2013-09-26 09:38 更新
        /// </summary>
        public string isgzmember { get; set; }
        public string email { get; set; }
        public string vch_liking { get; set; }
        /// <summary>
        /// 会员代号
        /// </summary>
        public string vch_id { get; set; }
        /// <summary>
        /// 会员地址
        /// </summary>
        public string vch_address { get; set; }
        /// <summary>
        /// 会员电话
        /// </summary>
        public string vch_tel { get; set; }
        /// <summary>
        /// 是否挂失
        /// </summary>
        public string ch_state { get; set; }
        /// <summary>
        /// Held as a string, not a bool, like the other flags here; nothing in the class limits its
        /// values.
        /// </summary>
        public string IsTempMember { get; set; }
        public string ch_point_change { get; set; }
        public string ch_change_num { get; set; }
        /// <summary>
        /// 性别
        /// </summary>
        public int vch_sex { get; set; }

        public string PCode { get; set; }

        #region  方案属性
        /// <summary>
        /// The plus_ properties describe the member's current scheme; plus_projectno,
        /// plus_projectno2 and plus_projectno3 are three separate slots, not a list, so a fourth
        /// would need a new property.
        /// </summary>
        public string plus_projectno { get; set; }
        public string plus_fav_type2 { get; set; }
        public string plus_projectno2 { get; set; }
        public string plus_projectno3 { get; set; }
        public string pointRule { get; set; }
        public string plus_state { get; set; }
        public string plus_id { get; set; }

        public string plus_name { get; set; }
        /// <summary>
        /// 当前方案过期
        /// </summary>
        public string plus_expiredate { get; set; }
        public string plus_fav_type { get; set; }
        /// <summary>
        /// 菜品方案、账单方案
        /// </summary>
        public string plus_fav { get; set; }
        public string mwmprice_type { get; set; }
        /// <summary>
        /// 限制截止时间
        /// </summary>
        public DateTime? dt_limit { get; set; }
        /// <summary>
        /// 按菜计费：1按量计费 0反之
        /// </summary>
        public string ch_spec_calc { get; set; }

        /// <summary>
        /// int_calc is an int while the similarly named ch_int_calc further down is a string; the
        /// class does not keep them in step.
        /// </summary>
        public int int_calc { get; set; }
        #endregion
        /// <summary>
        /// 更新时间
        /// 于2013-09-26 09:38 更新
        /// </summary>
        public DateTime update_time { get; set; }

        /// <summary>
        /// typeno and typename are stored separately; nothing here ties a type number to its name.
        /// </summary>
        public string typeno { get; set; }
        public string typename { get; set; }
        /// <summary>
        /// 会员卡
        /// </summary>
        public string memberCard { get; set; }
        /// <summary>
        /// memberNo, memberCard, vch_cardnumber and vch_id are independent properties, and the
        /// class does not keep them consistent with one another.
        /// </summary>
        public string memberNo { get; set; }
        /// <summary>
        /// 卡号
        /// </summary>
        public string vch_cardnumber { get; set; }
        /// <summary>
        /// 积分
        /// </summary>
        public decimal point { get; set; }
        /// <summary>
        /// 余额
        /// </summary>
        public string money { get; set; }
        /// <summary>
        /// 发票数量
        /// </summary>
        public int ticketCount { get; set; }
        /// <summary>
        /// amount and realamount are decimals while vch_realamount holds text; no conversion links
        /// them, so each must be set on its own.
        /// </summary>
        public decimal amount { get; set; }
        public string vch_realamount { get; set; }
        public decimal realamount { get; set; }
        /// <summary>
        /// 折扣
        /// </summary>
        public int vip_discount { get; set; }
        /// <summary>
        /// A string flag; like the other ch_ properties its accepted values are not checked here.
        /// </summary>
        public string ch_favourable { get; set; }
        /// <summary>
        /// 相对权限
        /// </summary>
        public string mprice_type { get; set; }
        public string vip_name { get; set; }

        public string ch_attribute { get; set; }
        /// <summary>
        /// ch_projectno is separate from the plus_projectno slots above; setting one does not
        /// change the other.
        /// </summary>
        public string ch_projectno { get; set; }
        /// <summary>
        /// 生日
        /// </summary>
        public DateTime? dt_birthday { get; set; }
        /// <summary>
        /// bth_flag is a string stored apart from dt_birthday, so a birthday can be present or null
        /// whatever the flag holds.
        /// </summary>
        public string bth_flag { get; set; }
        public string ch_area_flag { get; set; }
        public string ch_calc_type { get; set; }
        public string ch_int_calc { get; set; }
        /// <summary>
        /// int_calc_time and num_amount start at 0 and stay there unless set, so a 0 does not
        /// distinguish unset from a real zero.
        /// </summary>
        public int int_calc_time { get; set; }
        public decimal num_amount { get; set; }
        public string plus_discount { get; set; }
        public string plus_notice { get; set; }
    }
}
