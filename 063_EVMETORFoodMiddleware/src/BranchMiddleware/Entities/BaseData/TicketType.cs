/*
 * Holds a ticket-type record, made of a code, a name, a face amount, a type code and a control
 * flag, and maps it onto selrofen_bt_ticket. The constructor sets the table and configures each
 * column with its name, length and key or required flag. It then calls AddToEntityMapping once for
 * the whole map.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    [Serializable]
    public class TicketType : BaseEntity
    {
        /// <summary>
        /// 票券类型代码
        /// </summary>
        public virtual string TicketNo { get; set; }

        /// <summary>
        /// 票券类型名称
        /// </summary>
        public virtual string TicketName { get; set; }

        /// <summary>
        /// 票券金额
        /// </summary>
        public virtual decimal Faceamt { get; set; }

        /// <summary>
        /// 票券类型
        /// </summary>
        public virtual string Type { get; set; }

        /// <summary>
        /// 比较全局控制标记
        /// </summary>
        public virtual string ControlFlag { get; set; }
    }

    /// <summary>
    /// Maps TicketType onto selrofen_bt_ticket. Every column except the key is marked required.
    /// </summary>
    public class TicketTypeMap : EntityMappingConfiguration<TicketType>
    {
        public TicketTypeMap()
        {
            this.Table("selrofen_bt_ticket");
            this.Property(entity => entity.TicketNo).HasColumnName("ch_ticketno").HasPrimaryKey().AddToEntityMapping();
            this.Property(entity => entity.TicketName).HasColumnName("ch_ticketname").HasMaxLength(20).HasRequired().AddToEntityMapping();
            // Faceamt is a decimal, so an unset value is 0 rather than null, and no length is
            // given for it.
            this.Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Type).HasColumnName("ch_tickettype").HasMaxLength(2).HasRequired().AddToEntityMapping();
            // The control flag fits exactly one character, and the type code on the line above
            // fits two.
            this.Property(entity => entity.ControlFlag).HasColumnName("ch_controlflag").HasMaxLength(1).HasRequired().AddToEntityMapping();

            AddToEntityMapping();
        }
    }
}
