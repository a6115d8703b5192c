/*
 * Describes the header of a stock price adjustment sheet that covers a time section. It holds a
 * type code, creation, update and audit operator ids each paired with a nullable timestamp,
 * nullable start and end times, a state code and a memo. The mapping binds it to
 * StockPriceAdjustSection_master, keyed by sheet and branch number. Besides the key, only the type
 * is marked required. Every other column is optional, and the date columns get no length limit.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Stm
{
  [Serializable]
    public class StockPriceAdjustSectionMaster : BaseEntity
    {
        public virtual string SheetNO { get; set; }
        public virtual string BranchNO { get; set; }
        public virtual string Type { get; set; }
        public virtual string cdtOperID { get; set; }
        public virtual DateTime? cdt { get; set; }
        public virtual string udtOperID { get; set; }
        public virtual DateTime? udt { get; set; }
        public virtual string auditOperID { get; set; }
        public virtual DateTime? audit { get; set; }
        /// <summary>
        /// Both ends of the section are nullable, so either may be absent on a row.
        /// </summary>
        public virtual DateTime? startTime { get; set; }
        public virtual DateTime? endTime { get; set; }
        public virtual string state { get; set; }
        public virtual string memo { get; set; }

    }

    public class StockPriceAdjustSectionMasterMap : EntityMappingConfiguration<StockPriceAdjustSectionMaster>
    {
        public StockPriceAdjustSectionMasterMap()
        {
            Table("StockPriceAdjustSection_master");
            // SheetNO, BranchNO and Type use ch_ prefixed column names, while the other columns
            // are named exactly like their properties.
            Property(entity => entity.SheetNO).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.BranchNO).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(2).AddToEntityMapping();
            Property(entity => entity.cdtOperID).HasColumnName("cdtOperID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.cdt).HasColumnName("cdt").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.udtOperID).HasColumnName("udtOperID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.udt).HasColumnName("udt").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.auditOperID).HasColumnName("auditOperID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            Property(entity => entity.audit).HasColumnName("audit").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.startTime).HasColumnName("startTime").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.endTime).HasColumnName("endTime").HasRequired(false).AddToEntityMapping();
            Property(entity => entity.state).HasColumnName("state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            Property(entity => entity.memo).HasColumnName("memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
          
            // Called once, after all thirteen properties have been registered.
            base.AddToEntityMapping();
        }
    }
}
