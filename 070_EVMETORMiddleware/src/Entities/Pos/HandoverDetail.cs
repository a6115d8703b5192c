namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using System;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data;
    
    #endregion

    /// <summary>
    /// Entity Class for HandoverDetail.
    /// </summary>
    [Serializable]
    public class HandoverDetail : BaseEntity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HandoverDetail"/> class.
        /// </summary>
        public HandoverDetail()
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Gets or sets Paymode.
        /// </summary>
        public virtual string Paymode { get; set; }

        /// <summary>
        /// Gets or sets Count.
        /// </summary>
        public virtual Nullable<int> Count { get; set; }

        /// <summary>
        /// Gets or sets Amount.
        /// </summary>
        public virtual Nullable<decimal> Amount { get; set; }

        /// <summary>
        /// Gets or sets Original.
        /// </summary>
        public virtual Nullable<decimal> Original { get; set; }

        /// <summary>
        /// Gets or sets Upflag.
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// Gets or sets MemberTypeNameAndNo.
        /// </summary>
        public virtual string MemberTypeNameAndNo { get; set; }

        /// <summary>
        /// Gets or sets Computer.
        /// </summary>
        public virtual string Computer { get; set; }

        #endregion
    }
}
