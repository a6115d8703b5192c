/*
 * Defines the branch-side record of a dish being added to an order or taken back from it, and the
 * mapping that ties each property to a column of selrofen_u_orderdish_log. OrderDishLog holds the
 * values and inherits UUID from BaseEntity. OrderDishLogMap names the table and gives each
 * property its column, key, length and required settings, registering each one through
 * AddToEntityMapping. The key is the single FlowID column, which is also the identity column, so
 * branch rows are told apart by that number alone.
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
    [Serializable]
    public class OrderDishLog : BaseEntity
    {
        /// <summary>
        /// Row number of the log entry; the map makes it the sole primary key and the identity
        /// column int_flowID, so it is the only value that tells two branch rows apart.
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
        /// Only chains to the BaseEntity constructor; until set, every property holds its type's
        /// default, e.g. Qty 0, Backflow null and the strings null.
        /// </summary>
        public OrderDishLog()
            : base()
        {
        }
    }

    /// <summary>
    /// Maps the branch-side add/return log to selrofen_u_orderdish_log; column names and lengths must
    /// match the table exactly.
    /// </summary>
    public class OrderDishLogMap : EntityMappingConfiguration<OrderDishLog>
    {
        public OrderDishLogMap()
        {
            // Branch tables use the selrofen_ prefix, while the head-office copy of the same log uses
            // cyhq_.
            this.Table("selrofen_u_orderdish_log");

            // Marked as both primary key and identity here, whereas the head-office map makes the
            // same column one half of a composite key and gives it no identity.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // Required and at most four characters, which fits both values named on the property:
            // "add" (3) and "back" (4).
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasRequired(true).HasMaxLength(4).AddToEntityMapping();
            // At most six characters, the same limit as OperID below.
            this.Property(entity => entity.Impower).HasColumnName("vch_impower").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            // Operdate is a non-nullable DateTime, so an unset value is DateTime.MinValue rather
            // than null, even though the column is marked not required.
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasRequired(false).HasMaxLength(30).AddToEntityMapping();
            // Hqflag and Upflag below are single-character flags; any longer value exceeds the
            // one-character limit.
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").HasRequired(false).HasMaxLength(80).AddToEntityMapping();
            this.Property(entity => entity.Orderflow).HasColumnName("int_orderflow").HasRequired(false).AddToEntityMapping();
            // Backflow is int?, the only nullable number on the entity, so it alone can carry null
            // into its column.
            this.Property(entity => entity.Backflow).HasColumnName("int_backflow").HasRequired(false).AddToEntityMapping();
            // Qty and Amt are decimals mapped with no length or scale setting.
            this.Property(entity => entity.Qty).HasColumnName("num_qty").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Amt).HasColumnName("num_amt").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            // Required and limited to 40 characters, like UUID; a Guid in its usual hyphenated
            // text form is 36 characters, which fits within that limit.
            this.Property(entity => entity.OrderDishId).HasColumnName("OrderDishId").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();
            // UUID is not declared on this class; it comes from BaseEntity, and the map still
            // lists it so it has a column in this table.
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasRequired(true)
                .HasMaxLength(40).AddToEntityMapping();

            // Final call on the map itself, made after all sixteen property mappings above.
            this.AddToEntityMapping();
        }
    }
}
