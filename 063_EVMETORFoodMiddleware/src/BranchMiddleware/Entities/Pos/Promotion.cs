using System;

using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Promotion header row. Dishes and target restaurant types hang off it through Promotionno,
    /// which is the key in all three promotion tables.
    /// </summary>
    [Serializable]
    public class Promotion : BaseEntity
    {
        /// <summary>
        /// 促销单号
        /// </summary>
        public virtual string Promotionno { get; set; }

        /// <summary>
        /// 促销券名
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
        /// 有效标记
        /// </summary>
        public virtual string Mflag { get; set; }

        /// <summary>
        /// 活动开始日期
        /// </summary>
        public virtual DateTime DBegin { get; set; }

        /// <summary>
        /// 活动结束日期
        /// </summary>
        public virtual DateTime DEnd { get; set; }

        /// <summary>
        /// 活动开始时间
        /// </summary>
        public virtual DateTime Sbegin { get; set; }

        /// <summary>
        /// 活动结束时间
        /// </summary>
        public virtual DateTime Send { get; set; }

        /// <summary>
        /// 是否星期日有效
        /// </summary>
        public virtual string Sun { get; set; }

        /// <summary>
        /// 是否星期一有效
        /// </summary>
        public virtual string Mon { get; set; }

        /// <summary>
        /// 是否星期二有效
        /// </summary>
        public virtual string Tue { get; set; }

        /// <summary>
        /// 是否星期三有效
        /// </summary>
        public virtual string Wed { get; set; }

        /// <summary>
        /// 是否星期四有效
        /// </summary>
        public virtual string Thu { get; set; }

        /// <summary>
        /// 是否星期五有效
        /// </summary>
        public virtual string Fri { get; set; }

        /// <summary>
        /// 是否星期六有效
        /// </summary>
        public virtual string Sat { get; set; }

        /// <summary>
        /// 优惠对象(Y/N)
        /// </summary>
        public virtual string Member { get; set; }

        /// <summary>
        /// 优惠天数
        /// </summary>
        public virtual int Day { get; set; }

        /// <summary>
        /// 优惠生日(Y/N)
        /// </summary>
        public virtual string Birthday { get; set; }

        /// <summary>
        /// 停用标志(Y/N)
        /// </summary>
        public virtual string Stopflag { get; set; }

        /// <summary>
        /// 会员类型编号
        /// </summary>
        public virtual string Membertypeno { get; set; }

        /// <summary>
        /// 优惠会员(Y/N)
        /// </summary>
        public virtual string Fav { get; set; }

        /// <summary>
        /// 是否可以与优惠会员同时享受其它优惠
        /// </summary>
        public virtual string More { get; set; }

        /// <summary>
        /// 状态(Y/N)
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 录入ID
        /// </summary>
        public virtual string Operatorid { get; set; }

        /// <summary>
        /// 录入Date
        /// </summary>
        public virtual DateTime Operatedate { get; set; }

        /// <summary>
        /// 审核人ID
        /// </summary>
        public virtual string Auditor { get; set; }

        /// <summary>
        /// 审核日期
        /// </summary>
        public virtual Nullable<DateTime> Auditdate { get; set; }

    }
}
