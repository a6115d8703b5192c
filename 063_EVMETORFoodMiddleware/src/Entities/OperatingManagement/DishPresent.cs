using System;

using EVMETOR.Core.Data;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// A gift offer: buying BaseNum of the main dish gives PresentNum of the gift dish.
    /// </summary>
    [Serializable]
    public class DishPresent : BaseEntity
    {
        #region Properties

        /// <summary>
        /// 流水
        /// </summary>
        public virtual int FlowId { get; set; }
        /// <summary>
        /// 券菜号,主菜
        /// </summary>
        public virtual string DishNo { get; set; }
        /// <summary>
        /// 券规格,主菜规格
        /// </summary>
        public virtual string Spec { get; set; }
        /// <summary>
        /// 赠菜号,赠菜
        /// </summary>
        public virtual string PresentNo { get; set; }
        /// <summary>
        /// 赠菜规格					
        /// </summary>
        public virtual string PreSpec { get; set; }
        /// <summary>
        /// 基数
        /// </summary>
        public virtual decimal BaseNum { get; set; }
        /// <summary>
        /// 赠数
        /// </summary>
        public virtual decimal PresentNum { get; set; }
        /// <summary>
        /// 起始日期
        /// </summary>
        public virtual DateTime BeginDate { get; set; }
        /// <summary>
        /// 终止日期
        /// </summary>
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        /// <summary>
        /// 终了时间
        /// </summary>
        public virtual DateTime EndTime { get; set; }
        /// <summary>
        /// 星期日
        /// </summary>
        public virtual string Sun { get; set; }
        /// <summary>
        /// 星期一
        /// </summary>
        public virtual string Mon { get; set; }
        /// <summary>
        /// 星期二
        /// </summary>
        public virtual string Tues { get; set; }
        /// <summary>
        /// 星期三
        /// </summary>
        public virtual string Wed { get; set; }
        /// <summary>
        /// 星期四
        /// </summary>
        public virtual string Thurs { get; set; }
        /// <summary>
        /// 星期五
        /// </summary>
        public virtual string Friday { get; set; }
        /// <summary>
        /// 星期六
        /// </summary>
        public virtual string Sat { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public virtual string State { get; set; }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }
        /// <summary>
        /// 活动模式
        /// </summary>
        public virtual string Mode { get; set; }

        /// <summary>
        /// Plan fields hold the same plan columns as the promotion master.
        /// </summary>
        public virtual string PlanNo { get; set; }
        public virtual string PlanName { get; set; }
        #endregion
    }
}
