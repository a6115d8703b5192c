using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Query;
using EVMETOR.Core.Data.Mapping;

namespace EVMETOR.Food.Middleware.Entities.BaseData
{
    ///<summary>
    /// 标注类型信息表
    ///</summary>
    public class BanquetType : BaseEntity
    {
        ///<summary>
        /// 标注类型编号
        ///</summary>
        public string BanquetTypeNo { get; set; }

        ///<summary>
        /// 标注类型名称
        ///</summary>
        public string BanquetTypeName { get; set; }

        ///<summary>
        /// 备注
        ///</summary>
        public string Memo { get; set; }

        ///<summary>
        /// 标记
        ///</summary>
        public string Tag { get; set; }

        ///<summary>
        /// 标记2
        ///</summary>
        public string Tag2 { get; set; }
      
    }
    

    
	///<summary>
	/// 标注类型信息表
	///</summary>
	public class BanquetTypeMap : EntityMappingConfiguration<BanquetType>
	{
		/// <summary>
		/// Maps the banquet type entity to selrofen_bt_BanquetTypeInfo. The type number is the key and
		/// is at most 2 characters.
		/// </summary>
		public BanquetTypeMap()
		{ 
			// The table name is mixed case, as are the column names below.
			this.Table("selrofen_bt_BanquetTypeInfo");

			// Only the key column is marked as a primary key. No column here sets HasRequired.
			this.Property(entity => entity.BanquetTypeNo).HasColumnName("vch_BanquetTypeNo").HasMaxLength(2).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.BanquetTypeName).HasColumnName("vch_BanquetTypeName").HasMaxLength(50).AddToEntityMapping();
			this.Property(entity => entity.Memo).HasColumnName("vch_Memo").HasMaxLength(100).AddToEntityMapping();
			this.Property(entity => entity.Tag).HasColumnName("vch_Tag").HasMaxLength(100).AddToEntityMapping();
            this.Property(entity => entity.Tag2).HasColumnName("vch_Tag2").HasMaxLength(100).AddToEntityMapping();
			base.AddToEntityMapping();
		}
	}
}
