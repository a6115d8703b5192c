/*
 * Configures how Promotion is stored in selrofen_bt_promotion. The constructor names the table
 * first. It then runs one fluent chain per property that sets the column name, the maximum length,
 * and either the primary key or a required flag, and it ends each chain with AddToEntityMapping.
 * It closes with AddToEntityMapping on the map itself. The branch, type and pro tables in this
 * namespace key on a PromotionNo column of the same length, 16.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.OperatingManagement
{
    /// <summary>
    /// Maps Promotion onto selrofen_bt_promotion. Every property must be listed here, because only the
    /// listed properties take part in the mapping.
    /// </summary>
    public class PromotionMap : EntityMappingConfiguration<Promotion>
    {
        public PromotionMap()
        {
            this.Table("selrofen_bt_promotion");
            
            // PromotionNo is the single key column, so each promotion number identifies one row.
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Salename).HasColumnName("SaleName").HasRequired(true).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Remark).HasColumnName("Remark").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("Type").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mflag).HasColumnName("Mflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // The properties Begin and End map to columns DBegin and DEnd, so the property and
            // column names differ here, unlike most other lines.
            this.Property(entity => entity.Begin).HasColumnName("DBegin").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.End).HasColumnName("DEnd").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            // Sbegin and Send form a second pair beside DBegin and DEnd, with the same maximum
            // length of 8 as OperateDate and AuditDate.
            this.Property(entity => entity.Sbegin).HasColumnName("SBegin").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Send).HasColumnName("SEnd").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            // The seven weekday columns from Sun to Sat each hold one required character; Tue, Thu
            // and Fri use shorter names than the Tues, Thurs and Friday properties of the dish
            // entities.
            this.Property(entity => entity.Sun).HasColumnName("Sun").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("Mon").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Tue).HasColumnName("Tue").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("Wed").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Thu).HasColumnName("Thu").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Fri).HasColumnName("Fri").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("Sat").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Member).HasColumnName("Member").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Day allows up to 100 characters, far longer than the one-character columns around
            // it.
            this.Property(entity => entity.Day).HasColumnName("Day").HasRequired(true).HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.Birthday).HasColumnName("Birthday").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("StopFlag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Remark, MemberTypeNo, Auditor, AuditDate and vch_FranchiseesNo are the only columns
            // marked not required; every other non-key column is marked required.
            this.Property(entity => entity.Membertypeno).HasColumnName("MemberTypeNo").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Fav).HasColumnName("Fav").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.More).HasColumnName("More").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("State").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Operatorid).HasColumnName("OperatorId").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Operatedate).HasColumnName("OperateDate").HasRequired(true).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Auditor).HasColumnName("Auditor").HasRequired(false).HasMaxLength(7).AddToEntityMapping();
            this.Property(entity => entity.Auditdate).HasColumnName("AuditDate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // vch_FranchiseesNo is the only column in this table with the vch_ prefix used by the
            // dish tables.
            this.Property(entity => entity.FranchiseesNo).HasColumnName("vch_FranchiseesNo").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
