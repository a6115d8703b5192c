/*
 * Holds data only, to be passed as parameters into member consume and point saving.
 * SaveMemberConsumeParameterModel gathers the consuming member, branch, operator, amounts,
 * checkout, tables and several lists for one operation. Its PayCards list holds one MemberPayModel
 * per paying card. SavePointParameterModel pairs point log rows with a member log and a balance
 * record.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using EVMETOR.Middleware.Models.Vip;
using EVMETOR.Middleware.Models.Vip.MemberHang;
using EVMETOR.Middleware.Models.Pos;

namespace EVMETOR.Middleware.Services.Vip
{
    public class SaveMemberConsumeParameterModel
    {
        public String OldPayNo { get; set; }  //无论是否作废，支付卡明细都保留
        public string SaleType { get; set; }
        public VipMemberModel ConsumeMember { get; set; }
        public String BranchNo { get; set; }
        public decimal Score { get; set; }
        public decimal FlowAmt { get; set; }
        public decimal Count { get; set; }
        public string OperId { get; set; }
        public IList<MemberPayModel> PayCards { get; set; }
        public IList<String> UsedTickets { get; set; }
        public string PayNo { get; set; }
        public CheckoutMasterModel Checkout { get; set; }
        public IList<PayHangModel> PayHangs { get; set; }
        public IList<PointDishModel> PointDishs { get; set; }
        public IList<OrderTableModel> Tables { get; set; }
        public IList<MemberTypeCountDishModel> CountDishs { get; set; }
        /// <summary>
        /// The constructor sets SaleType to "Y" and ExceptionDataFlag to "N", and gives five lists
        /// empty instances so callers can add to them at once. Tables, ListDishTicket,
        /// ListMtTeamBuying, Checkout, ConsumeMember and SecondPayCur are not set here and stay
        /// null until assigned.
        /// </summary>
        public SaveMemberConsumeParameterModel()
        {
            this.SaleType = "Y";
            this.ExceptionDataFlag = "N";
            this.UsedTickets = new List<string>();
            this.PayCards = new List<MemberPayModel>();
            this.PayHangs = new List<PayHangModel>();
            this.PointDishs = new List<PointDishModel>();
            this.CountDishs = new List<MemberTypeCountDishModel>();
        }
        /// <summary>
        /// This property is not set by the constructor, so it is null unless a caller fills it.
        /// </summary>
        public VipMemberCuramountModel SecondPayCur { get; set; }
        /// <summary>
        /// (Y/N) 异常数据标识
        /// </summary>
        public string ExceptionDataFlag { get; set; }

        /// <summary>
        /// 满送菜券
        /// </summary>
        public List<VipDishTicketModel> ListDishTicket { get; set; }

        /// <summary>
        /// 外卖团购优惠
        /// </summary>
        public List<Models.JalvinoWM.SxTakeAwayMTCQueryDetail> ListMtTeamBuying { get; set; }


        /// <summary>
        /// Gets or sets the Business.
        /// </summary>
        public string Business { get; set; }
    }
    /// <summary>
    /// Describes one member card's share of a payment: the paying member, its amounts and points,
    /// and an optional status change.
    /// </summary>
    public class MemberPayModel
    {
        public VipMemberModel PayMember { get; set; }
        public decimal PayAmount { get; set; }

        public decimal PayRealyAmt { get; set; }
        public decimal TotalAmount { get; set; }
        public decimal Point { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// The property is virtual, so a subclass may override how it is stored or read.
        /// </summary>
        public virtual MemberStatusChangedModel StatusModel { get; set; }


        /// <summary>
        /// Gets or sets the PayGiftAmt.
        /// </summary>
        public decimal PayGiftAmt { get; set; }


        /// <summary>
        /// Gets or sets the PayTypeMemo.
        /// </summary>
        public string PayTypeMemo { get; set; }
    }

    /// <summary>
    /// Has no constructor, so Points, Log and VipMemberCuramountModel all start as null and must be
    /// assigned before use.
    /// </summary>
    public class SavePointParameterModel
    {
        public List<VipPointLogModel> Points { get; set; }
        public VipMemberLogModel Log { get; set; }
        public VipMemberCuramountModel VipMemberCuramountModel { get; set; }
    }
}
