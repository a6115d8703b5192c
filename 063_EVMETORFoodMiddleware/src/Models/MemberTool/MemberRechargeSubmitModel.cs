/*
 * Carries one member recharge submission: the member, the paid, present and credited amounts,
 * points, memo, operator, branch, pay mode, computer, the chosen plan and an activity id. With
 * ConvertEmptyStringToNull set to false, Memo keeps an empty string as empty instead of null when
 * bound.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Food.Middleware.Models.MemberTool;

namespace EVMETOR.Food.Middleware.Models.MemberTool
{
    ///<summary>
    ///会员充值提交的数据模型
    ///</summary>
    [Serializable]
    public class MemberRechargeSubmitModel
    {
        public MemberInfo CurrentMember { get; set; }
        /// <summary>
        /// 实付金额，外部默认显示的方案充值金额，用户可以修改（针对多种支付）
        /// </summary>
        public decimal RealPayMoney { get; set; }
        ///<summary>
        ///赠送金额
        ///</summary>
        public decimal PresentMoney { get; set; }

        ///<summary>
        ///实际充值金额
        ///</summary>
        public decimal RechargeMoney { get; set; }

        ///<summary>
        ///包含的积分
        ///</summary>
        public decimal Point { get; set; }

        ///<summary>
        ///备注
        ///</summary>
        [DisplayFormat(ConvertEmptyStringToNull = false)]
        public string Memo { get; set; }

        ///<summary>
        ///操作员编号
        ///</summary>
        public string OperID { get; set; }

        public string BranchNo { get; set; }
        public string PayModeNo { get; set; }
        public string Computer { get; set; }

        /// <summary>
        /// Nothing here keeps RechargeMoney, PresentMoney or RealPayMoney in step with the
        /// referenced plan's RechargeAmount and PresentAmount. They are set independently.
        /// </summary>
        public BasicPlanDetailModel CurrentPlan { get; set; }
        /// <summary>
        /// 活动的唯一标识
        /// </summary>
        public string MarkId { get; set; }
    }
}
