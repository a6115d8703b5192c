/*
 * Registers how ProceedDishLog maps onto the cyhq_proceed_dish_log table. Each chained Property
 * call names the column, sets its length, key or required flag, and ends with AddToEntityMapping.
 * The constructor closes with a parameterless AddToEntityMapping on the configuration itself, made
 * only after every property has been declared. Among the non-key columns, only Type, OrderDishId
 * and UUID are marked required.
 */
using System;

namespace EVMETOR.Middleware.Entities.Pos
{
    using EVMETOR.Core.Data.Mapping;
    public class ProceedDishLogMap : EntityMappingConfiguration<ProceedDishLog>
    {
        public ProceedDishLogMap()
        {
            this.Table("cyhq_proceed_dish_log");

              // The key is composite: Branchno and FlowID together identify one log row, so two
              // branches can reuse the same FlowID. Branchno holds at most 4 characters.
              this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();

              // The second key column has no length limit, unlike Branchno.
              this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();

              // Type is the one required column among the early ones, limited to 4 characters.
              this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(4).AddToEntityMapping();

              this.Property(entity => entity.Impower).HasColumnName("vch_impower").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

              this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(60).AddToEntityMapping();

              this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();

              // Operdate, Orderflow, Backflow, Qty and Amt are optional columns given no length
              // limit.
              this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();

              this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

              this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(80).AddToEntityMapping();

              this.Property(entity => entity.Orderflow).HasColumnName("int_orderflow").HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.Backflow).HasColumnName("int_backflow").HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.Qty).HasColumnName("num_qty").HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(false).AddToEntityMapping();

              this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

              // OrderDishId and UUID are both required and capped at 40 characters.
              this.Property(entity => entity.OrderDishId).HasColumnName("OrderDishId").HasRequired(true).HasMaxLength(40).AddToEntityMapping();

              this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();

              // This final registration comes after every property call, so each column above is
              // declared before the mapping is added as a whole.
              this.AddToEntityMapping();

        }
        
    }
}
