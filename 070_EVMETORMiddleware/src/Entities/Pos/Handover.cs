namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using System;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data;
    
    #endregion

    /// <summary>
    /// Entity Class for Handover.
    /// </summary>
    [Serializable]
    public class Handover : BaseEntity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Handover"/> class.
        /// </summary>
        public Handover()
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Gets or sets OperID.
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// Gets or sets dtBegin.
        /// </summary>
        public virtual DateTime dtBegin { get; set; }

        /// <summary>
        /// Gets or sets dtEnd.
        /// </summary>
        public virtual DateTime dtEnd { get; set; }

        /// <summary>
        /// Gets or sets Spare.
        /// </summary>
        public virtual Nullable<decimal> Spare { get; set; }

        /// <summary>
        /// Gets or sets Flag.
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// Gets or sets AcceptOperID.
        /// </summary>
        public virtual string AcceptOperID { get; set; }

        /// <summary>
        /// Gets or sets Memo.
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// Gets or sets Money.
        /// </summary>
        public virtual Nullable<decimal> Money { get; set; }

        /// <summary>
        /// Gets or sets Upflag.
        /// </summary>
        public virtual string Upflag { get; set; }

        /// <summary>
        /// Gets or sets Delflag.
        /// </summary>
        public virtual string Delflag { get; set; }

        /// <summary>
        /// Gets or sets Reserve.
        /// </summary>
        public virtual Nullable<decimal> Reserve { get; set; }

        /// <summary>
        /// Gets or sets Handtotal.
        /// </summary>
        public virtual Nullable<decimal> Handtotal { get; set; }

        /// <summary>
        /// Gets or sets Handalready.
        /// </summary>
        public virtual Nullable<decimal> Handalready { get; set; }

        /// <summary>
        /// Gets or sets Handmoney.
        /// </summary>
        public virtual Nullable<decimal> Handmoney { get; set; }

        /// <summary>
        /// Gets or sets Diffmoney.
        /// </summary>
        public virtual Nullable<decimal> Diffmoney { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        public virtual string Type { get; set; }

        #endregion
    }
}
