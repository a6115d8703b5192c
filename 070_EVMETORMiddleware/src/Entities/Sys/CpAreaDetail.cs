using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Sys
{
	/// <summary>
	/// CpAreaDetail 是数据库表cybr_cp_area_detail 对应的实体类
	///区域明细表
	/// </summary>
    [Serializable]
	public class CpAreaDetail : BaseEntity
	{
        
		/// <summary>
		/// 区域编号
		///pk:true;
		/// </summary>       
        public virtual int IntAreaid { get; set; }
        
		/// <summary>
		///length:2
		/// </summary>       
        public virtual string AreaNo { get; set; }
        
		/// <summary>
		/// 桌号ID
		/// </summary>       
        public virtual int IntId { get; set; }
        
	}

    /// <summary>
    /// 数据库表映射类
    /// 
    /// 区域明细表映射
    /// </summary>
    public class CpAreaDetailMap : EntityMappingConfiguration<CpAreaDetail>
	{
		/// <summary>
		/// This maps the tables that are placed in each dining area.
		/// </summary>
		public CpAreaDetailMap()
		{
			this.Table("selrofen_cp_area_detail");
			// int_areaid and ch_areano together form the key, so an area scheme can hold one row for
			// each table area.
			this.Property(entity => entity.IntAreaid).HasColumnName("int_areaid").HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.AreaNo).HasColumnName("ch_areano").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
			// IntId is a non-nullable int but is mapped as optional, so a null column value cannot
			// be loaded into it.
			this.Property(entity => entity.IntId).HasColumnName("int_id").HasRequired(false).AddToEntityMapping();

			this.AddToEntityMapping();
		}

	}
}
