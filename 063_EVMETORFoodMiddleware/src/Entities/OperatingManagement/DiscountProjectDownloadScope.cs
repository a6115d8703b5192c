/*
 * Declares which discount projects a store has download entries for, stored in
 * t_hq_project_download. DiscountProjectDownloadScopeMap maps its three columns in its constructor
 * and ends with AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// 折扣项目设置下载明细
    /// </summary>
    [Serializable]
    public class DiscountProjectDownloadScope : BaseEntity
    {
        #region Entity Properties

        /// <summary>
        /// 门店
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// 项目编号
        /// </summary>
        public virtual string ProjectNo { get; set; }
        /// <summary>
        /// 下载标志
        /// </summary>
        public virtual string Flag { get; set; }
        #endregion
    }
    public class DiscountProjectDownloadScopeMap : EntityMappingConfiguration<DiscountProjectDownloadScope>
    {
        public DiscountProjectDownloadScopeMap()
        {
            Table("t_hq_project_download");
            // The key is store code plus project number, so there is at most one row for each
            // store and project. ch_projectno keeps the 16-character length used by the project
            // tables.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.ProjectNo).HasColumnName("ch_projectno").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // Flag is required and one character wide, so every scope row carries a download flag.
            Property(entity => entity.Flag).HasColumnName("ch_flag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
