/*
 * Holds one discount scheme: a date window, a time window, a dish flag, per-weekday flags and a
 * list of detail rows. Nothing here checks the windows or the flags; they are plain values for
 * whatever code applies the scheme.
 */
using System;
using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 打折方案-表tb_DiscountProject
    /// </summary>
    [Serializable]
    public class DiscountProjectModel
    {
        /// <summary>
        /// 打折方案编号
        /// </summary>
        public virtual string ProjectNo { get; set; }
        /// <summary>
        /// 打折方案名称
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime BeginDate { get; set; }
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }

        /// <summary>
        /// 常规菜品标志 

        /// </summary>
        public virtual string Dishflag { get; set; }
        /// <summary>
        /// Each weekday is a string flag whose values are not interpreted here. The separate week
        /// string is not filled from these flags by anything in this class.
        /// </summary>
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tues { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thurs { get; set; }
        public virtual string Friday { get; set; }
        public virtual string Sat { get; set; }
        /// <summary>
        /// 可用菜肴项目可用范围
        /// </summary>
        public string week { get; set; }

        public DiscountProjectModel()
        {
            // Details starts as an empty list, so it can be enumerated or added to without a null
            // check unless a caller assigns null.
            this.Details = new List<DiscountProjectDetailModel>();
        }
        /// <summary>
        /// 打折方案明细
        /// </summary>
        public IList<DiscountProjectDetailModel> Details { get; set; }

    }
}
