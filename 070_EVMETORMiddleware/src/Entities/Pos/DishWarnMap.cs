/*
 * Configures storage of DishWarn records in table selrofen_u_dish_warn. Each property is bound to
 * a column with its length and required flag and registered, and then the map itself is registered
 * at the end. IntFlowID is an identity primary key, so its value comes from the database rather
 * than the caller.
 */
using EVMETOR.Core.Data;

namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;

    public class DishWarnMap : EntityMappingConfiguration<DishWarn>
    {
        /// <summary>
        /// Maps dish sales warnings; the key, dish number and operation timestamp are the only columns
        /// marked required.
        /// </summary>
        public DishWarnMap()
        {
            this.Table("selrofen_u_dish_warn");
            this.Property(t => t.IntFlowID).HasColumnName("int_flowID").HasIdentity().HasPrimaryKey().AddToEntityMapping();
            this.Property(t => t.ChDishno).HasColumnName("ch_dishno").HasRequired(true).HasMaxLength(7).AddToEntityMapping();
            this.Property(t => t.VchSpec).HasColumnName("vch_spec").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(t => t.NumWarn).HasColumnName("num_warn").HasRequired(false).AddToEntityMapping();
            this.Property(t => t.NumSale).HasColumnName("num_sale").HasRequired(false).AddToEntityMapping();
            // The two operator columns, vch_operID and vch_cancel, both allow six characters.
            this.Property(t => t.VchOperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // DtOperdate is a non-nullable DateTime in the entity and required here. DtEnd is also
            // non-nullable in the entity but mapped as optional, so it still always carries a
            // value when saved.
            this.Property(t => t.DtOperdate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(true).AddToEntityMapping();
            this.Property(t => t.DtEnd).HasColumnName("dt_end").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(t => t.ChState).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(t => t.VchCancel).HasColumnName("vch_cancel").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            // DtCancel is nullable in the entity, so a row can be saved with no cancel time, as
            // with DtUpdate below.
            this.Property(t => t.DtCancel).HasColumnName("dt_cancel").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(t => t.ChTypeflag).HasColumnName("ch_typeflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(t => t.VchMemo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(200).AddToEntityMapping();
            this.Property(t => t.NumAwoke).HasColumnName("num_awoke").HasRequired(false).AddToEntityMapping();
            // DtUpdate is nullable in the entity and optional here, so a warning saved with no
            // update time is accepted by this mapping.
            this.Property(t => t.DtUpdate).HasColumnName("dt_update").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            // WarnType, BusTypeName and DishType are stored in ch_-prefixed columns of 30, 50 and
            // 30 characters.
            this.Property(t => t.WarnType).HasColumnName("ch_warnType").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(t => t.BusTypeName).HasColumnName("ch_busTypeName").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(t => t.DishType).HasColumnName("ch_dishtype").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            AddToEntityMapping();

        }
    }
}
