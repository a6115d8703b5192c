using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region MemberTypeUse
    [Serializable]
    public class MemberTypeUse : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTypeUse"/> class.
        /// </summary>
        public MemberTypeUse():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the Branchno.
        /// </summary>
        public virtual System.String Branchno { get; set; }

        /// <summary>
        /// Gets or sets the Typeno.
        /// </summary>
        public virtual System.String Typeno { get; set; }

        /// <summary>
        /// Gets or sets the Flag.
        /// </summary>
        public virtual System.String Flag { get; set; }
        #endregion
    }
    /// <summary>
    /// Records which member types a branch serves; a branch and type pair is a single row.
    /// </summary>
    public class MemberTypeUseMap : EntityMappingConfiguration<MemberTypeUse>
    {
        public MemberTypeUseMap()
        {
            //表名
            this.Table("t_m_member_type_use");

            //映射
            this.Property(d => d.Branchno).HasColumnName(@"ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(d => d.Typeno).HasColumnName(@"ch_typeno").HasPrimaryKey().AddToEntityMapping();
            // Flag is required, so each pair must carry an explicit one-character value.
            this.Property(d => d.Flag).HasColumnName(@"ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();

            // Registers the mapping after the key and flag columns are defined.
            this.AddToEntityMapping();
        }
    }
    #endregion
}
