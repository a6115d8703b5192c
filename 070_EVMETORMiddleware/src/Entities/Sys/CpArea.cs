using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Sys
{
	/// <summary>
	/// CpArea 是数据库表cybr_cp_area 对应的实体类
	/// 区域表
	/// </summary>
    [Serializable]
	public class CpArea : BaseEntity
	{
        
		/// <summary>
		/// pk:true;
		/// </summary>       
        public virtual int IntAreaid { get; set; }
        
		/// <summary>
		/// length:30
		/// </summary>       
        public virtual string ChName { get; set; }
        
	}
	
	/// <summary>
	/// 区域表映射
	/// 
	/// 数据库表映射类
	/// </summary>
	public class CpAreaMap : EntityMappingConfiguration<CpArea>
	{
		/// <summary>
		/// This maps the dining areas; int_areaid is the key that selrofen_cp_area_detail also uses.
		/// </summary>
		public CpAreaMap()
		{
			this.Table("selrofen_cp_area");
            // Area IDs are not marked as identity, so the caller must supply them when inserting.
            this.Property(entity => entity.IntAreaid).HasColumnName("int_areaid").HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.ChName).HasColumnName("vch_name").HasMaxLength(30).HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}

	}
}
