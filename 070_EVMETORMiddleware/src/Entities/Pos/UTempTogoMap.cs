/*
 * Configures how UTempTogo is stored. The constructor names the table, then binds each listed
 * property to its column along with its maximum length and required flag. Only after that does it
 * hand the finished configuration to AddToEntityMapping.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Maps UTempTogo to the selrofen_u_tmp_togo table, keyed by ChBillno. Only the properties listed
    /// here are mapped to columns.
    /// </summary>
    public class UTempTogoMap : EntityMappingConfiguration<UTempTogo>
    {
        public UTempTogoMap()
        {
            this.Table("selrofen_u_tmp_togo");
            // The primary key column is configured without a maximum length or a required flag.
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey();
            this.Property(entity => entity.NumCost).HasColumnName("num_cost").IsRequired(false);
            this.Property(entity => entity.NumDiscount).HasColumnName("num_discount").IsRequired(false);
            this.Property(entity => entity.NumPresent).HasColumnName("num_present").IsRequired(false);
            // The property name Allowance differs from its column name num_allowance. Unlike the
            // other amount columns, this one is marked required.
            this.Property(entity => entity.Allowance).HasColumnName("num_allowance").IsRequired(true);
            this.Property(entity => entity.NumBlotout).HasColumnName("num_blotout").IsRequired(false);
            this.Property(entity => entity.NumIntend).HasColumnName("num_intend").IsRequired(false);
            // The togo operator and the general operator columns share the same maximum length of
            // 6 characters.
            this.Property(entity => entity.VchTogoOperID).HasColumnName("vch_togo_operID").HasMaxLength(6).IsRequired(false);
            this.Property(entity => entity.VchAddress).HasColumnName("vch_address").HasMaxLength(60).IsRequired(false);
            this.Property(entity => entity.VchPerson).HasColumnName("vch_person").HasMaxLength(16).IsRequired(false);
            this.Property(entity => entity.VchTel).HasColumnName("vch_tel").HasMaxLength(20).IsRequired(false);
            this.Property(entity => entity.VchOperID).HasColumnName("vch_operID").HasMaxLength(6).IsRequired(false);
            // Both date columns are marked required, in contrast to the optional text and amount
            // columns.
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").IsRequired(true);
            this.Property(entity => entity.DtDeliver).HasColumnName("dt_deliver").IsRequired(true);
            // The flag columns ch_payflag, ch_upflag and ch_state are limited to a single
            // character.
            this.Property(entity => entity.ChPayflag).HasColumnName("ch_payflag").HasMaxLength(1).IsRequired(false);
            this.Property(entity => entity.ChPayno).HasColumnName("ch_payno").HasMaxLength(15).IsRequired(false);
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasMaxLength(1).IsRequired(false);
            this.Property(entity => entity.VchMemo).HasColumnName("vch_memo").HasMaxLength(200).IsRequired(false);
            this.Property(entity => entity.ChWxpayno).HasColumnName("ch_wxpayno").HasMaxLength(100).IsRequired(false);
            this.Property(entity => entity.ChState).HasColumnName("ch_state").HasMaxLength(1).IsRequired(false);
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasMaxLength(2).IsRequired(false);
            // Here the column name matches the property name exactly, and the column allows up to
            // 50 characters.
            this.Property(entity => entity.DaySeq).HasColumnName("DaySeq").HasMaxLength(50).IsRequired(false);
            // Registration comes last, so it receives the table name and every property
            // configuration made above.
            this.AddToEntityMapping();
        }
    }
}
