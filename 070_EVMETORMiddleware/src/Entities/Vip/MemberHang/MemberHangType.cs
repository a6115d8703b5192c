/*
 * Defines the MemberHangType entity and its map onto t_m_member_hang_type. The table has a
 * two-character type code as its key, a required name of up to 16 characters and an optional
 * one-character area flag. The map configures all three columns before adding itself.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Vip.MemberHang
{
	/// <summary>
	/// MemberHangType 是数据库表t_m_member_hang_type 对应的实体类
	///会员表
	/// </summary>
    [Serializable]
	public class MemberHangType : BaseEntity
	{
        
		/// <summary>
		/// 类别编码
		///length:2
		///pk:true;
		/// </summary>       
        public virtual string Typeno { get; set; }
        
		/// <summary>
		/// 类别名称
		///length:16
		///required:true;
		/// </summary>       
        public virtual string Typename { get; set; }
        
		/// <summary>
		/// 区域1:打折,2:不打折
		///length:1
		/// </summary>       
        public virtual string Area { get; set; }
        
	}
	
	/// <summary>
	/// 数据库表映射类
	/// 
	/// 会员类别表映射
	/// </summary>
	public class MemberHangTypeMap : EntityMappingConfiguration<MemberHangType>
	{
		public MemberHangTypeMap()
		{
			this.Table("t_m_member_hang_type");
			// ch_typeno uses the same column name and length that MemberHangMap uses for Typeno.
			this.Property(entity => entity.Typeno).HasColumnName("ch_typeno").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Typename).HasColumnName("vch_typename").HasMaxLength(16).HasRequired().AddToEntityMapping();
			this.Property(entity => entity.Area).HasColumnName("ch_area").HasMaxLength(1).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}

	}
}
