/*
 * Defines one row of the selrofen_u_orderdish_memo table as a serializable entity and the mapping
 * that binds each property to its column. The entity holds bill and table numbers, two integer
 * ids, a price add-on, two quantity figures and several one-character flags, and it inherits UUID
 * from BaseEntity. The map names the table and declares four key columns. It then marks each
 * remaining column required or optional with a length limit, and ends with one call on the
 * configuration itself.
 */
namespace EVMETOR.Middleware.Entities.Pos
{
    using System;
    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;
 
    /// <summary>
    /// Plain property bag with virtual members and no logic; instances are persisted through
    /// OrderDishMemoMap below.
    /// </summary>
    [Serializable]
    public class OrderDishMemo : BaseEntity
    {
        /// <summary>
        /// 當前單號。
        /// </summary>
        public virtual String ChBillno { get; set; }
        /// <summary>
        /// 當前桌號。
        /// </summary>
        public virtual String ChTableno { get; set; }
        /// <summary>
        /// 主桌或者從桌序號
        /// </summary>
        public virtual Int32 IntId { get; set; }
        /// <summary>
        /// Fourth column of the composite key, stored in int_pm_id; like IntId it reads 0 when
        /// never set.
        /// </summary>
        public virtual Int32 IntPmId { get; set; }
        /// <summary>
        /// 厨打名称
        /// </summary>
        public virtual String VchPrintMemo { get; set; }
        /// <summary>
        /// 价格追加
        /// </summary>
        public virtual Decimal NumPriceAdd { get; set; }
        /// <summary>
        /// Required decimal; as a value type it reads 0 when never assigned, so a forgotten
        /// assignment does not leave it empty.
        /// </summary>
        public virtual Decimal NumNum { get; set; }
        /// <summary>
        /// Also required and also 0 by default, kept in its own num_back column apart from NumNum.
        /// </summary>
        public virtual Decimal NumBack { get; set; }
        /// <summary>
        /// 称重/非称重标志
        /// </summary>
        public virtual String ChHand { get; set; }
        /// <summary>
        /// 沽清
        /// </summary>
        public virtual String ChQtyflag { get; set; }
        /// <summary>
        /// 料理编号
        /// </summary>
        public virtual String ChNo { get; set; }
        /// <summary>
        /// 是否上傳(offline使用)
        /// </summary>
        public virtual String ChUpflag { get; set; }
        /// <summary>
        /// 材料议价标识
        /// </summary>
        public virtual String ChMaterialflag { get; set; }
        /// <summary>
        /// Leaves every string null and every number zero, so the key strings and the required
        /// one-character flags must be filled in before saving.
        /// </summary>
        public OrderDishMemo() { }
    }
    /// <summary>
    /// Maps OrderDishMemo onto selrofen_u_orderdish_memo; the four key columns form one composite key,
    /// so none of them may be left unset on insert.
    /// </summary>
    public class OrderDishMemoMap : EntityMappingConfiguration<OrderDishMemo>
    {
        public OrderDishMemoMap()
        {
            this.Table("selrofen_u_orderdish_memo");
            //Define the entity properties with respective db table column name
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();
            // ch_hand and ch_qtyflag are required and limited to one character, so these flag
            // strings must be non-null and at most one character long.
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is declared on BaseEntity, not on this class; here it is required and limited
            // to 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            // Called on the configuration itself once every property has been added.
            this.AddToEntityMapping();
        }
    }
}
