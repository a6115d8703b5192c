/*
 * Defines a generated ticket batch and its mapping to selrofen_u_gen_ticket. GenTicket holds the
 * batch's ticket type, face value, validity window and code range, along with usage limits such as
 * the minimum spend, daily time window and week setting. GenTicketMap binds each property to a
 * column, marks which are required, caps string lengths and then registers the mapping.
 */
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;

namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.Pos
{
    /// <summary>
    /// Faceamt, Putcount and Quantity are non-nullable value types, while Busamt and use_ticket_amt
    /// are nullable decimals. The code range is kept as strings (PrefixCode, Snum, Enum), not
    /// numbers.
    /// </summary>
    [Serializable]
    public class GenTicket : BaseEntity
	{
        /// <summary>
        /// The batch number, mapped as the primary key to ch_genticketno with no length limit.
        /// </summary>
        public virtual string Genticketno { get; set; }

        /// <summary>
        /// 票证种类编码
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// 票面金额
        /// </summary>
        public virtual decimal Faceamt { get; set; }

        /// <summary>
        /// 票证有效期开始时间
        /// </summary>
        public virtual DateTime BeginValid { get; set; }

        /// <summary>
        /// 票证有效期结束时间
        /// </summary>
        public virtual DateTime EndValid { get; set; }

        /// <summary>
        /// 建立日期
        /// </summary>
        public virtual DateTime Operdate { get; set; }

        /// <summary>
        /// 操作员号
        /// </summary>
        public virtual string Operid { get; set; }

        /// <summary>
        /// 编码字头
        /// </summary>
        public virtual string PrefixCode { get; set; }

        /// <summary>
        /// 起始编码
        /// </summary>
        public virtual string Snum { get; set; }

        /// <summary>
        /// 结速编码
        /// </summary>
        public virtual string Enum { get; set; }

        /// <summary>
        /// 生成的跳编码列表
        /// </summary>
        public virtual string Jumplist { get; set; }

        /// <summary>
        /// 流水位
        /// </summary>
        public virtual int Putcount { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public virtual int Quantity { get; set; }

        /// <summary>
        /// 最低消费
        /// </summary>
        public virtual decimal? Busamt { get; set; }

        /// <summary>
        /// 是否有限额
        /// </summary>
        public virtual string ControlFlag { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public virtual string TicketName { get; set; }

        /// <summary>
        /// 拼音
        /// </summary>
        public virtual string Spell { get; set; }

        /// <summary>
        /// 是否有效
        /// </summary>
        public virtual string Validflag { get; set; }

        /// <summary>
        /// 生成是否为随机数
        /// </summary>
        public virtual string Randomflag { get; set; }

        /// <summary>
        /// 是否临时锁定
        /// </summary>
        public virtual string State { get; set; }

        /// <summary>
        /// 是否身份限制
        /// </summary>
        public virtual string OverFlag { get; set; }

        /// <summary>
        /// 每天限制使用区间
        /// </summary>
        public virtual string UseBeginTime { get; set; }

        /// <summary>
        /// 每天限制使用区间
        /// </summary>
        public virtual string UseEndTime { get; set; }

        /// <summary>
        /// 编码长度 1.8 2.16 
        /// </summary>
        public virtual string NumLength { get; set; }
		/// <summary>
		/// Both of these properties map to columns with the same names; use_week holds at most 10
		/// characters.
		/// </summary>
		public virtual string use_week { get; set; }
		/// <summary>
		/// An optional decimal with no length limit, mapped to use_ticket_amt.
		/// </summary>
		public virtual decimal? use_ticket_amt { get; set; }
	}

	/// <summary>
	/// Maps voucher batches to selrofen_u_gen_ticket.
	/// </summary>
	public class GenTicketMap : EntityMappingConfiguration<GenTicket>
	{
		/// <summary>
		/// The property chains follow the class's declaration order, except Randomflag, which is
		/// registered last. Each chain ends in AddToEntityMapping before the final call at the end.
		/// </summary>
		public GenTicketMap()
		{
			Table("selrofen_u_gen_ticket");

			// The key column gets neither a HasRequired nor a HasMaxLength call, so this map puts
			// no length bound on its string.
			Property(entity => entity.Genticketno).HasColumnName("ch_genticketno").HasPrimaryKey().AddToEntityMapping(); ;
			// Ticketno, Faceamt, Snum and Enum are the only required columns; together they give a
			// batch its ticket type, face value and code range.
			Property(entity => entity.Ticketno).HasColumnName("ch_ticketno").HasRequired(true).HasMaxLength(4).AddToEntityMapping(); ;
			Property(entity => entity.Faceamt).HasColumnName("num_faceamt").HasRequired(true).AddToEntityMapping(); ;
			Property(entity => entity.BeginValid).HasColumnName("dt_begin_valid").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.EndValid).HasColumnName("dt_end_valid").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.Operdate).HasColumnName("dt_operdate").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.Operid).HasColumnName("ch_operid").HasRequired(false).HasMaxLength(6).AddToEntityMapping(); ;
			// PrefixCode allows 12 characters, while Snum and Enum allow 5 each.
			Property(entity => entity.PrefixCode).HasColumnName("ch_prefix_code").HasRequired(false).HasMaxLength(12).AddToEntityMapping(); ;
			Property(entity => entity.Snum).HasColumnName("ch_snum").HasRequired(true).HasMaxLength(5).AddToEntityMapping(); ;
			Property(entity => entity.Enum).HasColumnName("ch_enum").HasRequired(true).HasMaxLength(5).AddToEntityMapping(); ;
			// At up to 255 characters, Jumplist is the widest string column in this map.
			Property(entity => entity.Jumplist).HasColumnName("ch_jumplist").HasRequired(false).HasMaxLength(255).AddToEntityMapping(); ;
			// Putcount and Quantity are int properties, even though Quantity's column is named
			// num_quantity like the decimal columns num_faceamt and num_busamt.
			Property(entity => entity.Putcount).HasColumnName("int_putcount").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.Quantity).HasColumnName("num_quantity").HasRequired(false).AddToEntityMapping(); ;
			Property(entity => entity.Busamt).HasColumnName("num_busamt").HasRequired(false).AddToEntityMapping(); ;
			// ControlFlag, Validflag, State and OverFlag are optional one-character flag columns.
			Property(entity => entity.ControlFlag).HasColumnName("ch_controlflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			Property(entity => entity.TicketName).HasColumnName("ch_ticketname").HasRequired(false).HasMaxLength(20).AddToEntityMapping(); ;
			Property(entity => entity.Spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(20).AddToEntityMapping(); ;
			Property(entity => entity.Validflag).HasColumnName("ch_validflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			Property(entity => entity.OverFlag).HasColumnName("ch_overflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			// UseBeginTime and UseEndTime store the daily usage window as strings of up to 20
			// characters, not as DateTime values.
			Property(entity => entity.UseBeginTime).HasColumnName("UseBeginTime").HasRequired(false).HasMaxLength(20).AddToEntityMapping(); ;
			Property(entity => entity.UseEndTime).HasColumnName("UseEndTime").HasRequired(false).HasMaxLength(20).AddToEntityMapping(); ;
			// NumLength is a string capped at one character, so only a one-character code fits.
			Property(entity => entity.NumLength).HasColumnName("num_length").HasRequired(false).HasMaxLength(1).AddToEntityMapping(); ;
			Property(entity => entity.use_week).HasColumnName("use_week").HasRequired(false).HasMaxLength(10).AddToEntityMapping(); ;
			Property(entity => entity.use_ticket_amt).HasColumnName("use_ticket_amt").HasRequired(false).AddToEntityMapping(); ;
			// Randomflag maps to random_flag and, unlike the other string columns, gets no
			// HasMaxLength limit.
			Property(entity => entity.Randomflag).HasColumnName("random_flag").HasRequired(false).AddToEntityMapping(); ;

			// Completes the configuration once every property chain has been added, as in the
			// other maps.
			AddToEntityMapping();
		}
	}
}
