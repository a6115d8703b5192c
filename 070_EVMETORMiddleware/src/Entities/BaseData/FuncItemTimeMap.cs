/*
 * Builds the column mapping of FuncItemTime onto selrofen_u_funitem_time. Each property gets a
 * fluent chain that names its column and may set a length, key or required flag, and the
 * configuration is added after all thirteen chains.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.BaseData
{
    public class FuncItemTimeMap : EVMETOR.Core.Data.Mapping.EntityMappingConfiguration<FuncItemTime>
    {
        public FuncItemTimeMap()
        {
            Table("selrofen_u_funitem_time");

            // BillNo, TableNo, FunNo and Id together form a four-part key. Two rows with equal
            // BillNo, TableNo and FunNo stay distinct when one has Id 1 and the other Id 2.
            this.Property(entity => entity.BillNo).HasColumnName("ch_billno").HasMaxLength(15).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.FunNo).HasColumnName("ch_funno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.dtBegin).HasColumnName("dt_begin").AddToEntityMapping();
            this.Property(entity => entity.dtEnd).HasColumnName("dt_end").AddToEntityMapping();
            this.Property(entity => entity.Amt).HasColumnName("num_amt").AddToEntityMapping();
            // State and RemindFlag are the only columns marked required, and both are one
            // character long.
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Orderid).HasColumnName("int_orderid").AddToEntityMapping();
            this.Property(entity => entity.FunWay).HasColumnName("ch_funway").HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.RemindFlag).HasColumnName("ch_remindflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Start_Minute and Begin2 map to the same column names as in FuncItemTimeDetailMap.
            this.Property(entity => entity.Start_Minute).HasColumnName("int_start_minute").AddToEntityMapping();
            this.Property(entity => entity.Begin2).HasColumnName("dt_begin_2").AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
