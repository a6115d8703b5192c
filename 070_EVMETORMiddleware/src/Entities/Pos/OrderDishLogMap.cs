/*
 * Stores an OrderDishLog entry in table selrofen_u_orderdish_log. Each Property call binds one
 * entity property to a column named by a literal string, with its required flag and, where given,
 * a maximum length. AddToEntityMapping runs once every column is configured. Property names can
 * differ from their columns, as with Type on ch_type, so the column string is what must match the
 * table.
 */
using EVMETOR.Core.Data.Mapping;
  

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    ///有关点菜菜单的修改备注 映射类
    /// </summary>
    public class OrderDishLogMap : EntityMappingConfiguration<OrderDishLog>
    {
        /// <summary>
        /// Maps OrderDishLog onto selrofen_u_orderdish_log. Only ch_type, OrderDishId and UUID are
        /// required besides the identity key.
        /// </summary>
        public OrderDishLogMap()
        {
            //表名
            this.Table("selrofen_u_orderdish_log");

            //Key

            this.Property(entity => entity.FlowID)
                .HasColumnName("int_flowID")
                .HasPrimaryKey()
                .HasIdentity();

            //Property配置
  			
  			this.Property(entity => entity.Type)
                .HasColumnName("ch_type")
                .IsRequired() 
                .HasMaxLength(4);
 
  			
  			// Six characters fit the permission strings described on the entity, such as 011001; a
  			// seventh position would exceed this column.
  			this.Property(entity => entity.Impower)
                .HasColumnName("vch_impower")
                .IsRequired(false) 
                .HasMaxLength(6);
 
  			
  			// vch_reason allows 60 characters here but only 30 in the OrderDish mapping, so a
  			// 45-character reason fits a log row but not an order line.
  			this.Property(entity => entity.Reason)
                .HasColumnName("vch_reason")
                .IsRequired(false) 
                .HasMaxLength(60);

            this.Property(entity => entity.OperID)
                .HasColumnName("vch_operID")
                .IsRequired(false)
                .HasMaxLength(6);
 
  			
  			this.Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate")
                .IsRequired(false) ;
 
  			// vch_memberno is 30 wide here but 20 in the OrderDish mapping, so a 25-character
  			// member number fits the log but not the order line.
  			this.Property(entity => entity.MemberNo)
                .HasColumnName("vch_memberno")
                .IsRequired(false) 
                .HasMaxLength(30);
 
  			
  			this.Property(entity => entity.Hqflag)
                .HasColumnName("ch_hqflag")
                .IsRequired(false) 
                .HasMaxLength(1);
 
  			
  			this.Property(entity => entity.Memo)
                .HasColumnName("vch_memo")
                .IsRequired(false) 
                .HasMaxLength(80);
 
  			
  			this.Property(entity => entity.Orderflow)
                .HasColumnName("int_orderflow")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.Backflow)
                .HasColumnName("int_backflow")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.Qty)
                .HasColumnName("num_qty")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.Amt)
                .HasColumnName("num_amt")
                .IsRequired(false) ;
 
  			
  			this.Property(entity => entity.Upflag)
                .HasColumnName("ch_upflag")
                .IsRequired(false) 
                .HasMaxLength(1);

            this.Property(entity => entity.OrderDishId)
                .HasColumnName("OrderDishId")
                .IsRequired()
                .HasMaxLength(40);

            // UUID is not declared on OrderDishLog itself, so it comes from BaseEntity; it is
            // required and 40 wide, as in the OrderDish mapping.
            this.Property(entity => entity.UUID)
                .HasColumnName("UUID")
                .IsRequired()
                .HasMaxLength(40);
            // Runs after all Property calls; new column mappings go above this line.
            AddToEntityMapping();
        }
    }
}
