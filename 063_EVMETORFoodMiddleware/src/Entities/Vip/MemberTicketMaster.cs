/*
 * Maps the ticket master record, one row per ticket number, to t_m_member_ticket_master.
 * MemberTicketMasterMap keys the table on ch_ticketno alone and leaves every other column
 * optional. Each row holds a ticket's name, operator, operation date, branch-limit flag and
 * description.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    public class MemberTicketMasterMap : EntityMappingConfiguration<MemberTicketMaster>
    {
        public MemberTicketMasterMap()
        {
            Table("t_m_member_ticket_master");
            Property(entity => entity.Ticketno)
                .HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey();
            Property(entity => entity.Ticketname)
                .HasColumnName("vch_ticketname").HasRequired(false).HasMaxLength(40);
            // vch_operid is 10 wide here, against 6 for the operator column in the other maps in
            // this namespace. An operator ID stored here may therefore be longer than those
            // columns accept.
            Property(entity => entity.Operid)
                .HasColumnName("vch_operid").HasRequired(false).HasMaxLength(10);
            Property(entity => entity.Operdate)
                .HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8);
            Property(entity => entity.IsBranchLimit)
                .HasColumnName("IsBranchLimit").HasRequired(false).HasMaxLength(1);
            // This map names the description column vch_TicketDescription, while the sale ticket
            // set map uses TicketDescription for the same property. Column names must not be
            // copied between the two maps.
            Property(entity => entity.TicketDescription)
                .HasColumnName("vch_TicketDescription").HasRequired(false).HasMaxLength(1000);
            }
        }

    /// <summary>
    /// 经营卡存券
    /// </summary>
    [Serializable]
    public class MemberTicketMaster : BaseEntity
    {
        /// <summary>
        /// 券编号
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// 券名称
        /// </summary>
        public virtual string Ticketname { get; set; }

        /// <summary>
        /// 操作员
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 操作日期
        /// </summary>
        public virtual DateTime? Operdate { get; set; }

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
