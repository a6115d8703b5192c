using System.Collections.Generic;

namespace EVMETOR.Middleware.Models.Vip

{
    /// <summary>
    /// 营销计划
    /// </summary>
    #region 营销计划model
    public class MarketingPlanModel : BaseViewModel
    {
        /// <summary>
        /// 营销计划编码
        /// </summary>
        public string MarketingPlanNo { get; set; }

        /// <summary>
        /// 基本计划编码
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 计划摘要
        /// </summary>
        public string PlanSummary { get; set; }

        /// <summary>
        /// 会员类型编码
        /// </summary>
        public string MemberTypeNo { get; set; }

        /// <summary>
        /// 计划开始日期
        /// </summary>
        public string StartDate { get; set; }

        /// <summary>
        /// 计划结束日期
        /// </summary>
        public string EndDate { get; set; }

        /// <summary>
        /// 每日开始时间
        /// </summary>
        public string StartTime { get; set; }

        /// <summary>
        /// 每日结束时间
        /// </summary>
        public string EndTime { get; set; }

        /// <summary>
        /// 单据状态
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperID { get; set; }

        /// <summary>
        /// 限制赠送次数类型（累积，储值账户，会员卡主账户，微信优惠券）
        /// </summary>
        public string restrictionType { get; set; }

        /// <summary>
        /// 活动_可用赠送优惠券次数
        /// </summary>
        public int UsageCount { get; set; }

        /// <summary>
        /// 每周活动生效日，周一
        /// </summary>
        public string Mon { get; set; }

        /// <summary>
        /// 每周活动生效日，周二
        /// </summary>
        public string Tues { get; set; }

        /// <summary>
        /// 每周活动生效日，周三
        /// </summary>
        public string Wed { get; set; }

        /// <summary>
        /// 每周活动生效日，周四
        /// </summary>
        public string Thur { get; set; }

        /// <summary>
        /// 每周活动生效日，周五
        /// </summary>
        public string Fri { get; set; }

        /// <summary>
        /// 每周活动生效日，周六
        /// </summary>
        public string Sat { get; set; }

        /// <summary>
        /// 每周活动生效日，周日
        /// </summary>
        public string Sun { get; set; }

        /// <summary>
        /// 使用范围（集团）
        /// </summary>
        public int UseScope { get; set; }

        /// <summary>
        /// 适用范围（门店）
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// 营销计划明细档位
        /// </summary>
        public System.Collections.Generic.List<BasicPlanDetailModel> ListPlanDetail { get; set; }
    }
    #endregion
}
