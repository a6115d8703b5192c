/*
 * Pairs a branch with a payment mode and a one-character flag, mapped onto t_hq_paymode_download
 * with ch_branchno and ch_paymodeno together as the key.
 */
namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
 	using System;
	using System.ComponentModel.DataAnnotations;
	using EVMETOR.Core.Data;
	using EVMETOR.Core.Data.Mapping;

    [Serializable]
    public class PayModeDownload : BaseEntity
    {
        public virtual string BranchNo { get; set; }

        public virtual string PayModeNo { get; set; }

        public virtual string Flag { get; set; }
    }

    public class PayModeDownloadMap : EntityMappingConfiguration<PayModeDownload>
    {
        public PayModeDownloadMap()
        {
            this.Table("t_hq_paymode_download");
            // The 4-character branch number matches the limit used for branch numbers in the other
            // mappings in this folder.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            // Because the mode number is part of the key, each branch has at most one row per
            // mode.
            this.Property(entity => entity.PayModeNo).HasColumnName("ch_paymodeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            // Flag is required.
            this.Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
