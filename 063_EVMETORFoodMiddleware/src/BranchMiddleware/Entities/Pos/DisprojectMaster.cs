using System;
using EVMETOR.Food.Branch.Core.Data;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// A discount scheme header with an optional date range, weekday flags, a stop flag, an
    /// applicable member type, a dish flag and member-day and birthday settings.
    /// </summary>
    [Serializable]
    public class DisprojectMaster : BaseEntity
    {
        ///<summary>
        ///方案编号(10位)
        ///</summary>
        public virtual string Projectno { get; set; }

        ///<summary>
        ///方案名称(100字)
        ///</summary>
        public virtual string Projectname { get; set; }

        ///<summary>
        ///开始日期
        ///</summary>
        public virtual Nullable<DateTime> Begin { get; set; }

        ///<summary>
        ///结束日期
        ///</summary>
        public virtual Nullable<DateTime> End { get; set; }

        ///<summary>
        ///星期天(0-8)
        ///</summary>
        public virtual string Sun { get; set; }

        ///<summary>
        ///星期一(0-8)
        ///</summary>
        public virtual string Mon { get; set; }

        ///<summary>
        ///星期二(0-8)
        ///</summary>
        public virtual string Tues { get; set; }

        ///<summary>
        ///星期三(0-8)
        ///</summary>
        public virtual string Wed { get; set; }

        ///<summary>
        ///星期四(0-8)
        ///</summary>
        public virtual string Thurs { get; set; }

        ///<summary>
        ///星期五(0-8)
        ///</summary>
        public virtual string Friday { get; set; }

        ///<summary>
        ///星期六(0-8)
        ///</summary>
        public virtual string Sat { get; set; }

        ///<summary>
        ///停用标志(0:否 1:是)
        ///</summary>
        public virtual string Stopflag { get; set; }

        ///<summary>
        ///适用会员类型
        ///</summary>
        public virtual string Mtypeno { get; set; }

        ///<summary>
        ///是否适用菜品(0:否 1:是)
        ///</summary>
        public virtual string Dishflag { get; set; }

        ///<summary>
        ///建立人
        ///</summary>
        public virtual string Operid { get; set; }

        ///<summary>
        ///建立日期
        ///</summary>
        public virtual Nullable<DateTime> Operdate { get; set; }

        ///<summary>
        ///会员优惠起始金额
        ///</summary>
        public virtual string Mstart { get; set; }

        ///<summary>
        ///会员优惠每注优惠数
        ///</summary>
        public virtual string Mday { get; set; }

        ///<summary>
        ///会员生日特惠是否启用(1:启用   0：停用)
        ///</summary>
        public virtual string Enablebirthday { get; set; }

    }

}
