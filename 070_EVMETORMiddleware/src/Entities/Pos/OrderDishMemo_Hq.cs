/*
 * Defines OrderDishMemo_Hq, a memo line attached to an ordered dish within a branch's bill and
 * table, and OrderDishMemo_HqMap, which binds it to the cyhq_u_orderdish_memo table. Each line
 * holds a print memo, a price adjustment, quantities, flags and a dish number. The map gives each
 * property its column, key flag, nullability and length, then calls the base registration once all
 * of them are set.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
     /// <summary>
     /// NumPriceAdd, NumNum and NumBack are non-nullable decimals, so they always carry a value,
     /// zero by default, which matches their required columns.
     /// </summary>
     [Serializable]
    public class OrderDishMemo_Hq : BaseEntity
    {
        ///<summary>   
        /// 分店编号   
        ///</summary>        

        public virtual string BranchNo { get; set; }

        ///<summary>   
        /// 账单号   
        ///</summary>        

        public virtual string ChBillno { get; set; }

        ///<summary>   
        /// 台号   
        ///</summary>        

        public virtual string ChTableno { get; set; }

        ///<summary>   
        /// 菜式表   
        ///</summary>        

        public virtual int IntId { get; set; }

        ///<summary>   
        /// 主键值   
        ///</summary>        

        public virtual int IntPmId { get; set; }

        ///<summary>   
        /// print_memo   
        ///</summary>        

        public virtual string VchPrintMemo { get; set; }

        ///<summary>   
        /// 调价金额   
        ///</summary>        

        public virtual decimal NumPriceAdd { get; set; }

        ///<summary>   
        /// 数量   
        ///</summary>        

        public virtual decimal NumNum { get; set; }

        ///<summary>   
        /// 第2单数量   
        ///</summary>        

        public virtual decimal NumBack { get; set; }

        ///<summary>   
        /// 是否上传手机   
        ///</summary>        

        public virtual string ChHand { get; set; }

        ///<summary>   
        /// 赠送标记   
        ///</summary>        

        public virtual string ChQtyflag { get; set; }

        ///<summary>   
        /// 菜式编号   
        ///</summary>        

        public virtual string ChNo { get; set; }

        ///<summary>   
        /// 上传标记   
        ///</summary>        

        public virtual string ChUpflag { get; set; }

        ///<summary>   
        /// 方式附加ATTR8关联   
        ///</summary>        

        public virtual string ChMaterialflag { get; set; }
    }
    
    public class OrderDishMemo_HqMap : EntityMappingConfiguration<OrderDishMemo_Hq>
    {
        public OrderDishMemo_HqMap()
        {
            this.Table("cyhq_u_orderdish_memo");
            // Five columns form the key: branch, bill number, table number, dish table id and
            // IntPmId, so the same IntPmId can recur under a different bill, table or dish.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChBillno).HasColumnName("ch_billno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.ChTableno).HasColumnName("ch_tableno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntId).HasColumnName("int_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.IntPmId).HasColumnName("int_pm_id").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.VchPrintMemo).HasColumnName("vch_print_memo").IsRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.NumPriceAdd).HasColumnName("num_price_add").IsRequired().AddToEntityMapping();
            this.Property(entity => entity.NumNum).HasColumnName("num_num").IsRequired().AddToEntityMapping();
            this.Property(entity => entity.NumBack).HasColumnName("num_back").IsRequired().AddToEntityMapping();
            // ChHand and ChQtyflag are required single-character flags, while the remaining flags
            // accept null.
            this.Property(entity => entity.ChHand).HasColumnName("ch_hand").IsRequired().HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChQtyflag).HasColumnName("ch_qtyflag").IsRequired().HasMaxLength(1).AddToEntityMapping();
            // ChNo holds at most four characters and may be null, so a memo line need not name a
            // dish number.
            this.Property(entity => entity.ChNo).HasColumnName("ch_no").IsRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.ChUpflag).HasColumnName("ch_upflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.ChMaterialflag).HasColumnName("ch_materialflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            // UUID is required here but is not part of the key.
            this.Property(entity => entity.UUID).HasColumnName("UUID").IsRequired().HasMaxLength(40).AddToEntityMapping();

            // This runs after the fifteen property mappings above.
            base.AddToEntityMapping();
        }
    }
}
