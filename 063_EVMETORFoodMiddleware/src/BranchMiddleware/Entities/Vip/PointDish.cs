using System;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Vip
{
    #region PointDish
    [Serializable]
    public class PointDish : BaseEntity
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="PointDish"/> class.
        /// </summary>
        public PointDish():base()
        {
        }
        #endregion
		
		#region Primary Properties
        /// <summary>
        /// Gets or sets the FlowID.
        /// </summary>
        public virtual System.Int64 FlowID { get; set; }

        /// <summary>
        /// Gets or sets the Giftno.
        /// </summary>
        public virtual System.String Giftno { get; set; }

        /// <summary>
        /// Gets or sets the Giftname.
        /// </summary>
        public virtual System.String Giftname { get; set; }

        /// <summary>
        /// Gets or sets the Point.
        /// </summary>
        public virtual System.Decimal? Point { get; set; }

        /// <summary>
        /// Gets or sets the Dishflag.
        /// </summary>
        public virtual System.String Dishflag { get; set; }

        /// <summary>
        /// Gets or sets the Spec.
        /// </summary>
        public virtual System.String Spec { get; set; }
        #endregion
    }
    /// <summary>
    /// Dishes or gifts that can be redeemed for points, keyed by a database-generated flow number.
    /// </summary>
    public class PointDishMap : EntityMappingConfiguration<PointDish>
    {
        public PointDishMap()
        {
            // Table & Column Mappings
            this.Table("t_m_point_dish");
            //主键
            this.Property(d => d.FlowID).HasColumnName(@"int_flowID").HasMaxLength(10).HasIdentity().HasPrimaryKey().AddToEntityMapping();
            // Gift number and name are required; the number fits the same seven characters as a
            // dish number.
            this.Property(d => d.Giftno).HasColumnName(@"ch_giftno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(d => d.Giftname).HasColumnName(@"vch_giftname").HasRequired(true).HasMaxLength(30).AddToEntityMapping();
            // Point is optional, so a row can exist without a point cost set.
            this.Property(d => d.Point).HasColumnName(@"num_point").HasRequired(false).AddToEntityMapping();
            this.Property(d => d.Dishflag).HasColumnName(@"ch_dishflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Spec here is limited to 15 characters, while the per-member-type dish table allows
            // 20.
            this.Property(d => d.Spec).HasColumnName(@"vch_spec").HasRequired(false).HasMaxLength(15).AddToEntityMapping();

            // Registers the mapping once all gift columns have been added.
            this.AddToEntityMapping();
        }
    }
    #endregion
}
