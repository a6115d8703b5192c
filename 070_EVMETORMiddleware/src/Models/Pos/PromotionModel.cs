using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// Promotion header. DBegin and DEnd bound the dates, while Sbegin and Send bound the time of
    /// day.
    /// </summary>
    [Serializable]
    public class PromotionModel
    {
        /// <summary>
        /// 单号
        /// </summary>
        public virtual string Promotionno { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string Salename { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Remark { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 标识
        /// </summary>
        public virtual string Mflag { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime DBegin { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime DEnd { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime Sbegin { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime Send { get; set; }

        /// <summary>
        /// One flag per weekday, from Sun to Sat.
        /// </summary>
        public virtual string Sun { get; set; }

        public virtual string Mon { get; set; }

        public virtual string Tue { get; set; }

        public virtual string Wed { get; set; }

        public virtual string Thu { get; set; }

        public virtual string Fri { get; set; }

        public virtual string Sat { get; set; }

        /// <summary>
        /// 会员标识
        /// </summary>
        public virtual string Member { get; set; }

        /// <summary>
        /// 会员限制时间
        /// </summary>
        public virtual string Day { get; set; }

        /// <summary>
        /// 生日优惠
        /// </summary>
        public virtual string Birthday { get; set; }

        /// <summary>
        /// 暂停标识
        /// </summary>
        public virtual string Stopflag { get; set; }

        /// <summary>
        /// 会员类型
        /// </summary>
        public virtual string Membertypeno { get; set; }

        /// <summary>
        /// 优惠方式
        /// </summary>
        public virtual string Fav { get; set; }

        /// <summary>
        /// 优惠计算模式
        /// </summary>
        public virtual string More { get; set; }

        public virtual string State { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operatorid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime Operatedate { get; set; }

        /// <summary>
        /// 审核人
        /// </summary>
        public virtual string Auditor { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual DateTime? Auditdate { get; set; }

        /// <summary>
        /// Details and ExcludeTypes are not initialised and stay null until assigned.
        /// </summary>
        public IList<PromotionProModel> Details { get; set; }

        public string BranchNo{get;set;}

        public IList<PromotionTypeModel> ExcludeTypes { get; set; }

        public string MemberTypeName { get; set; }
    }
}
