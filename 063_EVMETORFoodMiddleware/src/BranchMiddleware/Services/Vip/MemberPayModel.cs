namespace EVMETOR.Food.Middleware.BranchMiddleware.Services.Vip
{
    using EVMETOR.Food.Middleware.BranchMiddleware.Models.Vip;

    /// <summary>
    /// Defines the <see cref="MemberPayModel" />.
    /// </summary>
    public class MemberPayModel
    {
        /// <summary>
        /// Gets or sets the PayMember.
        /// </summary>
        public VipMemberModel PayMember { get; set; }
        
        /// <summary>
        /// Gets or sets the PayAmount.
        /// </summary>
        public decimal PayAmount { get; set; }

        /// <summary>
        /// Gets or sets the PayRealyAmt.
        /// </summary>
        public decimal PayRealyAmt { get; set; }
      
        /// <summary>
        /// Gets or sets the TotalAmount.
        /// </summary>
        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Gets or sets the Point.
        /// </summary>
        public decimal Point { get; set; }

        /// <summary>
        /// Gets or sets the Memo.
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// Gets or sets the StatusModel.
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
}
