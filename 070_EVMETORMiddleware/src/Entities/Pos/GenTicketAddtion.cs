namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using System;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data;
    
    #endregion

    /// <summary>
    /// Entity Class for GenTicketAddtion.
    /// </summary>
    [Serializable]
    public class GenTicketAddtion : BaseEntity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenTicketAddtion"/> class.
        /// </summary>
        public GenTicketAddtion()
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets Genticketno.
        /// </summary>
        public virtual string Genticketno { get; set; }

        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// Gets or sets Beginvalid.
        /// </summary>
        public virtual DateTime Beginvalid { get; set; }

        /// <summary>
        /// Gets or sets Endvalid.
        /// </summary>
        public virtual DateTime Endvalid { get; set; }

        /// <summary>
        /// Gets or sets Putcount.
        /// </summary>
        public virtual int Putcount { get; set; }

        /// <summary>
        /// Gets or sets Quantity.
        /// </summary>
        public virtual int Quantity { get; set; }

        /// <summary>
        /// Gets or sets Prefixcode.
        /// </summary>
        public virtual string Prefixcode { get; set; }

        /// <summary>
        /// Gets or sets Snum.
        /// </summary>
        public virtual string Snum { get; set; }

        /// <summary>
        /// Gets or sets Enum.
        /// </summary>
        public virtual string Enum { get; set; }

        /// <summary>
        /// Gets or sets Jumplist.
        /// </summary>
        public virtual string Jumplist { get; set; }

        /// <summary>
        /// Gets or sets Operid.
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// Gets or sets Operdate.
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// Gets or sets Audit.
        /// </summary>
        public virtual string Audit { get; set; }

        /// <summary>
        /// Gets or sets AuditDate.
        /// </summary>
        public virtual Nullable<DateTime> AuditDate { get; set; }

        /// <summary>
        /// Gets or sets State.
        /// </summary>
        public virtual string State { get; set; }

        #endregion
    }
}
