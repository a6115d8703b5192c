/*
 * Defines the head-office copy of the dish note record, which holds rows collected from several
 * branches, and its mapping to cyhq_u_orderdish_memo. OrderDishMemo_Hq adds BranchNo to the branch
 * note's properties. OrderDishMemo_HqMap maps the shared properties with the same column names,
 * lengths and required flags as the branch map. BranchNo joins the bill, table, dish and note
 * numbers as a fifth key column, so rows from different branches with the same four values do not
 * clash.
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
    public class OrderDishMemo_Hq : BaseEntity
    {
        /// <summary>
        ///分店号        
        /// </summary>
        public virtual string BranchNo { get; set; }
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
        /// Optional one-character flag in ch_upflag, as on the branch note.
        /// </summary>
        public virtual string ChUpflag { get; set; }
        /// <summary>
        ///做法编号        
        /// </summary>
        public virtual string ChMaterialflag { get; set; }
        /// <summary>
        /// Only chains to BaseEntity; the decimals start at 0 and the strings at null until set.
        /// </summary>
        public OrderDishMemo_Hq()
            : base()
        {
        }
    }

    /// <summary>
    /// Apart from BranchNo, each line matches the branch note map, so a branch row's values fit
    /// here unchanged.
    /// </summary>
    public class OrderDishMemo_HqMap : EntityMappingConfiguration<OrderDishMemo_Hq>
    {
        public OrderDishMemo_HqMap()
        {
            this.Table("cyhq_u_orderdish_memo");

            // The branch number leads a five-part key: branches "01" and "02" may both send bill
            // B, table T, dish 7, note 1, and the two rows stay distinct.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            // Optional and up to 50 characters, as in the branch table.
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            // Required decimals, as in the branch table.
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // Required and a single character, enough for "1", "2" or "N".
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is inherited from BaseEntity, required, and capped at 40 characters.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();

            // Final call on the map, after fifteen property mappings including BranchNo.
            this.AddToEntityMapping();
        }
    }
}
