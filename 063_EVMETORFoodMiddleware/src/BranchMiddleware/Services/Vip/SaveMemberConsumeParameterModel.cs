namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    using System.Collections.Generic;

    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Pos;
    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;
    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip.MemberHang;

    /// <summary>
    /// Defines the <see cref="SaveMemberConsumeParameterModel" />.
    /// </summary>
    public class SaveMemberConsumeParameterModel
    {
        /// <summary>
        /// Gets or sets the OldPayNo.
        /// </summary>
        public string OldPayNo { get; set; }

        /// <summary>
        /// Gets or sets the SaleType.
        /// </summary>
        public string SaleType { get; set; }

        /// <summary>
        /// Gets or sets the ConsumeMember.
        /// </summary>
        public VipMemberModel ConsumeMember { get; set; }

    /// <summary>
    /// Gets or sets the BranchNo.
    /// </summary>
    public string BranchNo { get; set; }

    /// <summary>
    /// Gets or sets the Score.
    /// </summary>
    public decimal Score { get; set; }

    /// <summary>
    /// Gets or sets the FlowAmt.
    /// </summary>
    public decimal FlowAmt { get; set; }

    /// <summary>
    /// Gets or sets the Count.
    /// </summary>
    public decimal Count { get; set; }

    /// <summary>
    /// Gets or sets the OperId.
    /// </summary>
    public string OperId { get; set; }

    /// <summary>
    /// Gets or sets the PayCards.
    /// </summary>
    public IList<MemberPayModel> PayCards { get; set; }

        /// <summary>
        /// Gets or sets the UsedTickets.
        /// </summary>
        public IList<string> UsedTickets { get; set; }

        /// <summary>
        /// Gets or sets the PayNo.
        /// </summary>
        public string PayNo { get; set; }

        /// <summary>
        /// Gets or sets the Business.
        /// </summary>
        public string Business { get; set; }

        /// <summary>
        /// Gets or sets the Checkout.
        /// </summary>
        public CheckoutMasterModel Checkout { get; set; }

        /// <summary>
        /// Gets or sets the PayHangs.
        /// </summary>
        public IList<PayHangModel> PayHangs { get; set; }

        /// <summary>
        /// Gets or sets the PointDishs.
        /// </summary>
        public IList<PointDishModel> PointDishs { get; set; }

        /// <summary>
        /// Gets or sets the Tables.
        /// </summary>
        public IList<OrderTableModel> Tables { get; set; }

        /// <summary>
        /// Gets or sets the CountDishs.
        /// </summary>
        public IList<MemberTypeCountDishModel> CountDishs { get; set; }


        /// <summary>
        /// Initializes a new instance of the <see cref="SaveMemberConsumeParameterModel"/> class.
        /// </summary>
        public SaveMemberConsumeParameterModel()
            : base()
        {
            // SaleType starts as "Y" and ExceptionDataFlag as "N". The five lists here start empty
            // so callers can add to them directly. ConsumeMember, Checkout, Tables and the members
            // declared after the constructor start as null.
            this.SaleType = "Y";
            this.ExceptionDataFlag = "N";
            UsedTickets = new List<string>();
            PayCards = new List<MemberPayModel>();
            PayHangs = new List<PayHangModel>();
            PointDishs = new List<PointDishModel>();
            CountDishs = new List<MemberTypeCountDishModel>();

        }

        /// <summary>
        /// Not set by the constructor, so it stays null unless a caller assigns it.
        /// </summary>
        public VipMemberCuramountModel SecondPayCur { get; set; }

        /// <summary>
        /// Gets or sets the ExceptionDataFlag.
        /// </summary>
        public string ExceptionDataFlag { get; set; }

        /// <summary>
        /// Unlike the lists built in the constructor, this one and ListMtTeamBuying start as null
        /// and need a null check before use.
        /// </summary>
        public List<VipDishTicketModel> ListDishTicket { get; set; }

        public List<MTSecuritiesValidation> ListMtTeamBuying { get; set; }
    }
}
