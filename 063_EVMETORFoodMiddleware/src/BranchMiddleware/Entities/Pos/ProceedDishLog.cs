/*
 * Defines a log row entity and the mapping that binds it to the cyhq_proceed_dish_log table.
 * ProceedDishLog holds one logged dish operation. ProceedDishLogMap's constructor names the table,
 * then sets each property's column, length limit and key or required flag in turn, and finishes
 * with a table-level AddToEntityMapping call. The key is composite, so a row is identified by
 * branch number and flow ID together.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Properties are virtual, and the mapping below refers to each one by lambda; column prefixes
    /// follow the C# type, with int_ on the int fields, num_ on the decimals and dt_ on the
    /// DateTime.
    /// </summary>
    public class ProceedDishLog : BaseEntity
    {
        public virtual string Branchno { get; set; }

        public virtual long FlowID { get; set; }

        public virtual string Type { get; set; }

        public virtual string Impower { get; set; }

        public virtual string Reason { get; set; }

        public virtual string OperID { get; set; }

        public virtual DateTime Operdate { get; set; }

        public virtual string MemberNo { get; set; }

        public virtual string Hqflag { get; set; }

        public virtual string Memo { get; set; }

        public virtual int Orderflow { get; set; }

        public virtual int? Backflow { get; set; }

        public virtual decimal Qty { get; set; }

        public virtual decimal Amt { get; set; }

        public virtual string Upflag { get; set; }

        public virtual Guid OrderDishId { get; set; }
    }

    public class ProceedDishLogMap : EntityMappingConfiguration<ProceedDishLog>
    {
        public ProceedDishLogMap()
        {
            base.Table("cyhq_proceed_dish_log");
            // Branchno and FlowID both carry HasPrimaryKey, so one FlowID value may repeat across
            // branches but not within a single branch.
            this.Property(entity => entity.Branchno).HasColumnName("ch_branchno").HasMaxLength(4).HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Apart from the two key columns, Type, OrderDishId and UUID are the only required
            // columns; every other column is configured with HasRequired(false).
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(4).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Impower).HasColumnName("vch_impower").HasMaxLength(6).HasRequired(false).AddToEntityMapping();

            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasMaxLength(60).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasMaxLength(80).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Orderflow).HasColumnName("int_orderflow").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Backflow).HasColumnName("int_backflow").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Qty).HasColumnName("num_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // The 40-character limit leaves room for the 36-character hyphenated text form of a
            // Guid.
            this.Property(entity => entity.OrderDishId).HasColumnName("OrderDishId").HasMaxLength(40).HasRequired().AddToEntityMapping();
            // UUID is not declared on ProceedDishLog, so it is inherited from BaseEntity and
            // mapped here alongside the class's own properties.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasMaxLength(40).HasRequired().AddToEntityMapping();
            // Called last, after every column has been configured; new property lines go above it
            // to keep that order.
            base.AddToEntityMapping();
        }
    }
}
