/*
 * Links a branch to a project over a period and maps that link onto marketing_dis_project, keyed
 * on ID. The start and end are kept as four separate DateTime values, two for dates and two for
 * times. MarketingDisProjectMap marks every one of its eleven properties required before the final
 * AddToEntityMapping call.
 */
using System;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    [Serializable]
    public class MarketingDisProject : BaseEntity
    {
        /// <summary>
        /// ID is the key, up to 16 characters, the same limit as ProjectNo.
        /// </summary>
        public virtual string ID { get; set; }

        public virtual string BranchNo { get; set; }

        /// <summary>
        /// ProjectNo and BranchNo are ordinary columns, so several rows with different IDs can name
        /// the same project and branch.
        /// </summary>
        public virtual string ProjectNo { get; set; }

        /// <summary>
        /// The DateTime properties are not nullable, so an unset one holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public virtual DateTime MBeginDate { get; set; }

        public virtual DateTime MEndDate { get; set; }

        /// <summary>
        /// The time window lives in its own pair of columns, beginTime and EndTime, apart from the
        /// date pair.
        /// </summary>
        public virtual DateTime MBeginTime { get; set; }

        public virtual DateTime MEndTime { get; set; }

        public virtual string projectState { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime Operdate { get; set; }

        public virtual string UpFlag { get; set; }
    }

    public class MarketingDisProjectMap : EntityMappingConfiguration<MarketingDisProject>
    {
        public MarketingDisProjectMap()
        {
            this.Table("marketing_dis_project");
            this.Property(entity => entity.ID).HasColumnName("ID").HasRequired(true).HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BranchNo).HasColumnName("BranchNo").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ProjectNo).HasColumnName("ProjectNo").HasRequired(true).HasMaxLength(16).AddToEntityMapping();
            // Property names with the M prefix map to columns without it, for example MBeginDate
            // to beginDate, so SQL written against the table must use the column names.
            this.Property(entity => entity.MBeginDate).HasColumnName("beginDate").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.MEndDate).HasColumnName("EndDate").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.MBeginTime).HasColumnName("beginTime").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.MEndTime).HasColumnName("EndTime").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.projectState).HasColumnName("projectState").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // OperID allows 6 characters.
            this.Property(entity => entity.OperID).HasColumnName("OperID").HasRequired(true).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("Operdate").HasRequired(true).AddToEntityMapping();
            // UpFlag is a single required character.
            this.Property(entity => entity.UpFlag).HasColumnName("UpFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
