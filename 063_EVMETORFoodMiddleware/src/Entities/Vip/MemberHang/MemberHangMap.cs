/*
 * Maps the MemberHang entity onto t_m_member_hang, setting a column name, a required flag and a
 * maximum length for each of its properties in the constructor. Each chain ends in
 * AddToEntityMapping, and one more AddToEntityMapping call follows the last property. MemberNo is
 * the key, and the log, other-item and minor-card tables also carry it as vch_memberno with length
 * 20. TypeNo uses the 2-character ch_typeno column that keys t_m_member_hang_type.
 */
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
    public class MemberHangMap : EntityMappingConfiguration<MemberHang>
    {
        public MemberHangMap()
        {
            this.Table("t_m_member_hang");

            // MemberNo is the only property marked HasPrimaryKey, so each member number maps to
            // one row.
            this.Property(entity => entity.MemberNo).HasColumnName("vch_memberno").HasMaxLength(20).HasPrimaryKey().AddToEntityMapping();
            // Only MemberName, NoLimit and IsMember are marked required; every other non-key
            // column here is HasRequired(false).
            this.Property(entity => entity.MemberName).HasColumnName("vch_member").HasRequired(true).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.GroupName).HasColumnName("vch_group").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.GroupAddress).HasColumnName("vch_groupaddr").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasRequired(false).HasMaxLength(2).AddToEntityMapping();
            // No and Nom are stored in vch_no and vch_no_m, the same columns and 20-character
            // lengths that MemberMinor uses for its No and Nom.
            this.Property(entity => entity.No).HasColumnName("vch_no").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Nom).HasColumnName("vch_no_m").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // NoLimit is required while NumLimit (num_limit) is optional; both take a length of 9,
            // the value given to every numeric column across these maps.
            this.Property(entity => entity.NoLimit).HasColumnName("num_no_limit").HasRequired(true).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.Id).HasColumnName("vch_id").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            // Every date column in this map, from dt_birthday through dt_limit, dt_operdate and
            // dt_sendtime, is given a length of 8.
            this.Property(entity => entity.Birthday).HasColumnName("dt_birthday").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Tel).HasColumnName("vch_tel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.HandTel).HasColumnName("vch_handtel").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Address).HasColumnName("vch_address").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.DateLimit).HasColumnName("dt_limit").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.State).HasColumnName("ch_state").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.NumLimit).HasColumnName("num_limit").HasRequired(false).HasMaxLength(9).AddToEntityMapping();
            this.Property(entity => entity.CardFlag).HasColumnName("ch_cardflag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.CardNo).HasColumnName("vch_cardno").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.Password).HasColumnName("vch_password").HasRequired(false).HasMaxLength(20).AddToEntityMapping();
            this.Property(entity => entity.OperId).HasColumnName("vch_operID").HasRequired(false).HasMaxLength(6).AddToEntityMapping();
            this.Property(entity => entity.OperDate).HasColumnName("dt_operdate").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.BaseData).HasColumnName("int_basedata").HasRequired(false).HasMaxLength(4).AddToEntityMapping();
            this.Property(entity => entity.SendTime).HasColumnName("dt_sendtime").HasRequired(false).HasMaxLength(8).AddToEntityMapping();
            this.Property(entity => entity.Sex).HasColumnName("vch_sex").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Flag).HasColumnName("bth_flag").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.Linking).HasColumnName("vch_linking").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo1).HasColumnName("vch_memo1").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo2).HasColumnName("vch_memo2").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Memo3).HasColumnName("vch_memo3").HasRequired(false).HasMaxLength(50).AddToEntityMapping();
            this.Property(entity => entity.Kind).HasColumnName("ch_kind").HasRequired(false).HasMaxLength(1).AddToEntityMapping();
            this.Property(entity => entity.IsMember).HasColumnName("ch_member").HasRequired(true).HasMaxLength(1).AddToEntityMapping();
            // spell and group_spell keep their lower-case property names; their columns vch_spell
            // and vch_group_spell have the same names and 40-character lengths as those in
            // t_m_member_minor.
            this.Property(entity => entity.spell).HasColumnName("vch_spell").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.Property(entity => entity.group_spell).HasColumnName("vch_group_spell").HasRequired(false).HasMaxLength(40).AddToEntityMapping();
            this.AddToEntityMapping();
        }
    }
}
