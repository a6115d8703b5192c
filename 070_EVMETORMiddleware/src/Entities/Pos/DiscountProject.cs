/*
 * Defines a discount project as a header record plus detail records, and maps each onto its own
 * table. DiscountProject carries a number, a name, a date range, a time range and one flag per
 * weekday, mapped by ProjectMap onto selrofen_bt_project. DiscountProjectDetail pairs a project
 * number and a type number with an integer discount, mapped by DiscountProjectDetailMap onto
 * selrofen_bt_project_detail. The detail's ProjectNo uses the same column name as the header key,
 * so detail rows share a project number with a header row. Each map configures its columns, then
 * calls the base AddToEntityMapping.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// POS打折方案——主档
    /// </summary>
    [Serializable]
    public class DiscountProject : BaseEntity
    {
        /// <summary>
        /// ProjectNo maps to ch_projectno, the header's only key column.
        /// </summary>
        public virtual string ProjectNo { get; set; }
        public virtual string ProjectName { get; set; }
        /// <summary>
        /// BeginDate and EndDate map to dt_begin and dt_end, and both are required.
        /// </summary>
        public virtual DateTime BeginDate { get; set; }
        public virtual DateTime EndDate { get; set; }
        /// <summary>
        /// BeginTime and EndTime are separate required DateTime columns, dt_begintime and
        /// dt_endtime, apart from the date pair.
        /// </summary>
        public virtual DateTime BeginTime { get; set; }
        public virtual DateTime EndTime { get; set; }
        /// <summary>
        /// Dishflag maps to ch_dishflag, an optional one-character column.
        /// </summary>
        public virtual string Dishflag { get; set; }
        /// <summary>
        /// This property and the six after it are one-character optional columns, one per weekday
        /// from ch_sun through ch_sat.
        /// </summary>
        public virtual string Sun { get; set; }
        public virtual string Mon { get; set; }
        public virtual string Tues { get; set; }
        public virtual string Wed { get; set; }
        public virtual string Thurs { get; set; }
        public virtual string Friday { get; set; }
        public virtual string Sat { get; set; }
    }

    /// <summary>
    /// POS打折方案——主档映射
    /// </summary>
    public class ProjectMap : EntityMappingConfiguration<DiscountProject>
    {
        /// <summary>
        /// The class is named ProjectMap rather than after its entity, but its type argument ties
        /// it to DiscountProject.
        /// </summary>
        public ProjectMap()
        {
            // The header table name must match the database exactly.
            this.Table("selrofen_bt_project");

            // Only ProjectNo is marked as key, so one header row exists per project number.
            Property(entity => entity.ProjectNo).HasColumnName("ch_projectno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            Property(entity => entity.ProjectName).HasColumnName("vch_projectname").HasRequired(true)
                .HasMaxLength(30)
                .AddToEntityMapping();

            // The four date and time columns are required, and unlike the text columns they have
            // no length cap.
            Property(entity => entity.BeginDate).HasColumnName("dt_begin").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.EndDate).HasColumnName("dt_end").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.BeginTime).HasColumnName("dt_begintime").HasRequired(true)
                .AddToEntityMapping();

            Property(entity => entity.EndTime).HasColumnName("dt_endtime").HasRequired(true)
                .AddToEntityMapping();

            // Dishflag is optional and holds at most one character.
            Property(entity => entity.Dishflag).HasColumnName("ch_dishflag").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // Each weekday column is optional with a one-character cap. Its value is stored as
            // text, not as a boolean.
            Property(entity => entity.Sun).HasColumnName("ch_sun").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Mon).HasColumnName("ch_mon").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Tues).HasColumnName("ch_tues").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Wed).HasColumnName("ch_wed").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Thurs).HasColumnName("ch_thurs").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Friday).HasColumnName("ch_friday").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            Property(entity => entity.Sat).HasColumnName("ch_sat").HasRequired(false)
                .HasMaxLength(1)
                .AddToEntityMapping();

            // This base call follows all fourteen property chains of the header map.
            base.AddToEntityMapping();
        }
    }

    /// <summary>
    /// POS打折方案——明细
    /// </summary>
    [Serializable]
    public class DiscountProjectDetail : BaseEntity
    {
        /// <summary>
        /// ProjectNo in the detail uses the same column name as the header key.
        /// </summary>
        public virtual string ProjectNo { get; set; }
        public virtual string TypeNo { get; set; }
        /// <summary>
        /// Discount is an int, mapped to int_discount.
        /// </summary>
        public virtual int Discount { get; set; }
    }

    /// <summary>
    /// POS打折方案——明细映射
    /// </summary>
    public class DiscountProjectDetailMap : EntityMappingConfiguration<DiscountProjectDetail>
    {
        /// <summary>
        /// The detail map sets up the two key columns and the discount, then calls the base
        /// AddToEntityMapping.
        /// </summary>
        public DiscountProjectDetailMap()
        {
            // The detail rows live in their own table, separate from the header table.
            this.Table("selrofen_bt_project_detail");

            // ProjectNo is the first half of the detail's composite key.
            Property(entity => entity.ProjectNo).HasColumnName("ch_projectno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // TypeNo is the second key column. A row is identified by the project and type pair,
            // so a project can list many types, each at most once.
            Property(entity => entity.TypeNo).HasColumnName("ch_typeno")
                .HasPrimaryKey()
                .AddToEntityMapping();

            // Discount is the only non-key column and is required.
            Property(entity => entity.Discount).HasColumnName("int_discount").HasRequired(true)
                .AddToEntityMapping();

            // This base call follows the three property chains.
            base.AddToEntityMapping();
        }
    }
}
