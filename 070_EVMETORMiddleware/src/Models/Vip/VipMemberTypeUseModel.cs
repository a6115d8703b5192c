using System;
namespace EVMETOR.Middleware.Models.Vip
{
    /// <summary>
    /// 会员折扣计次类别
    /// </summary>
    [Serializable]
    public class VipMemberTypeUseModel
    {
        /// <summary>
        /// 营销计次营业部门
        /// </summary>
        public virtual string Branchno
        {
            get; set; }

        /// <summary>
        /// 营销计次会员卡类别
        /// </summary>
        public virtual string Typeno
        {
            get; set; }

        /// <summary>
        /// 标记
        /// N关闭
        /// Y开启
        /// </summary>
        public virtual string Flag
        {
            // "Y" turns counting on for this branch and type. "N" turns it off.
            get; set; }
    }
}
