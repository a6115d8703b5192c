/*
 * Defines a held-member type code with its name and an area flag, and MemberHangTypeMap maps them
 * to t_m_member_hang_type.
 */
using System;
using System.Linq.Expressions;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.ComponentModel.DataAnnotations;
namespace EVMETOR.Food.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// 会员暂挂类型
	/// </summary>
    [Serializable]
    public class MemberHangType : BaseEntity
    {

		/// <summary>
		/// 会员暂挂类型
		/// </summary>
		public virtual string TypeNo { get; set; }
		/// <summary>
		/// 会员暂挂类型名称
		/// </summary>
		public virtual string TypeName { get; set; }
		/// <summary>
		/// 港澳标识
		/// </summary>
		public virtual string Area { get; set; }
	}

    public class MemberHangTypeMap : EntityMappingConfiguration<MemberHangType>
    {
        public MemberHangTypeMap()
        {
            this.Table("t_m_member_hang_type");

             // TypeNo is the key, using the same ch_typeno column name and 2-character length as
             // the TypeNo column of t_m_member_hang.
             this.Property(entity => entity.TypeNo).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();

            // TypeName is required and may hold up to 16 characters, while Area is an optional
            // single character.
            this.Property(entity => entity.TypeName).HasColumnName("vch_typename").HasMaxLength(16).HasRequired(true).AddToEntityMapping();
            this.Property(entity => entity.Area).HasColumnName("ch_area").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}




    }
}
