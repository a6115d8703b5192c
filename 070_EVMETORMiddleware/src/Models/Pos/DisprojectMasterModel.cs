/*
 * Holds the header of a discount scheme: number, name, optional date range, weekday switches, a
 * stop flag, member-type and dish flags, operator fields and member-birthday settings. The detail
 * rows sit in Details, outside the ORM region. Nothing here creates that list, so it is null until
 * assigned.
 */
using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 优惠方案主表实体类
    /// </summary>
    [Serializable]
    public class DisprojectMasterModel
    {
        #region ORM属性
        public virtual string Projectno
        {
            get;
            set;
        }

        public virtual string Projectname
        {
            get;
            set;
        }

        /// <summary>
        /// Begin and End are nullable, so either bound of the date range can be left null.
        /// </summary>
        public virtual DateTime? Begin
        {
            get;
            set;
        }

        public virtual DateTime? End
        {
            get;
            set;
        }
        /// <summary>
        /// Sun through Sat are independent text flags; their values are not checked here.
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

        public virtual string Stopflag
        {
            get;
            set;
        }

        public virtual string Mtypeno
        {
            get;
            set;
        }

        public virtual string Dishflag
        {
            get;
            set;
        }

        /// <summary>
        /// 操作员Id
        /// </summary> 		
        public virtual string Operid
        {
            get;
            set;
        }

        /// <summary>
        /// 操作日期
        /// </summary> 		
        public virtual DateTime? Operdate
        {
            get;
            set;
        }

        /// <summary>
        /// 会员生日开启类别(0：禁用，1：生日月，2：生日时间段)
        /// </summary> 		
        public virtual string Mstart
        {
            get;
            set;
        }

        /// <summary>
        /// 会员生日 X天内有效(填-1为无限制，填 0 为仅限生日当天，填 >0 为生日前后 X天内有效)
        /// </summary> 		
        public virtual string Mday
        {
            // Mday is text, so the -1, 0 and positive rules in its note only apply after a caller
            // parses it; a non-numeric value is not rejected here.
            get;
            set;
        }

        /// <summary>
        /// 这里的“Enablebirthday”是 会员生日启用代金券(有0、1两个不可变值，1表示启用)
        /// </summary> 		
        public virtual string Enablebirthday
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// 优惠方案明细
        /// </summary>
        public System.Collections.Generic.IList<DiscountProjectDetailModel> Details { get; set; }
    }
}
