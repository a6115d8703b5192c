/*
 * Binds each BusType property to its own column, with BusTypeNo as the 2-character key ch_bustype;
 * every property chain ends in its own registration call, and the configuration registers itself
 * last.
 */
using EVMETOR.Core.Data.Mapping;
using EVMETOR.Food.Middleware.Entities.BaseData;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    /// <summary>
    /// Maps BusType to selrofen_bt_bustype.
    /// </summary>
    public class BusTypeMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<BusType>
    {
        public BusTypeMap()
        {
            this.Table("selrofen_bt_bustype");
            this.Property(entity => entity.BusTypeNo).HasColumnName("ch_bustype").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.BusTypeName).HasColumnName("vch_name").HasRequired(false).HasMaxLength(30)
                .AddToEntityMapping();
            // Begin is a nullable DateTime, so marking it not required lets a row keep dt_begin
            // empty.
            this.Property(entity => entity.Begin).HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8)
                .AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
