using System;

namespace EVMETOR.Middleware.Models.Pos
{
    /// <summary>
    /// 特价菜
    /// </summary>
    [Serializable]
    public class DishFavourableModel
    {
        /// <summary>
        /// 自动编号
        /// </summary>
        public virtual long FlowID { get; set; }
        /// <summary>
        /// 菜肴编号
        /// </summary>
        public virtual string Dishno { get; set; }
        /// <summary>
        /// 菜肴规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 特价菜肴价格
        /// </summary>
        public virtual decimal? Price1 { get; set; }
        /// <summary>
        /// 特价菜开始日期
        /// </summary>
        public virtual DateTime? Begin { get; set; }
        /// <summary>
        /// 特价菜结束日期
        /// </summary>
        public virtual DateTime? End { get; set; }
        /// <summary>
        /// 特价菜开始时间
        /// </summary>
        public virtual DateTime? Begintime { get; set; }
        /// <summary>
        /// 特价菜结束时间
        /// </summary>
        public virtual DateTime? Endtime { get; set; }
        /// <summary>
        /// 特价菜可用星期日

        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 特价菜可用星期一

        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 特价菜可用星期二

        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 特价菜可用星期三

        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 特价菜可用星期四

        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 特价菜可用星期五

        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 特价菜可用星期六

        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? OperDate { get; set; }
    }
}
