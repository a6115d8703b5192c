/*
 * Defines the head-office copy of the dish add and return log, a single table that holds rows from
 * many branches, and its mapping to cyhq_u_orderdish_log. OrderDishLog_Hq has every property of
 * the branch log plus BranchNo. OrderDishLog_HqMap maps the shared properties to the same column
 * names, lengths and required flags as the branch map. The difference lies in the key: BranchNo
 * and FlowID together form a composite primary key, and FlowID is not an identity column here, so
 * both values come from the entity.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    ///退菜表 
    /// </summary>  
     public class OrderDishLog_Hq : BaseEntity
    {
        /// <summary>
        ///分店号        
        /// </summary>
        public virtual string BranchNo { get; set; }
        /// <summary>
        /// Same kind of flow number as in the branch log; in this table it identifies a row only
        /// together with BranchNo.
        /// </summary>
        public virtual Int64 FlowID { get; set; }
        /// <summary>
        ///退添菜类型 add 添加 ，back 退菜        
        /// </summary>
        public virtual string Type { get; set; }
        /// <summary>
        ///授权        
        /// </summary>
        public virtual string Impower { get; set; }
        /// <summary>
        ///退菜原因        
        /// </summary>
        public virtual string Reason { get; set; }
        /// <summary>
        ///操作员        
        /// </summary>
        public virtual string OperID { get; set; }
        /// <summary>
        ///操作日期        
        /// </summary>
        public virtual DateTime Operdate { get; set; }
        /// <summary>
        ///卡号        
        /// </summary>
        public virtual string MemberNo { get; set; }
        /// <summary>
        ///上线标记        
        /// </summary>
        public virtual string Hqflag { get; set; }
        /// <summary>
        ///备注        
        /// </summary>
        public virtual string Memo { get; set; }
        /// <summary>
        ///点菜单的流水号        
        /// </summary>
        public virtual int Orderflow { get; set; }
        /// <summary>
        ///下次烹调单的流水号        
        /// </summary>
        public virtual int? Backflow { get; set; }
        /// <summary>
        ///退菜数量        
        /// </summary>
        public virtual decimal Qty { get; set; }
        /// <summary>
        ///退菜金额        
        /// </summary>
        public virtual decimal Amt { get; set; }
        /// <summary>
        ///传菜房服务器状态        
        /// </summary>
        public virtual string Upflag { get; set; }
        /// <summary>
        ///明细主键        
        /// </summary>
        public virtual Guid OrderDishId { get; set; }
         /// <summary>
         /// Only chains to BaseEntity; unlike OrderDishLog, this class carries no [Serializable]
         /// attribute.
         /// </summary>
         public OrderDishLog_Hq()
            : base()
        {
        }
    }

    /// <summary>
    /// Each shared column keeps the branch map's name and length, so a value that fits the branch
    /// table also fits this one.
    /// </summary>
    public class OrderDishLog_HqMap : EntityMappingConfiguration<OrderDishLog_Hq>
    {
        public OrderDishLog_HqMap()
        {
             this.Table("cyhq_u_orderdish_log");

             // BranchNo gets only the key flag, with no length or required setting.
             this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey()
                 .AddToEntityMapping();
             // With no HasIdentity call, the key is the pair of values carried in the row: branch
             // "01" with FlowID 5 and branch "02" with FlowID 5 are two distinct rows, while a
             // second "01"/5 would repeat the key.
             this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            // Required and up to four characters, so "back" exactly fills it.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Impower).HasColumnName("vch_impower").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // As in the branch map, this is a non-nullable DateTime marked not required; when
            // unset it holds DateTime.MinValue.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(80).AddToEntityMapping();
            this.Property(entity => entity.Orderflow).HasColumnName("int_orderflow").HasRequired(false).AddToEntityMapping();
            // Backflow is the one nullable number, so only int_backflow can receive null from this
            // entity.
            this.Property(entity => entity.Backflow).HasColumnName("int_backflow").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Qty).HasColumnName("num_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();

            // Required and limited to 40 characters, the same settings as UUID below.
            this.Property(entity => entity.OrderDishId).HasColumnName("OrderDishId").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();
            // UUID is inherited from BaseEntity and mapped with the same settings as in the branch
            // table.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();

            // Called on the map after all seventeen property mappings, BranchNo included.
            this.AddToEntityMapping();
        }
    }
}
