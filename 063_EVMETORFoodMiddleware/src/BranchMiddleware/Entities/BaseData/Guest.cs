/*
 * Defines the salesperson record, with contact details, birth date, three memo fields, speciality
 * and hobby, and maps it onto selrofen_u_guest through UGuestMap. The id is the key, name and sex
 * are the only other required columns, and everything else is optional with its own length cap.
 */
using Dapper;
using EVMETOR.Food.Branch.Core;
using EVMETOR.Food.Branch.Core.Data;
using EVMETOR.Food.Branch.Core.Data.Mapping;
using System;
namespace EVMETOR.Food.Middleware.BranchMiddleware.Entities.BaseData
{
    /// <summary>
    /// 营业员信息资料-selrofen_u_guest-Guest
    /// </summary>
    [Serializable]
    public class Guest : BaseEntity
    {
        /// <summary>
        /// 营业员编号
        /// </summary>
        public virtual string Guestid { get; set; }

        /// <summary>
        /// 营业员姓名
        /// </summary>
        public virtual string GuestName { get; set; }

        /// <summary>
        /// 营业员性别
        /// </summary>
        public virtual string Sex { get; set; }

        /// <summary>
        /// 固定电话
        /// </summary>
        public virtual string Tel { get; set; }

        /// <summary>
        /// 移动电联
        /// </summary>
        public virtual string Handtel { get; set; }

        /// <summary>
        /// 出生日期
        /// </summary>
        public virtual DateTime? Birthday { get; set; }

        /// <summary>
        /// 联系地址
        /// </summary>
        public virtual string Address { get; set; }

        /// <summary>
        /// 备注1
        /// </summary>
        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 备注2
        /// </summary>
        public virtual string Memo2 { get; set; }

        /// <summary>
        /// 备注3
        /// </summary>
        public virtual string Memo3 { get; set; }

        /// <summary>
        /// 特长
        /// </summary>
        public virtual string Spec { get; set; }

        /// <summary>
        /// 爱好
        /// </summary>
        public virtual string Liking { get; set; }
 
        /// <summary>
        /// Sets nothing, so every string starts null and Birthday starts without a value.
        /// </summary>
        public Guest() : base() { }
    }
    /// <summary>
    /// Maps Guest onto selrofen_u_guest; the mapping class name differs from the entity name.
    /// </summary>
    public class UGuestMap : EntityMappingConfiguration<Guest>
    {
        /// <summary>
        /// Property names differ from column names here; for example, GuestName maps to vch_name,
        /// so queries written against the table must use the column names in this map.
        /// </summary>
        public UGuestMap()
        {
            // 设置表名
            Map(m => m.Table("selrofen_u_guest"));
            Property(e => e.Guestid).HasColumnName("ch_guestid").HasPrimaryKey().AddToEntityMapping();
            Property(e => e.GuestName).HasColumnName("vch_name").HasMaxLength(16).IsRequired().AddToEntityMapping();
            // Sex holds up to two characters and is required.
            Property(e => e.Sex).HasColumnName("ch_sex").HasMaxLength(2).IsRequired().AddToEntityMapping();
            // Landline and mobile numbers share the sixteen-character cap used for the name.
            Property(e => e.Tel).HasColumnName("vch_tel").HasMaxLength(16).IsRequired(false).AddToEntityMapping();
            Property(e => e.Handtel).HasColumnName("vch_handtel").HasMaxLength(16).IsRequired(false).AddToEntityMapping();
            // Birthday is a nullable DateTime, so it has no length and may be left empty.
            Property(e => e.Birthday).HasColumnName("dt_birthday").IsRequired(false).AddToEntityMapping();
            Property(e => e.Address).HasColumnName("vch_address").HasMaxLength(60).IsRequired(false).AddToEntityMapping();
            // The three memo columns each allow fifty characters.
            Property(e => e.Memo1).HasColumnName("vch_memo1").HasMaxLength(50).IsRequired(false).AddToEntityMapping();
            Property(e => e.Memo2).HasColumnName("vch_memo2").HasMaxLength(50).IsRequired(false).AddToEntityMapping();
            Property(e => e.Memo3).HasColumnName("vch_memo3").HasMaxLength(50).IsRequired(false).AddToEntityMapping();
            // Spec here is the speciality, capped at twenty characters.
            Property(e => e.Spec).HasColumnName("vch_spec").HasMaxLength(20).IsRequired(false).AddToEntityMapping();
            Property(e => e.Liking).HasColumnName("vch_liking").HasMaxLength(50).IsRequired(false).AddToEntityMapping();
            // Follows every property line, so add new columns above it.
            AddToEntityMapping();
        }

    }

}
