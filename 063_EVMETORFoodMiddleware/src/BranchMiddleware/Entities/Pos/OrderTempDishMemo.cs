/*
 * Defines a serializable entity for one row of a fixed table, plus the mapping that ties it to
 * that table's columns. OrderTempDishMemo only holds the values. OrderTempDishMemoMap's
 * constructor names the table, binds each property to a column with its key, nullability and
 * length rules, and then registers the whole mapping.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    [Serializable]
    public class OrderTempDishMemo : BaseEntity
    {
        /// <summary>
        /// These four properties together form the composite primary key, so a row is identified
        /// only by all four values at once.
        /// </summary>
        public virtual string ChBillno { get; set; }
        public virtual string ChTableno { get; set; }
        public virtual int IntId { get; set; }
        public virtual int IntPmId { get; set; }
        public virtual string VchPrintMemo { get; set; }
        /// <summary>
        /// The three decimal properties map to required columns.
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }
        public virtual decimal NumNum { get; set; }
        public virtual decimal NumBack { get; set; }
        public virtual string ChHand { get; set; }
        public virtual string ChQtyflag { get; set; }
        public virtual string ChNo { get; set; }
        public virtual string ChUpflag { get; set; }
        public virtual string ChType { get; set; }
        public virtual string ChMaterialflag { get; set; }
    }

    public class OrderTempDishMemoMap : EntityMappingConfiguration<OrderTempDishMemo>
    {
        /// <summary>
        /// Column rules are configured one by one, and the mapping is registered only at the end.
        /// </summary>
        public OrderTempDishMemoMap()
        {
            this.Table("selrofen_u_tmp_orderdish_memo");

            // Four properties are marked HasPrimaryKey, giving a composite key; two rows equal on
            // all four would collide.
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            // HasRequired(false) makes the column nullable; strings longer than the max length,
            // such as a 51-character memo, exceed the column's limit.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired().AddToEntityMapping();
            // Each one-character column holds a single code character, and ch_no allows up to
            // four.
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChType).HasColumnName("ch_type").HasRequired().HasMaxLength(1).AddToEntityMapping();
            // This runs after all fourteen property mappings and the table name are configured, so
            // the registered mapping includes them.
            AddToEntityMapping();
        }
    }
}
