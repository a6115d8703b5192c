using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    /// <summary>
    /// 会员区域方式计算
    /// </summary>
    [Serializable]
    public class VipMemberCalc : BaseEntity
    {
        /// <summary>
        /// 类型编号
        /// </summary>
        public virtual string Typeno { get; set; }

        /// <summary>
        /// 区域
        /// </summary>
        public virtual string Areaflag { get; set; }

        /// <summary>
        /// 生日月份标志
        /// </summary>
        public virtual string Calcbth { get; set; }

        /// <summary>
        /// 生日月份倍数
        /// </summary>
        public virtual Int32? Calcbthdaymul { get; set; }

        /// <summary>
        /// 阳历标志
        /// </summary>
        public virtual string Calcbthmoth { get; set; }

        /// <summary>
        /// 阳历倍数
        /// </summary>
        public virtual Int32? Calcbthmonmul { get; set; }

        /// <summary>
        /// 日标志
        /// </summary>
        public virtual string Calcdayflag { get; set; }

        /// <summary>
        /// 周日
        /// </summary>
        public virtual Int32? Calcday { get; set; }

        /// <summary>
        /// 周日倍数
        /// </summary>
        public virtual Int32? Calcdaymul { get; set; }

        /// <summary>
        /// 周标志
        /// </summary>
        public virtual string Calcweekflag { get; set; }

        /// <summary>
        /// 周
        /// </summary>
        public virtual Int32? Calcweek { get; set; }

        /// <summary>
        /// 周倍数
        /// </summary>
        public virtual Int32? Calcweekmul { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
       
        public virtual decimal? Amount { get; set; }

        /// <summary>
        /// 计算方式
        /// </summary>
        public virtual Int32? Calc { get; set; }

        /// <summary>
        /// 段长
        /// </summary>
        public virtual Int32? Calctime { get; set; }
       
        /// <summary>
        /// 特别计算
        /// </summary>
        public virtual string Speccalc { get; set; }

        /// <summary>
        /// 最后修改时间
        /// </summary>
        public virtual DateTime? Lastupdatetime { get; set; }

        /// <summary>
        /// 时间段时间标志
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
        /// 段长倍数(待替换:时段倍数)
        /// </summary>
        public virtual Int32? Calctimemul { get; set; }

        /// <summary>
        /// 时间段日期标志
        /// </summary>
        public virtual string Dayflag { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime? Daybegin { get; set; }

        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime? Dayend { get; set; }

        /// <summary>
        /// 日期区间倍数
        /// </summary>
        public virtual Int32? DateSectionMul { get; set; }       
    }
}
