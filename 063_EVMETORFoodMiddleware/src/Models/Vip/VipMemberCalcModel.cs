/*
 * Holds one member type's point-earning rules: the base area flag, the birthday, holiday and
 * member-week switches, the multipliers and the date windows. The constructor fills in non-null
 * defaults, so a new instance reads as not earning points, with both holiday dates set to today.
 * IsPoint, IsBirth, IsMemberDay and AreaFlagName work as read-only values: each getter derives a
 * 是/否 or a label from the raw flag properties, and each setter discards what it is given. Nothing
 * here validates or links the flags; callers set Areaflag, Calcbth, Calcdayflag and Calcweekflag
 * and then read the display properties.
 */
using System;
namespace EVMETOR.Food.Middleware.Models.Vip
{
    [Serializable]
    public class VipMemberCalcModel : BaseViewModel
    {
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public VipMemberCalcModel()
        {
            // Timebegin and Timeend start from a fixed parsed constant rather than null, so both
            // are non-null after construction.
            this.Timebegin = Convert.ToDateTime("1900-01-01");
            this.Timeend = Convert.ToDateTime("1900-01-01");
            // Formatting DateTime.Now as yyyy-MM-dd and parsing it back drops the time part, and
            // the second format and parse gives the same value again. Called at 14:30, it gives
            // that same day at 00:00.
            this.Daybegin = Convert.ToDateTime(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")).ToString("yyyy-MM-dd"));
            this.Dayend = Convert.ToDateTime(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")).ToString("yyyy-MM-dd"));
            // Lastupdatetime keeps the full current time, unlike the midnight values given to
            // Daybegin and Dayend.
            this.Lastupdatetime = DateTime.Now;
            // Because Areaflag starts at "0", IsPoint reads 否 and AreaFlagName reads 不积分 until a
            // caller changes it.
            this.Areaflag = "0";
        }

        #region "Attributes"

        /// <summary>
        /// 会员类型编号
        /// </summary>
        public virtual String Typeno
        {
            get;
            set;
        }

        /// <summary>
        /// 积分区间标志（0不积分 1按消费金额积分 2按付款方式积分 3按品项大类积分 4按消费次数积分 5按品项小类积分 6交易数量 7付款笔数 8时段积分）
        /// </summary>
        public virtual String Areaflag
        {
            get;
            set;
        }

        /// <summary>
        /// 会员类型名称
        /// </summary>
        public virtual String MemberTypeName { get; set; }

        /// <summary>
        /// 是否积分
        /// </summary>
        public virtual String IsPoint
        {
            get
            {
                // Null, empty and "0" all give 否. Any other text gives 是, including a code the
                // AreaFlagName switch does not list, such as "9".
                if (!"0".Equals(Areaflag) && !string.IsNullOrEmpty(Areaflag))
                    return "是";
                else
                    return "否";
            }
            // The setter ignores its value, so this property always reflects Areaflag at the
            // moment it is read.
            set { ;}
        }

        /// <summary>
        /// 是否生日积分
        /// </summary>
        public virtual string IsBirth
        {
            // The match is exact and case-sensitive: only "Y" gives 是, so "y", "N" and null all
            // give 否. The setter discards its value.
            get { return "Y".Equals(Calcbth) ? "是" : "否"; }
            set { ;}
        }

        /// <summary>
        /// 是否节假日积分
        /// </summary>
        public virtual String IsMemberDay
        {
            get
            {
                // Either the holiday flag or the member-week flag being exactly "Y" is enough for
                // 是; both must differ from "Y" to get 否.
                if ("Y".Equals(Calcdayflag) || "Y".Equals(Calcweekflag))
                    return "是";
                else
                    return "否";
            }
            set { ;}
        }

        /// <summary>
        /// 积分区间标志名称
        /// </summary>
        public virtual string AreaFlagName
        {
            get
            {
                // Codes 1 to 8 have names taken from the Areaflag summary; "0", null or unknown
                // values all fall to "不积分".
                switch (Areaflag)
                {
                    case "1":
                        return "按消费金额积分";
                    case "2":
                        return "按付款方式积分";
                    case "3":
                        return "按品项大类积分";
                    case "4":
                        return "按消费次数积分";
                    case "5":
                        return "按品项小类积分";
                    case "6":
                        return "交易数量";
                    case "7":
                        return "付款笔数";
                    case "8":
                        return "时段积分";
                    default:
                        return "不积分";
                }
            }
            // Assignments are ignored, and the label is recomputed from Areaflag on every read.
            set { ;}
        }

        /// <summary>
        /// 其他积分金额
        /// </summary>
        public virtual Decimal Amount
        {
            get;
            set;
        }

        /// <summary>
        /// 未来积分时间类型（1日2月3年4永久5指定日期）
        /// </summary>
        public virtual String Timeflag
        {
            // Timeflag has no default and stays null until set, unlike Timebegin and Timeend.
            get;
            set;
        }


        /// <summary>
        /// 未来积分指定起始日期
        /// </summary>
        public virtual DateTime? Timebegin
        {
            get;
            set;
        }

        /// <summary>
        /// 时段结束时间
        /// </summary>
        public virtual DateTime? Timeend
        {
            get;
            set;
        }

        /// <summary>
        /// 末次更新时间
        /// </summary>
        public virtual DateTime? Lastupdatetime
        {
            get;
            set;
        }

        /// <summary>
        /// 积分区间内未来多少天
        /// </summary>
        public virtual Int32? Calctimemul
        {
            get;
            set;
        }

        /// <summary>
        /// 生日所在月区间内开始积分的天数
        /// </summary>
        public virtual Int32? Calcbthdaymul
        {
            get;
            set;
        }

        /// <summary>
        /// 生日所在月区间内结束积分的月份
        /// </summary>
        public virtual String Calcbthmoth
        {
            get;
            set;
        }

        /// <summary>
        /// 生日所在月区间内结束积分的天数
        /// </summary>
        public virtual Int32? Calcbthmonmul
        {
            get;
            set;
        }

        /// <summary>
        /// 生日
        /// </summary>
        public virtual String Calcbth
        {
            get;
            set;
        }

        /// <summary>
        /// 节日时段标志
        /// </summary>
        public virtual String Dayflag
        {
            get;
            set;
        }

        /// <summary>
        /// 节假日时段开始日期
        /// </summary>
        public virtual DateTime? Daybegin
        {
            // Daybegin and Dayend are nullable, but the constructor sets both to today at
            // midnight, so they hold the same date on a new instance.
            get;
            set;
        }

        /// <summary>
        /// 节假日时段结束日期
        /// </summary>
        public virtual DateTime? Dayend
        {
            get;
            set;
        }

        /// <summary>
        /// 节日天数
        /// </summary>
        public virtual Int32? DateSectionMul
        {
            get;
            set;
        }

        /// <summary>
        /// 节假日
        /// </summary>
        public virtual String Calcdayflag
        {
            get;
            set;
        }

        /// <summary>
        /// 节假日积分倍数
        /// </summary>
        public virtual Int32? Calcday
        {
            get;
            set;
        }

        /// <summary>
        /// 节假日积分日倍增（0不倍增1按每天）
        /// </summary>
        public virtual Int32? Calcdaymul
        {
            get;
            set;
        }

        /// <summary>
        /// 会员周日
        /// </summary>
        public virtual String Calcweekflag
        {
            get;
            set;
        }

        /// <summary>
        /// 会员周倍数
        /// </summary>
        public virtual Int32? Calcweek
        {
            get;
            set;
        }

        /// <summary>
        /// 会员周日积分倍增（0不倍增1按每天）
        /// </summary>
        public virtual Int32? Calcweekmul
        {
            get;
            set;
        }

        /// <summary>
        /// 积分倍数比例
        /// </summary>
        public virtual Int32? Calc
        {
            get;
            set;
        }

        /// <summary>
        /// 积分倍数金额
        /// </summary>
        public virtual Int32? Calctime
        {
            get;
            set;
        }

        /// <summary>
        /// 特殊日积分（单个时间段积分对象、活动日期内累计积分对象）
        /// </summary>
        public virtual String Speccalc
        {
            get;
            set;
        }

        /// <summary>
        /// 卡属性名称
        /// </summary>
        public virtual String CardAttributeName { get; set; }

        #endregion
    }
}
