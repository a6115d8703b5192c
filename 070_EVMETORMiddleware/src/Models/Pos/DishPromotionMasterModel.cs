/*
 * Holds the header of a dish promotion sheet: the dish and spec it targets, an amount, its date
 * and time windows, weekday switches, and state, audit and operator fields. It has no logic. The
 * empty constructor leaves strings null, Amt at 0 and the non-nullable dates at DateTime.MinValue.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 菜品促销档主表实体类
    /// </summary>
    [Serializable]
    public class DishPromotionMasterModel
    {
        public virtual string Sheetno
        {
            get;
            set;
        }
        public virtual string Dishno
        {
            get;
            set;
        }
        public virtual string Spec
        {
            get;
            set;
        }
        public virtual decimal Amt
        {
            get;
            set;
        }
        /// <summary>
        /// Begintime and Endtime are nullable, so an unset window stays null, while Begin and End
        /// below cannot be null and default to DateTime.MinValue.
        /// </summary>
        public virtual DateTime? Begintime
        {
            get;
            set;
        }
        public virtual DateTime? Endtime
        {
            get;
            set;
        }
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
        public virtual string State
        {
            get;
            set;
        }
        public virtual string VchAudit
        {
            get;
            set;
        }
        public virtual DateTime? DtAudit
        {
            get;
            set;
        }
        public virtual string Operid
        {
            get;
            set;
        }
        public virtual DateTime? Operdate
        {
            get;
            set;
        }
        public virtual string Stop
        {
            get;
            set;
        }
        public virtual string Trans
        {
            get;
            set;
        }
        /// <summary>
        /// Sun through Sat are seven independent text flags, one per weekday; this class does not
        /// check their values.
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

        #region Constructors

        /// <summary>
        /// Sets nothing, so every reference member starts null.
        /// </summary>
        public DishPromotionMasterModel()
        {
        }

        #endregion Constructors


    }
}
