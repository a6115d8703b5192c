using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// Points rule for one scheme; ProjectNO is its only key, so there is one row of multipliers
    /// and time windows per scheme.
    /// </summary>
    [Serializable]
    public class PlusMemberPoint : BaseEntity
    {
        /// <summary>
        /// 方案号
        /// </summary>
        public virtual string ProjectNO { get; set; }
        /// <summary>
        /// 区域
        /// </summary>
        public virtual string Areaflag { get; set; }
        /// <summary>
        /// 生日翻倍
        /// </summary>
        public virtual string Calcbth { get; set; }
        /// <summary>
        /// 生日倍数
        /// </summary>
        public virtual int? Calcbthdaymul { get; set; }
        /// <summary>
        /// 生日月翻倍
        /// </summary>
        public virtual string Calcbthmoth { get; set; }
        /// <summary>
        /// 生日月倍数
        /// </summary>
        public virtual int? Calcbthmonmul { get; set; }
        /// <summary>
        /// 按天计算优惠标记
        /// </summary>
        public virtual string Calcdayflag { get; set; }
        /// <summary>
        /// 天数
        /// </summary>
        public virtual int? Calcday { get; set; }
        /// <summary>
        /// 天用倍数
        /// </summary>
        public virtual int? Calcdaymul { get; set; }
        /// <summary>
        /// 按天计算优惠标记
        /// </summary>
        public virtual string Calcweekflag { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual int? Calcweek { get; set; }
        /// <summary>
        /// 金额用倍数
        /// </summary>
        public virtual int? Calcweekmul { get; set; }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        /// 积点
        /// </summary>
        public virtual int? Calc { get; set; }
        /// <summary>
        /// 积累时间
        /// </summary>
        public virtual int? Calctime { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Speccalc { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }
        /// <summary>
        /// 时间段优惠
        /// </summary>
        public virtual string Timeflag { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime? Timebegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? Timeend { get; set; }
        /// <summary>
        /// 时间段倍数
        /// </summary>
        public virtual int? Calctimemul { get; set; }
        /// <summary>
        /// 按天计算优惠标记
        /// </summary>
        public virtual string Dayflag { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime? Daybegin { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime? Dayend { get; set; }
        /// <summary>
        /// 时间段倍数
        /// </summary>
        public virtual int? DateSectionMul { get; set; }
    }
}
