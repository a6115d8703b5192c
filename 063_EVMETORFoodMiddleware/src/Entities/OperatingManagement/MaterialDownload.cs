/*
 * Records, per branch, one material and spec with a flag and upper and lower stock bounds, mapped
 * onto t_hq_material_download. The key is composite: ch_branchno, ch_materialno and vch_spec
 * together identify a row.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class MaterialDownload : BaseEntity
    {
        public virtual string BranchNo { get; set; }

        public virtual string MaterialNo { get; set; }

        public virtual string Spec { get; set; }

        public virtual string Flag { get; set; }

        /// <summary>
        /// Both stock bounds are non-nullable decimals, so they read as 0 when not set even though
        /// the mapping marks them not required.
        /// </summary>
        public virtual decimal UpperStock { get; set; }

        public virtual decimal LowerStock { get; set; }
    }

    public class MaterialDownloadMap : EntityMappingConfiguration<MaterialDownload>
    {
        public MaterialDownloadMap()
        {
            this.Table("t_hq_material_download");
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey().AddToEntityMapping();
            // Spec is part of the key, so the same material at one branch can appear once for each
            // distinct spec of up to 100 characters.
            this.Property(entity => entity.Spec).HasColumnName("vch_spec").HasMaxLength(100).HasPrimaryKey().AddToEntityMapping();
            // Flag is the only required non-key column.
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.UpperStock).HasColumnName("upperStock").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
            this.Property(entity => entity.LowerStock).HasColumnName("lowerStock").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
