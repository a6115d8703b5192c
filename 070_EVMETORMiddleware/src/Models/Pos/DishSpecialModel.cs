/*
 * Holds one special-price rule for a dish and spec: several price fields, a date range, a daily
 * time window, per-weekday flags, a member-type code, and state and operator fields. It is a plain
 * property bag with no validation. The constructor sets nothing, so strings start null, prices at
 * 0 and the non-nullable dates at DateTime.MinValue.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜之特例实体
    /// </summary>
    [Serializable]
    public class DishSpecialModel
    {
        public virtual long FlowID
        {
            get;
            set;
        }
        public virtual string DishNo
        {
            get;
            set;
        }
        /// <summary>
        /// 服务器用
        /// </summary>
        public virtual string DishNO
        {
            get;
            set;
        }
        /// <summary>
        /// MemberPrice, SpecialPrice, Price1, Price2 and MPrice1 are non-nullable decimals, so an
        /// unset price reads as 0, not as missing.
        /// </summary>
        public virtual decimal MemberPrice
        {
            get;
            set;
        }
        public virtual decimal SpecialPrice
        {
            get;
            set;
        }
        public virtual string Spec
        {
            get;
            set;
        }
        public virtual decimal Price1
        {
            get;
            set;
        }
        /// <summary>
        /// member2 不用
        /// </summary>
        public virtual decimal Price2
        {
            get;
            set;
        }
        public virtual decimal MPrice1
        {
            get;
            set;
        }
        /// <summary>
        /// Begin, End, Starttime and Endtime cannot be null; a rule built without them carries
        /// DateTime.MinValue in each.
        /// </summary>
        public virtual DateTime Begin
        {
            get;
            set;
        }
        public virtual DateTime End
        {
            get;
            set;
        }
        public virtual DateTime Starttime
        {
            get;
            set;
        }
        public virtual DateTime Endtime
        {
            get;
            set;
        }
        /// <summary>
        /// The seven weekday flags are plain strings whose allowed values are not checked here.
        /// </summary>
        public virtual string Sun
        {
            get;
            set;
        }
        public virtual string Mon
        {
            get;
            set;
        }
        public virtual string Tues
        {
            get;
            set;
        }
        public virtual string Wed
        {
            get;
            set;
        }
        public virtual string Thurs
        {
            get;
            set;
        }
        public virtual string Friday
        {
            get;
            set;
        }
        public virtual string Sat
        {
            get;
            set;
        }
        public virtual string No
        {
            get;
            set;
        }
        /// <summary>
        /// 会员分类缩写
        /// </summary>
        public virtual string MTypeno
        {
            get;
            set;
        }
        public virtual string State
        {
            get;
            set;
        }
        public virtual string OperId
        {
            get;
            set;
        }
        /// <summary>
        /// OperDate is the only nullable date in this class.
        /// </summary>
        public virtual DateTime? OperDate
        {
            get;
            set;
        }
        /// <summary>
        /// member2 不用
        /// </summary>
        public virtual string IsMemberDay
        {
            get;
            set;
        }
        /// <summary>
        /// member2 不用
        /// </summary>
        public virtual string MemberDay
        {
            get;
            set;
        }
        /// <summary>
        /// member2 不用
        /// </summary>
        public virtual string MemberBirthday
        {
            get;
            set;
        }

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="DishSpecialModel"/> instance.
        /// </summary>
        public DishSpecialModel()
        {
        }

        #endregion
    }
}
