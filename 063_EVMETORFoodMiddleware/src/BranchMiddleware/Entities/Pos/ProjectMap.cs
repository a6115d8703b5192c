/*
 * Maps the discount project header type, DiscountProject, to selrofen_bt_project, and declares the
 * per-type discount detail entity with its own mapping to selrofen_bt_project_detail. The two
 * tables share the ch_projectno column. The header is keyed by that column alone, while the detail
 * key adds ch_typeno, so one project can carry one discount row per type number. Both mapping
 * constructors declare each property and then call base.AddToEntityMapping once.
 */
using System;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Maps DiscountProject to selrofen_bt_project, keyed by ProjectNo alone. The period fields are all
    /// required, while the dish flag and weekday flags may be null.
    /// </summary>
    public class ProjectMap : EntityMappingConfiguration<DiscountProject>
    {
        public ProjectMap()
        {
            this.Table("selrofen_bt_project");
            this.Property(entity => entity.ProjectNo).HasColumnName("ch_projectno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ProjectName).HasColumnName("vch_projectname").HasMaxLength(30).HasRequired().AddToEntityMapping();
            // Unlike the dish allowance and favourable maps, this map marks all four date and time
            // bounds as required.
            this.Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sun).HasColumnName("ch_sun").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("ch_mon").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Tues).HasColumnName("ch_tues").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("ch_wed").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Friday).HasColumnName("ch_friday").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("ch_sat").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
    /// <summary>
    /// Serializable like the other POS entities; its three members are two strings and an int.
    /// </summary>
    [Serializable]
    public class DiscountProjectDetail : BaseEntity
    {
        public virtual string ProjectNo
        {
            get;
            set;
        }

        public virtual string TypeNo
        {
            get;
            set;
        }

        /// <summary>
        /// Discount is a non-nullable int, so a new instance holds 0 until it is set, and the map
        /// marks int_discount as required.
        /// </summary>
        public virtual int Discount
        {
            get;
            set;
        }

        public DiscountProjectDetail()
        {
        }


    }
    public class DiscountProjectDetailMap : EntityMappingConfiguration<DiscountProjectDetail>
    {
        public DiscountProjectDetailMap()
        {
            this.Table("selrofen_bt_project_detail");
            // ProjectNo and TypeNo form a composite key: project P with types T1 and T2 gives two
            // rows, and a second T1 row for P would clash.
            this.Property(entity => entity.ProjectNo).HasColumnName("ch_projectno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Discount).HasColumnName("int_discount").HasRequired().AddToEntityMapping();

            base.AddToEntityMapping();
        }
    }
}
