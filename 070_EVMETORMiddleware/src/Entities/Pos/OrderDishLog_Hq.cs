/*
 * Defines OrderDishLog_Hq, a log entry for operations on an order dish, and OrderDishLog_HqMap,
 * which binds it to the cyhq_u_orderdish_log table. Each entry records the operation type, the
 * authorising and operating staff, the reason, the time, the member, flags, the quantity and the
 * amount. It links back to the dish row through Orderflow, Backflow and OrderDishId. The map sets
 * the column name, key flag, nullability and length of each property, then calls the base
 * registration last.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Pos
{
    /// <summary>
    /// Operdate, Orderflow, Qty and Amt are non-nullable value types, so an entity always supplies
    /// them, which matches their required columns.
    /// </summary>
    public class OrderDishLog_Hq : BaseEntity
    {
        ///<summary>   
        /// 分店编号   
        ///</summary>        

        public virtual string BranchNo { get; set; }

        ///<summary>   
        /// 流水号ID   
        ///</summary>        

        public virtual long FlowID { get; set; }

        ///<summary>   
        /// 操作类型   
        ///</summary>        

        public virtual string Type { get; set; }

        ///<summary>   
        /// 授权工号   
        ///</summary>        

        public virtual string Impower { get; set; }

        ///<summary>   
        /// 原因   
        ///</summary>        

        public virtual string Reason { get; set; }

        ///<summary>   
        /// 操作工号   
        ///</summary>        

        public virtual string OperID { get; set; }

        ///<summary>   
        /// 操作时间   
        ///</summary>        

        public virtual DateTime Operdate { get; set; }

        ///<summary>   
        /// 会员   
        ///</summary>        

        public virtual string MemberNo { get; set; }

        ///<summary>   
        /// hq是否上传   
        ///</summary>        

        public virtual string Hqflag { get; set; }

        ///<summary>   
        /// memo   
        ///</summary>        

        public virtual string Memo { get; set; }

        ///<summary>   
        /// orderdish的flowid   
        ///</summary>        

        public virtual int Orderflow { get; set; }

        ///<summary>   
        /// 实际被退的菜式流水ID   
        ///</summary>        

        public virtual Nullable<int> Backflow { get; set; }

        ///<summary>   
        /// 退单数量   
        ///</summary>        

        public virtual decimal Qty { get; set; }

        ///<summary>   
        /// 失效金额   
        ///</summary>        

        public virtual decimal Amt { get; set; }

        ///<summary>   
        /// 上传   
        ///</summary>        

        public virtual string Upflag { get; set; }

        ///<summary>   
        /// 菜式头档唯一标识   
        ///</summary>        

        public virtual Guid OrderDishId { get; set; }
    }
    
    public class OrderDishLog_HqMap : EntityMappingConfiguration<OrderDishLog_Hq>
    {
        public OrderDishLog_HqMap()
        {
            this.Table("cyhq_u_orderdish_log");
            // Four properties are flagged as key: BranchNo and FlowID here, plus OrderDishId and
            // UUID at the end, so a row is identified by all four together.
            this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().AddToEntityMapping();
            // FlowID is a long, which is wider than the int Orderflow and Backflow that refer to
            // dish flow ids.
            this.Property(entity => entity.FlowID).HasColumnName("int_flowID").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_type").IsRequired().HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.Impower).HasColumnName("vch_impower").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Reason).HasColumnName("vch_reason").IsRequired(false).HasMaxLength(60).AddToEntityMapping();
            this.Property(entity => entity.OperID).HasColumnName("vch_operID").IsRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.Operdate).HasColumnName("dt_operdate").IsRequired().AddToEntityMapping();
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").IsRequired(false).HasMaxLength(30).AddToEntityMapping();
            this.Property(entity => entity.Hqflag).HasColumnName("ch_hqflag").IsRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Memo).HasColumnName("vch_memo").IsRequired(false).HasMaxLength(80).AddToEntityMapping();
            this.Property(entity => entity.Orderflow).HasColumnName("int_orderflow").IsRequired().AddToEntityMapping();
            // Backflow is the only nullable number here, so a log entry can omit the flow id of
            // the dish that was actually returned.
            this.Property(entity => entity.Backflow).HasColumnName("int_backflow").IsRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Qty).HasColumnName("num_qty").IsRequired().AddToEntityMapping();
            this.Property(entity => entity.Amt).HasColumnName("num_amt").IsRequired().AddToEntityMapping();
            // Upflag is required while Hqflag may be null, although both are single characters.
            this.Property(entity => entity.Upflag).HasColumnName("ch_upflag").IsRequired().HasMaxLength(1).AddToEntityMapping();
            // OrderDishId is a Guid, yet its column is given a length of 40, the same as UUID.
            this.Property(entity => entity.OrderDishId).HasColumnName("OrderDishId").HasPrimaryKey().IsRequired().HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.UUID).HasColumnName("UUID").HasPrimaryKey().IsRequired().HasMaxLength(40).AddToEntityMapping();
            // This is called once every property, including all four key columns, has been
            // configured.
            base.AddToEntityMapping();
        }
    }
}
