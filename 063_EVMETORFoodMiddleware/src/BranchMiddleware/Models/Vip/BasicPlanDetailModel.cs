using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip

{
    /// <summary>
    /// 基本计划明细实体类
    /// </summary>
    #region 基本计划 Model
    public class BasicPlanDetailModel
    {
        /// <summary>
        /// 基本计划编码
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 充值金额
        /// </summary>
        public decimal RechargeAmount { get; set; }

        /// <summary>
        /// 赠送金额
        /// </summary>
        public Nullable<decimal> PresentAmount { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public Nullable<int> PresentScore { get; set; }

        /// <summary>
        /// 其它赠送内容ID
        /// </summary>
        public int OtherPresentID { get; set; }

        /// <summary>
        /// 赠送券号码
        /// </summary>
        public string other { get; set; }

        /// <summary>
        /// 档位序号
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// 营销计划id
        /// </summary>
        public string marketno { get; set; }

        /// <summary>
        /// 限制赠送次数
        /// </summary>
        public int limit { get; set; }

        /// <summary>
        /// 限制赠送次数类型（累积，储值账户，会员卡主账户，微信优惠券）
        /// </summary>
        public string restrictionType { get; set; }

        /// <summary>
        /// 已赠送次数
        /// </summary>
        public int hasUsed { get; set; }

        /// <summary>
        /// 充值面值：10元
        /// </summary>
        public string dj { get; set; }
    }

    /// <summary>
    /// Base plan header. ListBPDetail holds its recharge tiers, one BasicPlanDetailModel per tier.
    /// </summary>
    public class BasicPlanModel : BaseViewModel
    {
        /// <summary>
        /// 基本计划编码
        /// </summary>
        public string BasicPlanNo { get; set; }

        /// <summary>
        /// 基本计划名称
        /// </summary>
        public string BasicPlanName { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        ///单据状态
        /// </summary>
        public string status { get; set; }

        /// <summary>
        /// 操作员ID
        /// </summary>
        public string OperID { get; set; }

        /// <summary>
        /// 制单员ID
        /// </summary>
        public string AuditOperID { get; set; }


        /// <summary>
        /// 基本计划档位
        /// </summary>
        public System.Collections.Generic.IList<BasicPlanDetailModel> ListBPDetail { get; set; }
    }
    #endregion
}
