using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region MemberTypeCountDish
    [Serializable]
    public class MemberTypeCountDish : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="MemberTypeCountDish"/> class.
        /// </summary>
        public MemberTypeCountDish():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the Typeno.
        /// </summary>
        public virtual System.String Typeno { get; set; }

        /// <summary>
        /// Gets or sets the Dishno.
        /// </summary>
        public virtual System.String Dishno { get; set; }

        /// <summary>
        /// Gets or sets the Spec.
        /// </summary>
        public virtual System.String Spec { get; set; }

        /// <summary>
        /// Gets or sets the Countflag.
        /// </summary>
        public virtual System.String Countflag { get; set; }

        /// <summary>
        /// Gets or sets the Count.
        /// </summary>
        public virtual System.Decimal? Count { get; set; }

        /// <summary>
        /// Gets or sets the Changeflag.
        /// </summary>
        public virtual System.String Changeflag { get; set; }

        /// <summary>
        /// Gets or sets the Change.
        /// </summary>
        public virtual System.Decimal? Change { get; set; }
        #endregion
    }
    /// <summary>
    /// Per member type dish settings; the key is type, dish and spec together.
    /// </summary>
    public class MemberTypeCountdishMap : EntityMappingConfiguration<MemberTypeCountDish>
    {
        public MemberTypeCountdishMap()
        {
            //表名
            this.Table("t_m_member_type_countdish");

            //映射
            this.Property(d => d.Typeno).HasColumnName(@"ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // Dish number is limited to seven characters, matching the gift number length in the
            // point dish table.
            this.Property(d => d.Dishno).HasColumnName(@"ch_dishno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // Spec is part of the key, so the same dish with different specs needs separate rows;
            // a null spec cannot stand in as a key value.
            this.Property(d => d.Spec).HasColumnName(@"vch_spec").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // Each numeric value is paired with a one-character flag; both the flags and the
            // amounts are optional.
            this.Property(d => d.Countflag).HasColumnName(@"ch_countflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(d => d.Count).HasColumnName(@"num_count").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.Changeflag).HasColumnName(@"ch_changeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(d => d.Change).HasColumnName(@"num_change").HasRequired(false).AddToEntityMapping();

            // Registers the mapping once all key and value columns have been added.
            this.AddToEntityMapping();
        }
    }
    #endregion
}
