/*
 * Holds coupon issue settings in t_hq_m_sale_ticket_set. Each MemberSaleTicketSet row names a
 * ticket by TicketNo and states how it is given out (Way). It also sets how many are given, a
 * validity in days or as a date and time window, and two amounts. MemberSaleTicketSetMap ties all
 * nineteen properties to columns, keyed by the identity int_flowid, with int_id and ch_way
 * required. ch_ticketno is 12 wide, the same width as the ticket number in the member ticket,
 * ticket master and use-branch maps, so one ticket number fits all of them.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    public class MemberSaleTicketSetMap : EntityMappingConfiguration<MemberSaleTicketSet>
    {
        public MemberSaleTicketSetMap()
        {
            Table("t_hq_m_sale_ticket_set");
            Property(entity => entity.FlowId)
                .HasColumnName("int_flowid").HasMaxLength(4).HasPrimaryKey().HasIdentity();
            // int_id and ch_way are the only required columns besides the key, so Id and Way must
            // be set before a row is saved. An Id left unset is 0, since it is a non-nullable int.
            Property(entity => entity.Id)
                .HasColumnName("int_id").HasRequired().HasMaxLength(4);
            Property(entity => entity.Way)
                .HasColumnName("ch_way").HasRequired().HasMaxLength(1);
            Property(entity => entity.TicketNo)
                .HasColumnName("ch_ticketno").HasRequired(false).HasMaxLength(12);
            Property(entity => entity.TicketName)
                .HasColumnName("vch_ticketname").HasRequired(false).HasMaxLength(50);
            Property(entity => entity.FavType)
                .HasColumnName("ch_favtype").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.Ticket)
                .HasColumnName("num_ticket").HasRequired(false).HasMaxLength(4);
            Property(entity => entity.Day)
                .HasColumnName("num_day").HasRequired(false).HasMaxLength(4);
            Property(entity => entity.OperId)
                .HasColumnName("vch_operid").HasRequired(false).HasMaxLength(6);
            // dt_operdate is optional in the map, but OperDate is a non-nullable DateTime, so an
            // instance built without setting it holds DateTime.MinValue rather than null.
            Property(entity => entity.OperDate)
                .HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.Amt)
                .HasColumnName("num_amt").HasRequired(false).HasMaxLength(9);
            Property(entity => entity.TicketAmt)
                .HasColumnName("num_ticket_amt").HasRequired(false).HasMaxLength(9);
            // vch_message allows 600 characters and TicketDescription allows 1000; these are the
            // two longest text columns in this table.
            Property(entity => entity.Message)
                .HasColumnName("vch_message").HasRequired(false).HasMaxLength(600);
            // Begin and End use 8-wide date columns, while BeginTime and EndTime below map to
            // columns declared 30 wide. All four are nullable, so an unset bound is null rather
            // than a placeholder date.
            Property(entity => entity.Begin)
                .HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.End)
                .HasColumnName("dt_end").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.BeginTime)
                .HasColumnName("dt_btime").HasRequired(false).HasMaxLength(30);
            Property(entity => entity.EndTime)
                .HasColumnName("dt_etime").HasRequired(false).HasMaxLength(30);
            // IsBranchLimit is a one-character flag; the ticket master map uses the same column
            // name and width.
            Property(entity => entity.IsBranchLimit)
                .HasColumnName("IsBranchLimit").HasRequired(false).HasMaxLength(1);
            Property(entity => entity.TicketDescription)
                .HasColumnName("TicketDescription").HasRequired(false).HasMaxLength(1000);
            }
        }

    [Serializable]
    public class MemberSaleTicketSet : BaseEntity
    {
        /// <summary>
        /// 流水
        /// </summary>
        public virtual int FlowId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public virtual int Id { get; set; }

        /// <summary>
        /// 发放方式1系统赠送（自动发送）2领取（需要有会员卡号领取）3可自主领取
        /// </summary>
        public virtual string Way { get; set; }

        /// <summary>
        /// 券号
        /// </summary>
        public virtual string TicketNo { get; set; }

        /// <summary>
        /// 券名称
        /// </summary>
        public virtual string TicketName { get; set; }

        /// <summary>
        /// 优需类型
        /// </summary>
        public virtual string FavType { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual int? Ticket { get; set; }

        /// <summary>
        /// 天数
        /// </summary>
        public virtual int? Day { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string OperId { get; set; }

        /// <summary>
        /// 操作时间
        /// </summary>
        public virtual DateTime OperDate { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amt { get; set; }

        /// <summary>
        /// TicketAmt maps to num_ticket_amt and is a non-nullable decimal like Amt, so an unset
        /// value reads as 0.
        /// </summary>
        public virtual decimal TicketAmt { get; set; }

        /// <summary>
        /// 描述
        /// </summary>
        public virtual string Message { get; set; }

        /// <summary>
        /// 开始日期
        /// </summary>
        public virtual DateTime? Begin { get; set; }

        /// <summary>
        /// 截至日期
        /// </summary>
        public virtual DateTime? End { get; set; }

        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? BeginTime { get; set; }

        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 使用门店限制
        /// </summary>
        public virtual string IsBranchLimit { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string TicketDescription { get; set; }
    }
}
