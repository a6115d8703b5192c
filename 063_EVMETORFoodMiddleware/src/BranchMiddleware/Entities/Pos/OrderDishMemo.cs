/*
 * Defines a branch record of a note attached to an ordered dish, carrying its added price, count
 * and returned count, and the mapping that places it in selrofen_u_orderdish_memo. OrderDishMemo
 * holds the values and inherits UUID from BaseEntity. OrderDishMemoMap gives each property its
 * column, length and required flag. Rows are identified by four columns together: bill number,
 * table number, dish number and note number, none of them an identity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    ///菜肴备注表 
    /// </summary>  
    [Serializable]
    public class OrderDishMemo : BaseEntity
    {
        /// <summary>
        ///账单号        
        /// </summary>
        public virtual string ChBillno { get; set; }
        /// <summary>
        ///餐台编号        
        /// </summary>
        public virtual string ChTableno { get; set; }
        /// <summary>
        ///菜肴编号        
        /// </summary>
        public virtual int IntId { get; set; }
        /// <summary>
        ///备注编号        
        /// </summary>
        public virtual int IntPmId { get; set; }
        /// <summary>
        ///备注名称（需要特殊称谓的）        
        /// </summary>
        public virtual string VchPrintMemo { get; set; }
        /// <summary>
        ///加价编号        
        /// </summary>
        public virtual decimal NumPriceAdd { get; set; }
        /// <summary>
        ///数量        
        /// </summary>
        public virtual decimal NumNum { get; set; }
        /// <summary>
        ///退菜        
        /// </summary>
        public virtual decimal NumBack { get; set; }
        /// <summary>
        ///不需要外键        
        /// </summary>
        public virtual string ChHand { get; set; }
        /// <summary>
        ///数量类型 1,反结账时对其进行处理 2,反结账时不处理　N,一直都是实际值        
        /// </summary>
        public virtual string ChQtyflag { get; set; }
        /// <summary>
        ///编号        
        /// </summary>
        public virtual string ChNo { get; set; }
        /// <summary>
        /// One-character flag stored in ch_upflag; not required.
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        ///做法编号        
        /// </summary>
        public virtual string ChMaterialflag { get; set; }
        /// <summary>
        /// Only chains to BaseEntity; the decimals start at 0 and the strings at null until set.
        /// </summary>
        public OrderDishMemo()
            : base()
        {
        }
    }

    /// <summary>
    /// Maps the branch dish note and surcharge rows to selrofen_u_orderdish_memo.
    /// </summary>
    public class OrderDishMemoMap : EntityMappingConfiguration<OrderDishMemo>
    {
        public OrderDishMemoMap()
        {
            // Unlike the log map, no column here is an identity, so every key value comes from the
            // entity itself.
            this.Table("selrofen_u_orderdish_memo");

            // With four key columns, a note number can be attached only once per dish per bill and
            // table: bill B, table T, dish 7 can hold notes 1 and 2, but not note 1 twice.
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            // The printed note name is optional and capped at 50 characters.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // NumPriceAdd, NumNum and NumBack are all required decimals.
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();
            // Both flags are required and one character long; for ChQtyflag that fits the values
            // "1", "2" and "N" described on the property.
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // ChNo is optional and capped at four characters.
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is inherited from BaseEntity, required, and capped at 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();

            // Final call on the map after its fourteen property mappings.
            this.AddToEntityMapping();
        }
    }
}
