/*
 * Maps the ChainDetail entity onto the t_st_chain_detail table, binding each property to a named
 * column along with its key flag, maximum length and required setting. All the work happens in the
 * constructor. Each property is chained through Property, HasColumnName and the constraint calls,
 * then registered with AddToEntityMapping, and the base AddToEntityMapping call comes last, after
 * every property has been added.
 */
using EVMETOR.Core.Data;
using EVMETOR.Core.Data.Mapping;


namespace EVMETOR.Middleware.Entities.Stm
{    
	/// <summary>
	/// Column names are literal strings that must match the table exactly; nothing here derives
	/// them from the property names.
	/// </summary>
	public class ChainDetailMap : EntityMappingConfiguration<ChainDetail>
    {
        public ChainDetailMap()
        {
			this.Table("t_st_chain_detail");
            
			// SheetNo, BranchNo and MaterialNo together form the composite key, so a sheet can hold
			// several line items for the same branch, one per material.
			this.Property(entity => entity.SheetNo).HasColumnName("ch_sheetno").HasPrimaryKey().HasMaxLength(12)
                .AddToEntityMapping();
			
			// Because the key also includes MaterialNo, each sheet-and-branch pair can map to
			// several rows; the line number Id is not part of the key.
			this.Property(entity => entity.BranchNo).HasColumnName("ch_branchno").HasPrimaryKey().HasMaxLength(4)
                .AddToEntityMapping();
			
			// The length of 7 matches the material number layout documented on the entity: a
			// 4-character category followed by a 3-character serial (4 + 3 = 7).
			this.Property(entity => entity.MaterialNo).HasColumnName("ch_materialno").HasMaxLength(7).HasPrimaryKey()
                .AddToEntityMapping();
			
			// Id is a plain int, so an entity that never sets it carries 0 even though the column
			// is marked not required.
			this.Property(entity => entity.Id).HasColumnName("int_id").HasRequired(false)
                .AddToEntityMapping();
			
			// The numeric columns from here to ApplyInventory are all marked required and have no
			// maximum length. Their entity properties are non-nullable decimals, so each always
			// holds a value, 0 by default.
			this.Property(entity => entity.StockPrice).HasColumnName("num_stock_price").HasRequired()
                .AddToEntityMapping();
			
			// The property and column names differ here: DistributionQty is stored in num_stock.
			this.Property(entity => entity.DistributionQty).HasColumnName("num_stock").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Inventory).HasColumnName("num_inventory").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.UnitRate).HasColumnName("num_unit_rate").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Apply).HasColumnName("num_apply").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Already).HasColumnName("num_already").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Aptitude).HasColumnName("num_aptitude").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Num).HasColumnName("num_num").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Price).HasColumnName("num_price").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.Amount).HasColumnName("num_amount").HasRequired()
                .AddToEntityMapping();
			
			// Apart from the key columns, Stockflag is the only text column marked required, and
			// it holds a single character.
			this.Property(entity => entity.Stockflag).HasColumnName("ch_stockflag").HasMaxLength(1).HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.SalesUnit).HasColumnName("num_sales_unit").HasRequired()
                .AddToEntityMapping();
			
			// StoreNum maps to store_num, without the num_ prefix the other numeric columns use,
			// so keep the name as written.
			this.Property(entity => entity.StoreNum).HasColumnName("store_num").HasRequired()
                .AddToEntityMapping();
			
			this.Property(entity => entity.ApplyInventory).HasColumnName("num_apply_inventory").HasRequired()
                .AddToEntityMapping();
			
			// Every column from here on is optional text: No and TransDeptNo take at most 2
			// characters, and the memo and reason columns take at most 120.
			this.Property(entity => entity.No).HasColumnName("ch_no").HasMaxLength(2).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.TransDeptNo).HasColumnName("ch_trans_deptno").HasMaxLength(2).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.DetailMemo).HasColumnName("vch_detail_memo").HasMaxLength(120).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.DetailMemo1).HasColumnName("vch_detail_memo1").HasMaxLength(120).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.DetailMemo2).HasColumnName("vch_detail_memo2").HasMaxLength(120).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Dealflag).HasColumnName("ch_dealflag").HasMaxLength(1).HasRequired(false)
                .AddToEntityMapping();
			
			this.Property(entity => entity.Reason).HasColumnName("vch_reason").HasMaxLength(120).HasRequired(false)
                .AddToEntityMapping();			
  			
			// Called last, after every property above has been registered, so new property
			// mappings belong above this line.
			base.AddToEntityMapping();
        }
    }
}
