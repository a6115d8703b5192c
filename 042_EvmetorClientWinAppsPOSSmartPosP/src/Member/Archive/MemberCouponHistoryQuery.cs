using System;
using Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Common.ComBase;
namespace Evmetor.Client.WinApps.POS.SmartPosPro.LocalMode.Member.Archive
{
    [Serializable]
    public class MemberCouponStatus
    {
        /// <summary>
        /// 整倍卷ID
        /// </summary>
        public long MemberCouponId { get; set; }
        /// <summary>
        /// 整倍卷状态 
        /// </summary>
        public BizCom.CouponUseStatus Status { get; set; }
    }

    /// <summary>
    /// Income per coupon; Type 1 is a member coupon and 3 an exchange coupon, as the summary
    /// states.
    /// </summary>
    [Serializable]
    public class MemberCouponInComeAmount
    {
        /// <summary>
        /// 整倍卷ID
        /// </summary>
        public long ECouponId { get; set; }
        /// <summary>
        /// 整倍卷收入
        /// </summary>
        public decimal InComeAmount { get; set; }
        /// <summary>
        /// 类型 1-会员券 3-兑换券
        /// </summary>
        public byte Type { get; set; }
        
    }
}
