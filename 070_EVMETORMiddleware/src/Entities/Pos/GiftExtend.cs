namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using System;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data;
    
    #endregion

    /// <summary>
    /// Entity Class for GiftExtend.
    /// </summary>
    [Serializable]
    public class GiftExtend : BaseEntity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GiftExtend"/> class.
        /// </summary>
        public GiftExtend()
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets FlowID.
        /// </summary>
        public virtual long FlowID { get; set; }

        /// <summary>
        /// Gets or sets Payno.
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        /// Gets or sets Type.
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// Gets or sets Base.
        /// </summary>
        public virtual Nullable<decimal> Base { get; set; }

        /// <summary>
        /// Gets or sets Balance.
        /// </summary>
        public virtual Nullable<decimal> Balance { get; set; }

        /// <summary>
        /// Gets or sets Real.
        /// </summary>
        public virtual Nullable<decimal> Real { get; set; }

        /// <summary>
        /// Gets or sets OperID.
        /// </summary>
        public virtual string OperID { get; set; }

        /// <summary>
        /// Gets or sets Operdate.
        /// </summary>
        public virtual Nullable<DateTime> Operdate { get; set; }

        /// <summary>
        /// Gets or sets Memo.
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// Gets or sets Upflag.
        /// </summary>
        public virtual string Upflag { get; set; }
        #endregion
    }
}
