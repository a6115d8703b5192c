using System;
using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    ///  记账折扣打折项目
    /// </summary>
    [Serializable]
    public class DiscountProject : BaseEntity
    {
        /// <summary>
        /// 打折编号
        /// </summary>
        public virtual string ProjectNo { get; set; }
        /// <summary>
        /// 打折名称
        /// </summary>
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// 打折开始日期
        /// </summary>
        public virtual DateTime BeginDate { get; set; }
        /// <summary>
        /// 打折结束日期
        /// </summary>
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// 打折开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        /// <summary>
        /// 打折结束时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }
        /// <summary>
        /// 全单，分菜
        /// </summary>
        public virtual string DishFlag { get; set; }
        /// <summary>
        /// 每周日
        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 每周一
        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 每周二
        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 每周三
        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 每周四
        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 每周五
        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 每周六
        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 服务费折扣
        /// </summary>
        public virtual int ServiceDiscount { get; set; }
    }
}
