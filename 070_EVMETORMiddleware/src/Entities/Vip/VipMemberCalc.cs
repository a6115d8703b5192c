using System;
using Castle.DynamicProxy;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// Holds the point-earning rules for a member type, and Typeno matches VipMember.Typeno. This
    /// file has no mapping class for it, so its table and column names are not defined here.
    /// </summary>
    [Serializable]
    public class VipMemberCalc : BaseEntity
    {
        /// <summary>
        ///会员种类
        /// </summary>
        public virtual string Typeno { get; set; }
        /// <summary>
        ///		区域标记
        /// </summary>
        public virtual string AreaFlag { get; set; }
        /// <summary>
        ///		生日月积分标志
        /// </summary>
        public virtual string CalcBth { get; set; }
        /// <summary>
        ///		生日月积分倍数
        /// </summary>
        public virtual int? CalcBthdayMul { get; set; }
        /// <summary>
        ///		生日月
        /// </summary>
        public virtual string CalcBthMoth { get; set; }
        /// <summary>
        ///		生日月积分倍数
        /// </summary>
        public virtual int? CalcBthmonMul { get; set; }
        /// <summary>
        ///		积分有效期
        /// </summary>
        public virtual string CalcDayflag { get; set; }
        /// <summary>
        ///		积分有效期（增加）
        /// </summary>
        public virtual int? CalcDay { get; set; }
        /// <summary>
        ///		积分的倍数
        /// </summary>
        public virtual int? CalcDayMul { get; set; }
        /// <summary>
        ///		按星期的有效期
        /// </summary>
        public virtual string CalcWeekflag { get; set; }
        /// <summary>
        ///		按星期有效期（周）
        /// </summary>
        public virtual int? CalcWeek { get; set; }
        /// <summary>
        ///		按星期周积分倍数
        /// </summary>
        public virtual int? CalcWeekMul { get; set; }
        /// <summary>
        ///		储值额折换积分额  （多少钱换取一个积分）
        /// </summary>
        public virtual decimal? Amount { get; set; }
        /// <summary>
        ///		积分类型
        /// </summary>
        public virtual int? INT_CALC { get; set; }
        /// <summary>
        ///		积分开始时间
        /// </summary>
        public virtual int? INT_CALC_TIME { get; set; }
        /// <summary>
        ///		特殊累积积分标志   ——Y/N
        /// </summary>
        public virtual string SpecCalc { get; set; }
        /// <summary>
        ///		修改时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }
        /// <summary>
        ///		时间区段控制标志
        /// </summary>
        public virtual string Timeflag { get; set; }
        /// <summary>
        ///		时间区段开始
        /// </summary>
        public virtual DateTime? TimeBegin { get; set; }
        /// <summary>
        ///		时间区段截止
        /// </summary>
        public virtual DateTime? TimeEnd { get; set; }
        /// <summary>
        ///		时间区段倍数值
        /// </summary>
        public virtual int? TimeSectionMul { get; set; }
        /// <summary>
        ///		日期区段控制标志
        /// </summary>
        public virtual string Dayflag { get; set; }
        /// <summary>
        ///		日期区段开始
        /// </summary>
        public virtual DateTime? DayBegin { get; set; }
        /// <summary>
        ///		日期区段截止
        /// </summary>
        public virtual DateTime? DayEnd { get; set; }
        /// <summary>
        ///		日期区段倍数
        /// </summary>
        public virtual int? DateSectionMul { get; set; }


    }

}
