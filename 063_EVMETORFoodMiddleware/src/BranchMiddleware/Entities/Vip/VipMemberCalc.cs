/*
 * Holds one set of point-accumulation rule settings, keyed by a member type number. It has string
 * flags for birthday, daily and weekly rules, integer multipliers and counts, a spending amount, a
 * rule-type code and two optional windows (time and date), each with its own multiplier. The class
 * is a serializable data holder only: no method reads the settings together or checks that they
 * are consistent, and this file defines no column mapping for it.
 */
using EVMETOR.Food.Branch.Core.Data;


namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    /// <summary>
    /// As with VipMember, runtime serialization captures these private fields, so field names and
    /// types form the serialized state.
    /// </summary>
    [System.Serializable]
    public class VipMemberCalc : BaseEntity
    {
        #region Model
        /// <summary>
        /// Same name and type as VipMember.Typeno, a string.
        /// </summary>
        private string _typeno;
        private string _areaFlag;
        private string _calc_bth;
        /// <summary>
        /// Counts and multipliers are int?, so a rule that is not set can hold null rather than
        /// zero.
        /// </summary>
        private int? _calc_bthday_mul;
        private string _calc_bth_moth;
        private int? _calc_bthmon_mul;
        private string _calc_dayflag;
        private int? _calc_day;
        private int? _calc_day_mul;
        private string _calc_weekflag;
        private int? _calc_week;
        private int? _calc_week_mul;
        private decimal? _amount;
        private int? _int_calc;
        private int? _int_calc_time;
        private string _specCalc;
        private System.DateTime? _lastupdatetime;

        /// <summary>
        /// The fields after this break form two windows, time and date, each with a string flag, a
        /// nullable begin and end, and its own multiplier.
        /// </summary>
        private string _timeFlag;
        private System.DateTime? _timeBegin;
        private System.DateTime? _timeEnd;
        private int? _timesectionmul;
        private string _dayFlag;
        private System.DateTime? _dayBegin;
        private System.DateTime? _dayEnd;
        private int? _datesectionmul;
        /// <summary>
        /// typeno
        /// </summary>
        public virtual string Typeno
        {
            get { return _typeno; }
            set { _typeno = value; }
        }
        /// <summary>
        /// A区/B区/H区
        /// </summary>
        public virtual string AreaFlag
        {
            get { return _areaFlag; }
            set { _areaFlag = value; }
        }
        /// <summary>
        /// 生日全月
        /// </summary>
        public virtual string CalcBth
        {
            get { return _calc_bth; }
            set { _calc_bth = value; }
        }
        /// <summary>
        /// 生日当日倍数
        /// </summary>
        public virtual int? CalcBthdayMul
        {
            get { return _calc_bthday_mul; }
            set { _calc_bthday_mul = value; }
        }
        /// <summary>
        /// 生日月
        /// </summary>
        public virtual string CalcBthMoth
        {
            get { return _calc_bth_moth; }
            set { _calc_bth_moth = value; }
        }
        /// <summary>
        /// 生日月倍数
        /// </summary>
        public virtual int? CalcBthmonMul
        {
            get { return _calc_bthmon_mul; }
            set { _calc_bthmon_mul = value; }
        }
        /// <summary>
        /// 每天
        /// </summary>
        public virtual string CalcDayflag
        {
            get { return _calc_dayflag; }
            set { _calc_dayflag = value; }
        }
        /// <summary>
        /// 每天几条
        /// </summary>
        public virtual int? CalcDay
        {
            get { return _calc_day; }
            set { _calc_day = value; }
        }
        /// <summary>
        /// 每天倍数
        /// </summary>
        public virtual int? CalcDayMul
        {
            get { return _calc_day_mul; }
            set { _calc_day_mul = value; }
        }
        /// <summary>
        /// 每周
        /// </summary>
        public virtual string CalcWeekflag
        {
            get { return _calc_weekflag; }
            set { _calc_weekflag = value; }
        }
        /// <summary>
        /// 每周几条
        /// </summary>
        public virtual int? CalcWeek
        {
            get { return _calc_week; }
            set { _calc_week = value; }
        }
        /// <summary>
        /// 每周倍数
        /// </summary>
        public virtual int? CalcWeekMul
        {
            get { return _calc_week_mul; }
            set { _calc_week_mul = value; }
        }
        /// <summary>
        /// 消费金额（会员卡励积规则专用）
        /// </summary>
        public virtual decimal? Amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// 规则类型（1-生日、2-天数、3-周数、4-累计消费额，默认为0未启用）
        /// </summary>
        public virtual int? INT_CALC
        {
            // The summary lists codes 1 to 4 with 0 as disabled, but the property accepts any int
            // or null, so callers must decide how to treat null and values outside that range.
            get { return _int_calc; }
            set { _int_calc = value; }
        }
        /// <summary>
        /// 天数
        /// </summary>

        public virtual int? INT_CALC_TIME
        {
            get { return _int_calc_time; }
            set { _int_calc_time = value; }
        }
        /// <summary>
        /// 多倍(1-倍数相乘、2-新增条数)
        /// </summary>
        public virtual string SpecCalc
        {
            // A string, so the modes in the summary are stored as the characters "1" and "2", not
            // as numbers.
            get { return _specCalc; }
            set { _specCalc = value; }
        }
        /// <summary>
        /// 最后操作日期
        /// </summary>
        public virtual System.DateTime? Lastupdatetime
        {
            get { return _lastupdatetime; }
            set { _lastupdatetime = value; }
        }

        /// <summary>
        /// 时间类型
        /// </summary>
        public virtual string Timeflag
        {
            get { return _timeFlag; }
            set { _timeFlag = value; }
        }
        /// <summary>
        /// 时间零
        /// </summary>
        public virtual System.DateTime? TimeBegin
        {
            // Nothing in this class requires TimeBegin to come before TimeEnd, or both to be set
            // together; either can be null on its own.
            get { return _timeBegin; }
            set { _timeBegin = value; }
        }
        /// <summary>
        /// 时间零
        /// </summary>
        public virtual System.DateTime? TimeEnd
        {
            get { return _timeEnd; }
            set { _timeEnd = value; }
        }
        /// <summary>
        /// 时间零
        /// </summary>
        public virtual int? TimeSectionMul
        {
            // The multiplier for the time window; it is independent of CalcDayMul and CalcWeekMul,
            // and nothing here says how they combine.
            get { return _timesectionmul; }
            set { _timesectionmul = value; }
        }
        /// <summary>
        /// 日期类型
        /// </summary>
        public virtual string Dayflag
        {
            get { return _dayFlag; }
            set { _dayFlag = value; }
        }
        /// <summary>
        /// 日期零
        /// </summary>
        public virtual System.DateTime? DayBegin
        {
            // The date window follows the same pattern as the time window: a Dayflag, a nullable
            // begin and end with no ordering check, and DateSectionMul as its multiplier.
            get { return _dayBegin; }
            set { _dayBegin = value; }
        }
        /// <summary>
        /// 日期零
        /// </summary>
        public virtual System.DateTime? DayEnd
        {
            get { return _dayEnd; }
            set { _dayEnd = value; }
        }
        /// <summary>
        /// 日期零
        /// </summary>
        public virtual int? DateSectionMul
        {
            get { return _datesectionmul; }
            set { _datesectionmul = value; }
        }
        #endregion Model

    }

}
