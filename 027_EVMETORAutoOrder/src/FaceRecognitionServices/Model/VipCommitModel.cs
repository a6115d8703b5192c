/*
 * Plain data classes for a member record, holding name, points, balance, phone, string flags and a
 * coupon list whose entries keep amounts, descriptions and date strings.
 */
using System.Collections.Generic;

namespace EVMETOR.AutoOrder.FaceRecognitionServices.Model
{
    public class VipCommitModel
    {
        public string vip_no { set; get; }
        //会员姓名
        public string vip_name { set; get; }
        //会员积分
        public decimal vip_accnum { set; get; }
        //会员余额
        public decimal residual_amt { set; get; }
        //手机号
        public string mobile { set; get; }
        /// <summary>
        /// 储值开启 0关  1开
        /// </summary>
        public string saving_flag { set; get; }
        public string ralvibex_flag { set; get; }

        /// <summary>
        /// Set independently of coupons.Count; nothing in this class keeps the two in step.
        /// </summary>
        public int coupon_num { set; get; }

        /// <summary>
        /// Null until assigned, even when coupon_num is above zero.
        /// </summary>
        public List<CouponInfo> coupons { set; get; }
        public int use_num { set; get; }
    }

    public class CouponInfo
    {
        public decimal face_amt { set; get; }
        public string desc_short { set; get; }
        public string condition_use { set; get; }
        /// <summary>
        /// Dates are held as plain strings, so no parsing or validation happens here.
        /// </summary>
        public string effect_date { set; get; }
        public string expire_date { set; get; }
        public string desc_detail { set; get; }
    }
}
