/*
 * Defines the CpOrderdishMemo entity, one row of an order-dish memo, and the map that binds each
 * of its twelve properties to a column of selrofen_cp_orderdish_memo. The map names the table
 * first. It then configures each property with its column name and its length, key or required
 * flag, and adds it with AddToEntityMapping. The map as a whole is added last.
 */
using System;
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;
using System.Linq.Expressions;

namespace EVMETOR.Middleware.Entities.Sys
{
	/// <summary>
	/// CpOrderdishMemo 是数据库表cybr_cp_orderdish_memo 对应的实体类
	///点菜备注
	/// </summary>
    [Serializable]
	public class CpOrderdishMemo : BaseEntity
	{
        
		/// <summary>
		/// length:10
		///pk:true;
		/// </summary>       
        public virtual int Flowid { get; set; }
        
		/// <summary>
		/// length:10
		///pk:true;
		/// </summary>       
        public virtual int Id { get; set; }
        
		/// <summary>
		/// length:5
		///pk:true;
		/// </summary>       
        public virtual int PmId { get; set; }
        
		/// <summary>
		/// 菜名类型,1,C3未用,2加料
		///length:1
		/// </summary>       
        public virtual string Type { get; set; }
        
		/// <summary>
		/// length:10
		/// </summary>       
        public virtual string No { get; set; }
        
		/// <summary>
		/// 打印备注
		///length:50
		/// </summary>       
        public virtual string PrintMemo { get; set; }
        
		/// <summary>
		/// 指定数量
		///required:true;
		/// </summary>       
        public virtual decimal Num { get; set; }
        
		/// <summary>
		/// 单位名称
		///length:20
		/// </summary>       
        public virtual string Unitname { get; set; }
        
		/// <summary>
		/// 退菜数量
		/// </summary>       
        public virtual decimal? Back { get; set; }
        
		/// <summary>
		/// 加价
		///required:true;
		/// </summary>       
        public virtual decimal PriceAdd { get; set; }
        
		/// <summary>
		/// 特殊属性,Y特殊菜,N正常菜
		///length:1
		///required:true;
		/// </summary>       
        public virtual string Hand { get; set; }
        
		/// <summary>
		/// 单位类型
		///length:1
		/// </summary>       
        public virtual string Weight { get; set; }
        
	}
	
	/// <summary>
	/// 数据库表映射类
	/// 
	/// 点菜备注表映射
	/// </summary>
	public class CpOrderdishMemoMap : EntityMappingConfiguration<CpOrderdishMemo>
	{
		public CpOrderdishMemoMap()
		{
			// Binds the entity to selrofen_cp_orderdish_memo, and every column named below is read
			// from that table.
			this.Table("selrofen_cp_orderdish_memo");
			// Flowid, Id and PmId all carry HasPrimaryKey, so a row is identified only by the
			// three values together. Two memos may share a flow id as long as Id or PmId differs.
			this.Property(entity => entity.Flowid).HasColumnName("int_flowid").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.Id).HasColumnName("int_id").HasMaxLength(10).HasPrimaryKey().AddToEntityMapping();
			this.Property(entity => entity.PmId).HasColumnName("int_pm_id").HasMaxLength(5).HasPrimaryKey().AddToEntityMapping();
            // Type is an optional one-character column, so a row may leave it null.
            this.Property(entity => entity.Type).HasColumnName("ch_type").HasMaxLength(1).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(10).HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PrintMemo).HasColumnName("vch_print_memo").HasMaxLength(50).HasRequired(false).AddToEntityMapping();
            // Num and PriceAdd are the only decimals marked required, and both are non-nullable on
            // the entity, so on a new entity they hold 0 rather than null until set.
            this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Unitname).HasColumnName("vch_unitname").HasMaxLength(20).HasRequired(false).AddToEntityMapping();
            // Back is a nullable decimal and optional, so a dish with nothing sent back can store
            // null instead of 0.
            this.Property(entity => entity.Back).HasColumnName("num_back").HasRequired(false).AddToEntityMapping();
            this.Property(entity => entity.PriceAdd).HasColumnName("num_price_add").HasRequired().AddToEntityMapping();
            // Hand is the only string column in this map marked required, and it takes one
            // character.
            this.Property(entity => entity.Hand).HasColumnName("ch_hand").HasMaxLength(1).HasRequired().AddToEntityMapping();
            this.Property(entity => entity.Weight).HasColumnName("ch_weight").HasMaxLength(1).HasRequired(false).AddToEntityMapping();


			// Runs after all twelve property lines, so the whole column set is configured before
			// the map itself is added.
			this.AddToEntityMapping();
		}

	}
}
