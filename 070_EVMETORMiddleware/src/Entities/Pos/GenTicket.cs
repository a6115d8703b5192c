namespace EVMETOR.Middleware.Entities.Pos
{
    #region Namespaces

    using System;
    using EVMETOR.Core.Data.Mapping;
    using EVMETOR.Core.Data;
    
    #endregion

    /// <summary>
    /// Entity Class for GenTicket.
    /// </summary>
    [Serializable]
    public class GenTicket : BaseEntity
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="GenTicket"/> class.
        /// </summary>
        public GenTicket()
        {
        }
        #endregion
        #region Public Properties

        /// <summary>
        /// Gets or sets Genticketno.
        /// </summary>
        public virtual string Genticketno { get; set; }

        /// <summary>
        /// Gets or sets Ticketno.
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// Gets or sets Faceamt.
        /// </summary>
        public virtual decimal Faceamt { get; set; }

        /// <summary>
        /// Gets or sets BeginValid.
        /// </summary>
        public virtual DateTime BeginValid { get; set; }

        /// <summary>
        /// Gets or sets EndValid.
        /// </summary>
        public virtual DateTime EndValid { get; set; }

        /// <summary>
        /// Gets or sets Operdate.
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// Gets or sets Operid.
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// Gets or sets PrefixCode.
        /// </summary>
        public virtual string PrefixCode { get; set; }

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
        /// Gets or sets Putcount.
        /// </summary>
        public virtual int Putcount { get; set; }

        /// <summary>
        /// Gets or sets Quantity.
        /// </summary>
        public virtual int Quantity { get; set; }

        /// <summary>
        /// Gets or sets Busamt.
        /// </summary>
        public virtual decimal? Busamt { get; set; }

        /// <summary>
        /// Gets or sets ControlFlag.
        /// </summary>
        public virtual string ControlFlag { get; set; }

        /// <summary>
        /// Gets or sets TicketName.
        /// </summary>
        public virtual string TicketName { get; set; }

        /// <summary>
        /// Gets or sets Spell.
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// Gets or sets Validflag.
        /// </summary>
        public virtual string Validflag { get; set; }

        /// <summary>
        /// Gets or sets State.
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// Gets or sets OverFlag.
        /// </summary>
        public virtual string OverFlag { get; set; }

        /// <summary>
        /// Gets or sets UseBeginTime.
        /// </summary>
        public virtual string UseBeginTime { get; set; }

        /// <summary>
        /// Gets or sets UseEndTime.
        /// </summary>
        public virtual string UseEndTime { get; set; }

        /// <summary>
        /// Gets or sets NumLength.
        /// </summary>
        public virtual string NumLength { get; set; }
        #endregion
    }
}
