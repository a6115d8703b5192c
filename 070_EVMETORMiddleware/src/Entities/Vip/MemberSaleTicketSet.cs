/*
 * MemberSaleTicketSet is a serializable entity for one ticket-issuing setting row, and
 * MemberSaleTicketSetMap binds each of its properties to a column of t_hq_m_sale_ticket_set. The
 * entity holds no logic. The map's constructor names the table and adds every property with its
 * column name, length and required flag, then registers the whole mapping. Only FlowId is the
 * identity primary key; Id is a separate required number. Nullable properties such as Ticket, Day
 * and the four date bounds line up with columns marked not required.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Middleware.Entities.Vip
{
    /// <summary>
    /// 券配置，比如在充女士发券的时候，这些券都是没有资格拿到的；而如果设置在这张表的话，则有资格领取，否则领取不成功
    /// </summary>
     [Serializable]
    public class MemberSaleTicketSet:BaseEntity
    {
        /// <summary>
        /// 流水号
        /// </summary>
        public virtual int FlowId
        {
            get;
            set;
        }
        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }
        /// <summary>
        /// 上发券方式 L：发卷 K：卡内扣款 
        /// </summary>
        public virtual string Way
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠券代码
        /// </summary>
        public virtual string TicketNo
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠券名称
        /// </summary>
        public virtual string TicketName
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠类型
        /// </summary>
        public virtual string FavType
        {
            get;
            set;
        }
        /// <summary>
        /// 数量
        /// </summary>
        public virtual Nullable<int> Ticket
        {
            get;
            set;
        }
        /// <summary>
        /// 有效期
        /// </summary>
        public virtual Nullable<int> Day
        {
            get;
            set;
        }
        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId
        {
            get;
            set;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual System.DateTime OperDate
        {
            get;
            set;
        }
        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amt
        {
            get;
            set;
        }
        /// <summary>
        /// 优惠券面额
        /// </summary>
        public virtual decimal TicketAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 类别描述
        /// </summary>
        public virtual string Message
        {
            get;
            set;
        }
        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual Nullable<System.DateTime> DBegin
        {
            get;
            set;
        }
        /// <summary>
        /// 结束日期
        /// </summary>
        public virtual Nullable<System.DateTime> DEnd
        {
            get;
            set;
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public virtual Nullable<System.DateTime> DBeginTime
        {
            get;
            set;
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public virtual Nullable<System.DateTime> DEndTime
        {
            get;
            set;
        }
        /// <summary>
        /// 是否仅限适用门店 Y-是  N-否
        /// 属性值由代码控制
        /// </summary>
        public virtual string IsBranchLimit
        {
            get;
            set;
        }
        /// <summary>
        /// 使用条件描述
        /// </summary>
        public virtual string TicketDescription
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Vip会员送券配置ORM映射
    /// </summary>
    public class MemberSaleTicketSetMap : EntityMappingConfiguration<MemberSaleTicketSet>
    {
        public MemberSaleTicketSetMap()
        {
            #region Table & Column Mapping
            // Every column mapped below belongs to this table, so a renamed table must be changed
            // here.
            this.Table("t_hq_m_sale_ticket_set");
            // FlowId is both primary key and identity, so its value is generated by the database
            // on insert rather than chosen by the caller.
            this.Property(entity => entity.FlowId).HasColumnName("int_flowid").HasMaxLength(4).HasPrimaryKey().HasIdentity().AddToEntityMapping();
            // Id is required but not a key, and nothing in this map makes it unique.
            this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(4).HasRequired(true).AddToEntityMapping();
            // Way fits in a single required character, so any code longer than one character
            // cannot be stored in ch_way.
            this.Property(entity => entity.Way).HasColumnName("ch_way").HasMaxLength(1).HasRequired(true).AddToEntityMapping();
            // TicketNo is optional and limited to 12 characters, matching the width of
            // ch_ticketno.
            this.Property(entity => entity.TicketNo).HasColumnName("ch_ticketno").HasMaxLength(12).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TicketName).HasColumnName("vch_ticketname").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.FavType).HasColumnName("ch_favtype").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            // Ticket and Day are int? on the entity, which matches these columns being optional; a
            // row without a count or validity period reads back as null.
            this.Property(entity => entity.Ticket).HasColumnName("num_ticket").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Day).HasColumnName("num_day").HasMaxLength(4).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operid").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            // OperDate is mapped as a length-8 date column and marked not required.
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            // Amt and TicketAmt both use length 9 for their decimal columns.
            this.Property(entity => entity.Amt).HasColumnName("num_amt").HasMaxLength(9).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TicketAmt).HasColumnName("num_ticket_amt").HasMaxLength(9).HasRequired(false).AddToEntityMapping();
            // Message allows up to 600 characters and TicketDescription below allows up to 1000;
            // longer text does not fit these columns.
            this.Property(entity => entity.Message).HasColumnName("vch_message").HasMaxLength(600).HasRequired(false).AddToEntityMapping();
            // DBegin/DEnd and DBeginTime/DEndTime are four separate optional columns. Because all
            // four are DateTime?, a missing bound stays null instead of becoming a default date.
            this.Property(entity => entity.DBegin).HasColumnName("dt_begin").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DEnd).HasColumnName("dt_end").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DBeginTime).HasColumnName("dt_btime").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.DEndTime).HasColumnName("dt_etime").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            // IsBranchLimit keeps the property name as its column name and holds a single
            // character.
            this.Property(entity => entity.IsBranchLimit).HasColumnName("IsBranchLimit").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.TicketDescription).HasColumnName("TicketDescription").HasMaxLength(1000).HasRequired(false).AddToEntityMapping();
            #endregion
            // Registers the mapping once all nineteen properties of the entity have been added
            // above.
            AddToEntityMapping();
        }
    }
}
