/*
 * Holds one member type's calculation settings as flag and multiplier groups for birthday, birth
 * month, day and week. These are followed by time-section and date-section ranges with their own
 * multipliers. Every numeric and date field is nullable, so an unset setting reads as null, not
 * zero.
 */
using System;
namespace EVMETOR.Middleware.Models.Vip
{
    [Serializable]
    /// <summary>
    /// VipMemberCalcModel:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class VipMemberCalcModel
    {
        #region Model
        public virtual string Typeno { get; set; }
        public virtual string AreaFlag { get; set; }
        public virtual string CalcBth { get; set; }
        /// <summary>
        /// CalcBth is the flag and CalcBthdayMul the multiplier. The same flag-then-multiplier
        /// order repeats for the month, day and week groups below.
        /// </summary>
        public virtual int? CalcBthdayMul { get; set; }
        public virtual string CalcBthMoth { get; set; }
        public virtual int? CalcBthmonMul { get; set; }
        public virtual string CalcDayflag { get; set; }
        public virtual int? CalcDay { get; set; }
        public virtual int? CalcDayMul { get; set; }
        public virtual string CalcWeekflag { get; set; }
        public virtual int? CalcWeek { get; set; }
        public virtual int? CalcWeekMul { get; set; }
        public virtual decimal? Amount { get; set; }
        public virtual int? INT_CALC { get; set; }
        public virtual int? INT_CALC_TIME { get; set; }
        public virtual string SpecCalc { get; set; }
        public virtual DateTime? Lastupdatetime { get; set; }

        // 折扣专用字段
        public virtual string Timeflag { get; set; }
        public virtual DateTime? TimeBegin { get; set; }
        public virtual DateTime? TimeEnd { get; set; }
        public virtual int? TimeSectionMul { get; set; }

        // 积分专用字段
        public virtual string Dayflag { get; set; }
        /// <summary>
        /// The date section mirrors the time section: a flag, a nullable begin and end, and a
        /// nullable multiplier.
        /// </summary>
        public virtual DateTime? DayBegin { get; set; }
        public virtual DateTime? DayEnd { get; set; }
        public virtual int? DateSectionMul { get; set; }

        /// <summary>
        /// 是否活动计算（活动计算优先级较高）
        /// </summary>
        public bool isPlusProject { get; set; }
        /// <summary>
        /// 优惠编号
        /// </summary>
        public string PMID { get; set; }
        #endregion Model
    }
}
