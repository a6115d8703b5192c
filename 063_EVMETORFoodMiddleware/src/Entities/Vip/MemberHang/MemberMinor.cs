/*
 * Holds a secondary card issued under a member number, with the holder's name, phone, credit
 * limit, physical and other card numbers, identity number, birth date, address, area flag and
 * spelling abbreviations. MemberMinorMap maps it to t_m_member_minor in its constructor, giving
 * each property a column, a length and a required flag. The constructor then calls
 * AddToEntityMapping once more for the entity. Many columns reuse the names and lengths of
 * t_m_member_hang, so both records hold card data in the same shape.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 会员副卡
	/// </summary>
    [Serializable]
    public class MemberMinor : BaseEntity
    {

		/// <summary>
		/// 会员卡号
		/// </summary>
		public virtual string MemberNo { get; set; }
		/// <summary>
		/// 副卡号
		/// </summary>
		public virtual string No { get; set; }
		/// <summary>
		/// 姓名
		/// </summary>
		public virtual string Name { get; set; }
		/// <summary>
		/// 电话
		/// </summary>
		public virtual string Tel { get; set; }
		/// <summary>
		/// 赊销额度
		/// </summary>
		public virtual decimal? Limit { get; set; }
		/// <summary>
		/// 操作员
		/// </summary>
		public virtual string OperId { get; set; }
		/// <summary>
		/// 操作日期
		/// </summary>
		public virtual DateTime? OperDate { get; set; }
		/// <summary>
		/// 物理卡号
		/// </summary>
		public virtual string Nom { get; set; }
		/// <summary>
		/// 身份证号码
		/// </summary>
		public virtual string Id { get; set; }
		/// <summary>
		/// 其它卡号
		/// </summary>
		public virtual string CardNo { get; set; }
		/// <summary>
		/// 出生日期
		/// </summary>
		public virtual DateTime? Birthday { get; set; }
		/// <summary>
		/// 地址
		/// </summary>
		public virtual string Address { get; set; }
		/// <summary>
		/// 港澳标识
		/// </summary>
		public virtual string Kind { get; set; }
		/// <summary>
		/// 拼音简称
		/// </summary>
		public virtual string spell { get; set; }
		/// <summary>
		/// 团体拼音简称
		/// </summary>
		public virtual string group_spell { get; set; }
	}

    public class MemberMinorMap : EntityMappingConfiguration<MemberMinor>
    {
        public MemberMinorMap()
        {
            this.Table("t_m_member_minor");

             // MemberNo and No form a two-part key, so one member can own several secondary cards
             // as long as each No differs under that member.
             this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
             this.Property(entity => entity.No).HasColumnName("vch_no").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();

            // Name is the only required non-key column; every other one is HasRequired(false).
            this.Property(entity => entity.Name).HasColumnName("vch_name").HasMaxLength(20).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasMaxLength(30).HasRequired(false).AddToEntityMapping();
            // Limit is a nullable decimal with length 9, so a card with no credit limit set stores
            // null rather than 0.
            this.Property(entity => entity.Limit).HasColumnName("num_limit").HasMaxLength(9).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasMaxLength(6).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Nom).HasColumnName("vch_no_m").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.CardNo).HasColumnName("vch_cardno").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // Birthday and OperDate are nullable DateTime properties, so an unknown date stays
            // null instead of DateTime.MinValue.
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasMaxLength(8).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.spell).HasColumnName("vch_spell").HasMaxLength(40).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.group_spell).HasColumnName("vch_group_spell").HasMaxLength(40).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
