/*
 * Maps OrderTable_Hq onto the cyhq_u_table table. The constructor names the table first, then runs
 * one fluent chain per property that sets its column name and, where given, primary-key status,
 * whether a value is required and a maximum length, each chain ending in AddToEntityMapping. A
 * final AddToEntityMapping call follows once every property chain has run. Column names keep
 * prefixes such as ch_, int_, vch_, dt_ and num_ that the property names mostly drop, so each
 * pairing has to be read from its own chain.
 */
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// 下传迷你销売清単信息提供对象映射接口
    /// </summary>
    public class OrderTable_HqMap : EntityMappingConfiguration<OrderTable_Hq>
    {
        public OrderTable_HqMap()
        {
            Table("cyhq_u_table");
            // BranchNo, Billno and TableNo are each marked HasPrimaryKey, so a row is identified
            // by the three columns together rather than by any one of them.
            Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();

            Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();

            Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();

            // From here on every column except UUID is optional through HasRequired(false); text
            // columns also get HasMaxLength, while the numeric and date columns (Person,
            // DtOperdate, DtCancel, Print, Cost, Deposit) have no length cap.
            Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false)
            
                .HasMaxLength(1).AddToEntityMapping();

            Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false)
            
                .HasMaxLength(40).AddToEntityMapping();

            Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false)
            
                .HasMaxLength(6).AddToEntityMapping();

            Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasRequired(false)
            
                .HasMaxLength(6).AddToEntityMapping();

            Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.Print).HasColumnName("int_print").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.PayNo).HasColumnName("ch_payno").HasRequired(false)
            
                .HasMaxLength(15).AddToEntityMapping();

            Property(entity => entity.Deposit).HasColumnName("num_deposit").HasRequired(false)
            
                .AddToEntityMapping();

            Property(entity => entity.Continue).HasColumnName("ch_continue").HasRequired(false)
            
                .HasMaxLength(15).AddToEntityMapping();

            Property(entity => entity.Workno).HasColumnName("ch_workno").HasRequired(false)
            
                .HasMaxLength(20).AddToEntityMapping();

            Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false)
            
                .HasMaxLength(1).AddToEntityMapping();

            // UUID is the only non-key column declared required, and it is capped at 40
            // characters.
            Property(entity => entity.UUID).HasColumnName("UUID").HasRequired()
            
                .HasMaxLength(40).AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
