/*
 * Holds the coupons issued to member cards in t_m_member_ticket. MemberTicketMap declares two key
 * columns, ch_ticketno and vch_memberno, so a row is identified by the pair: the same ticket
 * number can sit on many cards, but only once per card. Besides amounts and validity dates, each
 * row can carry use limits: a range code, per-day and per-bill counts, a weekday mask and a list
 * of allowed date spans, all optional. Apart from the two keys, the required columns are
 * num_ticket, num_amt and ch_flag.
 */
using System;

namespace EVMETOR.Food.Middleware.Entities.Vip
{
    #region  using

    using EVMETOR.Core.Data;
    using EVMETOR.Core.Data.Mapping;

    #endregion

    public class MemberTicketMap : EntityMappingConfiguration<MemberTicket>
    {
        public MemberTicketMap()
        {
            //数据表名
            Table("t_m_member_ticket");

            // This call and the next both call HasPrimaryKey, which makes the key composite.
            // Saving a second row with an existing ticket and card pair clashes with that key.
            Property(entity => entity.Ticketno)
                .HasColumnName("ch_ticketno").HasMaxLength(12).HasPrimaryKey();

            Property(entity => entity.Memberno)
                .HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey();

            // num_ticket and num_amt are required and map to non-nullable decimals, so both are 0
            // when not set.
            Property(entity => entity.Ticket)
                .HasColumnName("num_ticket").HasRequired().HasMaxLength(9);

            Property(entity => entity.Amt)
                .HasColumnName("num_amt").HasRequired().HasMaxLength(9);

            Property(entity => entity.Begin)
                .HasColumnName("dt_begin").HasRequired(false).HasMaxLength(8);

            Property(entity => entity.End)
                .HasColumnName("dt_end").HasRequired(false).HasMaxLength(8);

            Property(entity => entity.Payno)
                .HasColumnName("ch_payno").HasRequired(false).HasMaxLength(15);

            // Cost and RealCost are nullable decimals, so an entry with no booked or actual price
            // keeps null, which stays distinct from a price of 0.
            Property(entity => entity.Cost)
                .HasColumnName("num_cost").HasRequired(false).HasMaxLength(9);

            Property(entity => entity.Branchno)
                .HasColumnName("ch_branchno").HasRequired(false).HasMaxLength(4);

            // ch_flag is required and one character wide, so the status must be set to a
            // single-character code before a save.
            Property(entity => entity.Flag)
                .HasColumnName("ch_flag").HasRequired().HasMaxLength(1);

            Property(entity => entity.MarkingTagNo)
                .HasColumnName("MarkingTagNo").HasRequired(false).HasMaxLength(50);

            // dt_stime and dt_etime add a time window on top of the dt_begin and dt_end date
            // window. Each of the four is nullable on its own.
            Property(entity => entity.Stime)
                .HasColumnName("dt_stime").HasRequired(false).HasMaxLength(8);

            Property(entity => entity.Etime)
                .HasColumnName("dt_etime").HasRequired(false).HasMaxLength(8);

            Property(entity => entity.RealCost)
                .HasColumnName("real_cost").HasRequired(false).HasMaxLength(10);

            Property(entity => entity.Memo)
                .HasColumnName("memo").HasRequired(false).HasMaxLength(100);

            // use_fw is one character wide, which matches the single-letter range codes. From here
            // on, each property carries its column's name as its own member name.
            Property(entity => entity.use_fw)
                .HasColumnName("use_fw").HasRequired(false).HasMaxLength(1);

            // num_preday_cnt and num_prebill_cnt are the only columns in this map without a
            // maximum length. They map to nullable ints, so null means no count limit was set.
            Property(entity => entity.num_preday_cnt)
                .HasColumnName("num_preday_cnt").HasRequired(false);

            Property(entity => entity.num_prebill_cnt)
                .HasColumnName("num_prebill_cnt").HasRequired(false);

            Property(entity => entity.week)
                .HasColumnName("week").HasRequired(false).HasMaxLength(100);

            // vch_use_day keeps all allowed date spans in one text column of up to 200 characters,
            // so adding spans lengthens the string rather than adding rows.
            Property(entity => entity.vch_use_day)
                .HasColumnName("vch_use_day").HasRequired(false).HasMaxLength(200);
        }
    }

    /// <summary>
    /// 经营卡存券
    /// </summary>
    [Serializable]
    public class MemberTicket : BaseEntity
    {
        /// <summary>
        /// 券编号
        /// </summary>
        public virtual string Ticketno { get; set; }

        /// <summary>
        /// 卡号
        /// </summary>
        public virtual string Memberno { get; set; }

        /// <summary>
        /// 额度/券数量
        /// </summary>
        public virtual decimal Ticket { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public virtual decimal Amt { get; set; }

        /// <summary>
        /// 有效开始日期
        /// </summary>
        public virtual DateTime? Begin { get; set; }

        /// <summary>
        /// 有效截至日期
        /// </summary>
        public virtual DateTime? End { get; set; }

        /// <summary>
        /// 对应的库存券单号
        /// </summary>
        public virtual string Payno { get; set; }

        /// <summary>
        /// 入账金额
        /// </summary>
        public virtual decimal? Cost { get; set; }

        /// <summary>
        /// 使用门店限制
        /// </summary>
        public virtual string Branchno { get; set; }

        /// <summary>
        /// 会员券标志，0未使用1已使用2已失效
        /// </summary>
        public virtual string Flag { get; set; }

        /// <summary>
        /// 串码编号
        /// </summary>
        public virtual string MarkingTagNo { get; set; }

        /// <summary>
        /// 有效开始时间
        /// </summary>
        public virtual DateTime? Stime { get; set; }

        /// <summary>
        /// 有效结束时间
        /// </summary>
        public virtual DateTime? Etime { get; set; }

        /// <summary>
        /// 实际价格
        /// </summary>
        public virtual decimal? RealCost { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public virtual string Memo { get; set; }

        /// <summary>
        /// 使用范围，Y无《菜品》餐券、C无《菜品》餐券、A无《菜品》楼面券、S无《套餐》楼面券
        /// </summary>
        public virtual string use_fw { get; set; }

        /// <summary>
        /// 特定日期限制使用次数
        /// </summary>
        public virtual int? num_preday_cnt { get; set; }

        /// <summary>
        /// 特定交易次数限制使用次数
        /// </summary>
        public virtual int? num_prebill_cnt { get; set; }

        /// <summary>
        /// 星期（每一位表示一周一天的使用情况，例如：1111100，１代表允许使用，０代表不允许使用）
        /// </summary>
        public virtual string week { get; set; }

        /// <summary>
        /// 特定使用日期（格式：开始日期-结束日期,......）
        /// </summary>
        public virtual string vch_use_day { get; set; }
    }
} 
