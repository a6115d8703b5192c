/*
 * Binds Provider to t_st_provider with ProviderNo as the single four-character key. ShortName and
 * ProviderName are the only required columns, and the rest are optional. The constructor ends with
 * a parameterless AddToEntityMapping call.
 */
using System;
using System.Linq.Expressions;

using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.Pur
{
    public class ProviderMap : EntityMappingConfiguration<EVMETOR.Food.Middleware.Entities.Pur.Provider>
    {
        public ProviderMap()
        {
            this.Table("t_st_provider");
            // Length 4 matches the provider number columns in HqVoucherMasterMap, PriceDetailMap
            // and ProviderBalanceMasterMap.
            this.Property(entity => entity.ProviderNo).HasColumnName("ch_providerno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ShortName).HasColumnName("vch_shortname").HasRequired().HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.ProviderName).HasColumnName("vch_providername").HasRequired().HasMaxLength(40).AddToEntityMapping();
            // TypeNo uses column vch_typeno with length 3, the same column name and length as the
            // key in ProviderTypeMap.
            this.Property(entity => entity.TypeNo).HasColumnName("vch_typeno").HasRequired(false).HasMaxLength(3).AddToEntityMapping();
            this.Property(entity => entity.LinkMan).HasColumnName("vch_linkman").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.LinkTel).HasColumnName("vch_linktel").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Fax).HasColumnName("vch_fax").HasRequired(false).HasMaxLength(15).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.PostCode).HasColumnName("vch_postcode").HasRequired(false).HasMaxLength(10).AddToEntityMapping();
            this.Property(entity => entity.Bank).HasColumnName("vch_bank").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Account).HasColumnName("vch_account").HasRequired(false).HasMaxLength(25).AddToEntityMapping();
            this.Property(entity => entity.Attribute).HasColumnName("vch_attribute").HasRequired(false).HasMaxLength(12).AddToEntityMapping();
            this.Property(entity => entity.Grade).HasColumnName("ch_grade").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Date).HasColumnName("dt_date").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // Memo and Memo1 both allow 255 characters, the widest text columns in this map.
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(255).AddToEntityMapping();
            this.Property(entity => entity.EnableBudget).HasColumnName("ch_enableBudget").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // BudgetAmount is stored in a column named num_amount, a name not derived from the
            // property. SQL against this table must therefore use num_amount.
            this.Property(entity => entity.BudgetAmount).HasColumnName("num_amount").HasRequired(false).HasMaxLength(18).AddToEntityMapping();
            AddToEntityMapping();
        }
    }
}
