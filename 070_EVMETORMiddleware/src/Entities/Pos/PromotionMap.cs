/*
 * Builds the column layout for Promotion, with the 16-character PromotionNo as the sole key.
 * Nearly every column is required, and most of them are one-character flags. The only optional
 * ones are Remark, MemberTypeNo, Auditor and AuditDate. Every property chain ends in
 * AddToEntityMapping, then a final parameterless call on the configuration follows.
 */
using System;

namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;
    /// <summary>
    /// Maps Promotion onto selrofen_bt_promotion, keyed by PromotionNo alone.
    /// </summary>
    public class PromotionMap : EntityMappingConfiguration<Promotion>
    {
        public PromotionMap()
        {
            // The table name sets where every column below is read and written.
            this.Table("selrofen_bt_promotion");
            // PromotionNo is at most 16 characters, and the same length is used as the key in
            // selrofen_bt_promotion_pro and selrofen_bt_promotion_type.
            this.Property(entity => entity.Promotionno).HasColumnName("PromotionNo").HasMaxLength(16).HasPrimaryKey().AddToEntityMapping();
            // SaleName must be present, while Remark may be left out; both allow 50 characters.
            this.Property(entity => entity.Salename).HasColumnName("SaleName").HasMaxLength(50).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Remark).HasColumnName("Remark").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            // Type and Mflag are required single characters.
            this.Property(entity => entity.Type).HasColumnName("Type").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Mflag).HasColumnName("Mflag").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            // DBegin, DEnd, SBegin and SEnd are DateTime properties, each given length 8 and
            // marked required.
            this.Property(entity => entity.DBegin).HasColumnName("DBegin").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.DEnd).HasColumnName("DEnd").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Sbegin).HasColumnName("SBegin").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Send).HasColumnName("SEnd").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            // All seven weekday columns are required one-character flags, so every promotion row
            // carries a value for each day.
            this.Property(entity => entity.Sun).HasColumnName("Sun").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Mon).HasColumnName("Mon").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Tue).HasColumnName("Tue").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Wed).HasColumnName("Wed").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Thu).HasColumnName("Thu").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Fri).HasColumnName("Fri").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Sat).HasColumnName("Sat").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Member).HasColumnName("Member").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            // Day is an int property that still receives HasMaxLength(4).
            this.Property(entity => entity.Day).HasColumnName("Day").HasMaxLength(4).HasRequired(true).AddToEntityMapping();
            // Birthday is a one-character required flag, not a date, as the entity declares it a
            // string.
            this.Property(entity => entity.Birthday).HasColumnName("Birthday").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Stopflag).HasColumnName("StopFlag").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            // MemberTypeNo is optional and holds up to 6 characters.
            this.Property(entity => entity.Membertypeno).HasColumnName("MemberTypeNo").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Fav).HasColumnName("Fav").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.More).HasColumnName("More").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("State").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            // OperatorId and Auditor share a 7-character width, but only the operator is required.
            this.Property(entity => entity.Operatorid).HasColumnName("OperatorId").HasMaxLength(7).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Operatedate).HasColumnName("OperateDate").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Auditor).HasColumnName("Auditor").HasMaxLength(7).HasRequired(false).AddToEntityMapping();
            // AuditDate is optional, in line with the nullable DateTime? on the entity.
            this.Property(entity => entity.Auditdate).HasColumnName("AuditDate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            // This last registration follows the full set of property calls, matching the pattern
            // used by the other maps.
            this.AddToEntityMapping();

        }
    }
}
