/*
 * Configures how t_rm_vip_health_identity maps to the table of the same name: card_id is the key,
 * and each listed string property gets its column name and a maximum length. The lengths feed EF
 * validation on save, which rejects a longer value, and they set the column sizes in the script
 * from CreateDatabaseScript. Properties not listed here fall back to EF conventions.
 */
using System;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_vip_health_identityMap : EntityTypeConfiguration<t_rm_vip_health_identity>
    {
        public t_rm_vip_health_identityMap()
        {
            this.ToTable("t_rm_vip_health_identity");

            // A single string key means at most one row per card_id, and the context tracks at
            // most one entity per card_id value.
            this.HasKey<String>(entity => entity.card_id);
            // Limits run 10 characters for health_status and attention, 20 for the numbered eat
            // and buy fields, and 40 for the memo fields.
            this.Property(entity => entity.health_status).HasColumnName("health_status").HasMaxLength(10);
            this.Property(entity => entity.now_eat_1).HasColumnName("now_eat_1").HasMaxLength(20);
            this.Property(entity => entity.now_eat_2).HasColumnName("now_eat_2").HasMaxLength(20);
            this.Property(entity => entity.now_eat_3).HasColumnName("now_eat_3").HasMaxLength(20);
            this.Property(entity => entity.before_eat_1).HasColumnName("before_eat_1").HasMaxLength(20);
            this.Property(entity => entity.before_eat_2).HasColumnName("before_eat_2").HasMaxLength(20);
            this.Property(entity => entity.before_eat_3).HasColumnName("before_eat_3").HasMaxLength(20);
            this.Property(entity => entity.like_buy_1).HasColumnName("like_buy_1").HasMaxLength(20);
            this.Property(entity => entity.like_buy_2).HasColumnName("like_buy_2").HasMaxLength(20);
            this.Property(entity => entity.like_buy_3).HasColumnName("like_buy_3").HasMaxLength(20);
            this.Property(entity => entity.forbid_eat_1).HasColumnName("forbid_eat_1").HasMaxLength(20);
            this.Property(entity => entity.forbid_eat_2).HasColumnName("forbid_eat_2").HasMaxLength(20);
            this.Property(entity => entity.forbid_eat_3).HasColumnName("forbid_eat_3").HasMaxLength(20);
            this.Property(entity => entity.attention).HasColumnName("attention").HasMaxLength(10);
            this.Property(entity => entity.memo_1).HasColumnName("memo_1").HasMaxLength(40);
            this.Property(entity => entity.memo_2).HasColumnName("memo_2").HasMaxLength(40);
            this.Property(entity => entity.memo_3).HasColumnName("memo_3").HasMaxLength(40);
            this.Property(entity => entity.memo_4).HasColumnName("memo_4").HasMaxLength(40);
            this.Property(entity => entity.memo_5).HasColumnName("memo_5").HasMaxLength(40);
        }
    }
}
