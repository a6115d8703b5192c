/*
 * Binds PriceMaster to t_st_stock_price_master. Its single key column, Sheetno, has the same
 * column name and length 12 as the first key column in PriceDetailMap. Every other property is
 * optional, and the constructor ends with a parameterless AddToEntityMapping call.
 */
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class PriceMasterMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.PriceMaster>
    {
        public PriceMasterMap()
        {
            this.Table("t_st_stock_price_master");
            this.Property(entity => entity.Sheetno).HasColumnName("ch_sheetno").HasMaxLength(12).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Operid).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // AuditTime is stored in dt_audit, while the Audit property goes to vch_audit and
            // holds the auditor code.
            this.Property(entity => entity.AuditTime).HasColumnName("dt_audit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Audit).HasColumnName("vch_audit").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
