using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region VipLocalDepositLog
    [Serializable]
    public class VipLocalDepositLog : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="VipLocalDepositLog"/> class.
        /// </summary>
        public VipLocalDepositLog():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the FlowID.
        /// </summary>
        public virtual System.Int32 FlowID { get; set; }

        /// <summary>
        /// Gets or sets the Memberno.
        /// </summary>
        public virtual System.String Memberno { get; set; }

        /// <summary>
        /// Gets or sets the Deposit.
        /// </summary>
        public virtual System.Decimal? Deposit { get; set; }

        /// <summary>
        /// Gets or sets the Realamount.
        /// </summary>
        public virtual System.Decimal? Realamount { get; set; }

        /// <summary>
        /// Gets or sets the DepositMode.
        /// </summary>
        public virtual System.String DepositMode { get; set; }

        /// <summary>
        /// Gets or sets the PayMode.
        /// </summary>
        public virtual System.String PayMode { get; set; }

        /// <summary>
        /// Gets or sets the OperID.
        /// </summary>
        public virtual System.String OperID { get; set; }

        /// <summary>
        /// Gets or sets the Operdate.
        /// </summary>
        public virtual System.DateTime? Operdate { get; set; }

        /// <summary>
        /// Gets or sets the Memo.
        /// </summary>
        public virtual System.String Memo { get; set; }

        /// <summary>
        /// Gets or sets the Cardno.
        /// </summary>
        public virtual System.String Cardno { get; set; }

        /// <summary>
        /// Gets or sets the Branchno.
        /// </summary>
        public virtual System.String Branchno { get; set; }

        /// <summary>
        /// Gets or sets the Upflag.
        /// </summary>
        public virtual System.String Upflag { get; set; }

        /// <summary>
        /// Gets or sets the Baseflag.
        /// </summary>
        public virtual System.String Baseflag { get; set; }
        #endregion
    }
    /// <summary>
    /// Deposits recorded at this branch, kept in the t_mhq_deposit table so they can be uploaded
    /// later.
    /// </summary>
    public class VipLocalDepositLogMap : EntityMappingConfiguration<VipLocalDepositLog>
    {
        public VipLocalDepositLogMap()
        {
            // Table & Column Mappings
            this.Table("t_mhq_deposit");
            //主键
            this.Property(d => d.FlowID).HasColumnName(@"int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // Member number is the only required column besides the key; every other field may be
            // null.
            this.Property(d => d.Memberno).HasColumnName(@"vch_memberno").HasRequired(true).HasMaxLength(20).AddToEntityMapping();
            // Deposit and actual amount are kept in separate columns, so a stored deposit can
            // differ from the amount actually paid.
            this.Property(d => d.Deposit).HasColumnName(@"num_deposit").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.Realamount).HasColumnName(@"num_realamount").HasRequired(false).AddToEntityMapping();
            // Deposit mode and pay mode are short codes of one and two characters.
            this.Property(d => d.DepositMode).HasColumnName(@"ch_deposit_mode").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(d => d.PayMode).HasColumnName(@"ch_pay_mode").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            this.Property(d => d.OperID).HasColumnName(@"vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Operation date has no length limit here, unlike the eight-length date columns in the
            // voucher maps.
            this.Property(d => d.Operdate).HasColumnName(@"dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.Memo).HasColumnName(@"vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(d => d.Cardno).HasColumnName(@"vch_cardno").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            this.Property(d => d.Branchno).HasColumnName(@"ch_branchno").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            // Upload flag marks whether the row has been sent; in the point log, 0 means uploaded
            // and 1 means not yet uploaded.
            this.Property(d => d.Upflag).HasColumnName(@"ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Baseflag is an optional one-character marker.
            this.Property(d => d.Baseflag).HasColumnName(@"ch_baseflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Registers the mapping after all deposit columns are in place.
            this.AddToEntityMapping();
        }
    }
    #endregion
}
