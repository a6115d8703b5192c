/*
 * Binds the per-table rows of an open bill to selrofen_u_tmp_table, using the same fluent chain
 * per property as the header map. All chains run in the constructor, followed by a final
 * AddToEntityMapping on the map. Billno and TableNo together form the key, so one bill number can
 * appear on several rows, one per table, while a given table appears only once per bill. The
 * Billno column uses the same name, ch_billno, as in selrofen_u_tmp_master.
 */
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    using System.Linq.Expressions;

    using EVMETOR.Food.Branch.Core.Data.Mapping;
    
    /// <summary>
    /// Maps OrderTempTable onto selrofen_u_tmp_table. Unlike the master map, no column here is required
    /// beyond the two key columns.
    /// </summary>
    public class OrderTempTableMap : EntityMappingConfiguration<OrderTempTable>
    {
        public OrderTempTableMap()
        {
            base.Table("selrofen_u_tmp_table");
            // Both key chains call HasPrimaryKey, which makes a composite key, and a row is only
            // identified by both values together: bill B1 on table 05 and bill B1 on table 06 are
            // two distinct rows.
            this.Property(entity => entity.Billno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.TableNo).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Person).HasColumnName("int_person").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MarkId).HasColumnName("vch_markid").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Waiter).HasColumnName("vch_waiter").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DtOperdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Cancel).HasColumnName("vch_cancel").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DtCancel).HasColumnName("dt_cancel").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Print).HasColumnName("int_print").HasRequired(false).AddToEntityMapping();
            // Cost and Deposit are decimals, and this map sets no length for either of them.
            this.Property(entity => entity.Cost).HasColumnName("num_cost").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PayNo).HasColumnName("ch_payno").HasMaxLength(15).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Deposit).HasColumnName("num_deposit").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Continue).HasColumnName("ch_continue").HasMaxLength(15).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Workno).HasColumnName("ch_workno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.WayNo).HasColumnName("ch_wayno").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            // Upflag is optional here, although the header map requires it, so a table row may be
            // saved without an upload flag.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.LockFlag).HasColumnName("ch_lockflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.ChOrigin).HasColumnName("ch_origin").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            // BillnoMemo maps to billnomemo, the only column name here without a type prefix. The
            // mapping calls do not follow the entity's declaration order.
            this.Property(entity => entity.BillnoMemo).HasColumnName("billnomemo").HasMaxLength(100).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.BanquetTypeNo).HasColumnName("vch_BanquetTypeNo").HasMaxLength(2).HasRequired(false).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
