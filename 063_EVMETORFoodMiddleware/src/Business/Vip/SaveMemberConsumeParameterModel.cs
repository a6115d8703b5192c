using System.Collections.Generic;
using EVMETOR.Food.Middleware.Models.Vip;

namespace EVMETOR.Food.Middleware.Business.Vip
{
    /// <summary>
    /// 保存会员消费信息时，要传入的所有参数需要明确
    /// </summary>
    public class SaveMemberConsumeParameterModel
    {
        public string OldPayNo { get; set; }

        public string SaleType { get; set; }

        /// <summary>
        /// 消费会员
        /// </summary>
        public VipMemberModel ConsumeMember { get; set; }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string BranchNo { get; set; }

        /// <summary>
        /// 赠送积分
        /// </summary>
        public decimal Score { get; set; }

        /// <summary>
        /// 合计结账流水金额
        /// </summary>
        public decimal FlowAmt { get; set; }

        /// <summary>
        /// 消费计次
        /// </summary>
        public decimal Count { get; set; }

        /// <summary>
        /// 操作员编号
        /// </summary>
        public string OperId { get; set; }

        /// <summary>
        /// 支付会员卡
        /// </summary>
        public IList<MemberPayModel> PayCards { get; set; }

        /// <summary>
        /// 使用代用券
        /// </summary>
        public IList<string> UsedTickets { get; set; }

        /// <summary>
        /// 结算单号
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// 会员消费指定积分
        /// </summary>
        public IList<PointDishModel> PointDishs { get; set; }

        /// <summary>
        /// 会员消费登记计次
        /// </summary>
        public IList<MemberTypeCountDishModel> CountDishs { get; set; }

        public SaveMemberConsumeParameterModel()
        {
            SaleType = "Y";
            UsedTickets = new List<string>();
            PayCards = new List<MemberPayModel>();
            PointDishs = new List<PointDishModel>();
            CountDishs = new List<MemberTypeCountDishModel>();
        }

        /// <summary>
        /// 合买时，第二个会员的扣款金额
        /// </summary>
        public VipMemberCuramountModel SecondPayCur { get; set; }
    }

    public class MemberPayModel
    {
        /// <summary>
        /// 消费会员
        /// </summary>
        public VipMemberModel PayMember { get; set; }

        /// <summary>
        /// 扣款金额
        /// </summary>
        public decimal PayAmount { get; set; }

        public decimal TotalAmount { get; set; }

        public string Memo { get; set; }
    }
}
