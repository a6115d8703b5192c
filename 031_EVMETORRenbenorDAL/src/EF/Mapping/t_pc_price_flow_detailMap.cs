/*
 * Maps t_pc_price_flow_detail entities to the t_pc_price_flow_detail table under a four-part
 * composite key, so flow_id, sheet_no, item_no and price_type together identify one row. It names
 * the columns for the date range, the time window, the week pattern, the discount, the quantity
 * limits and the paired old and new values for price, VIP and base. It also bounds the length of
 * the string columns and leaves IsNew out of the model.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_pc_price_flow_detailMap : EntityTypeConfiguration<t_pc_price_flow_detail>
    {
        public t_pc_price_flow_detailMap()
            : base()
        {
             this.ToTable("t_pc_price_flow_detail"); 
             // EF uses the order of members in this anonymous type as the key order, so DbSet.Find
             // must receive its values as flow_id, sheet_no, item_no, price_type. Two rows may
             // share flow_id and item_no as long as sheet_no or price_type differs.
             this.HasKey(entity => new { entity.flow_id, entity.sheet_no, entity.item_no, entity.price_type });
             this.Property(entity => entity.start_date).HasColumnName("start_date");
			 this.Property(entity => entity.end_date).HasColumnName("end_date");
			 // begin_time and end_time are capped at 8 characters, while start_date and end_date
			 // carry no length limit, so longer time text fails validation on SaveChanges.
			 this.Property(entity => entity.begin_time).HasColumnName("begin_time").HasMaxLength(8);
			 this.Property(entity => entity.end_time).HasColumnName("end_time").HasMaxLength(8);
			 this.Property(entity => entity.dec_rate).HasColumnName("dec_rate");
			 this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(60);
			 this.Property(entity => entity.group_no).HasColumnName("group_no").HasMaxLength(2);
			 this.Property(entity => entity.discount).HasColumnName("discount");
			 // week is capped at 7 characters, and EF validation rejects any longer value.
			 this.Property(entity => entity.week).HasColumnName("week").HasMaxLength(7);
			 // Each old and new column pair is mapped without a length or required rule, so
			 // whether a column accepts null follows the property type on the model class.
			 this.Property(entity => entity.old_price).HasColumnName("old_price");
			 this.Property(entity => entity.new_price).HasColumnName("new_price");
			 this.Property(entity => entity.old_price2).HasColumnName("old_price2");
			 this.Property(entity => entity.new_price2).HasColumnName("new_price2");
			 this.Property(entity => entity.old_price3).HasColumnName("old_price3");
			 this.Property(entity => entity.new_price3).HasColumnName("new_price3");
			 this.Property(entity => entity.old_price4).HasColumnName("old_price4");
			 this.Property(entity => entity.new_price4).HasColumnName("new_price4");
			 this.Property(entity => entity.old_vip1).HasColumnName("old_vip1");
			 this.Property(entity => entity.new_vip1).HasColumnName("new_vip1");
			 this.Property(entity => entity.old_vip2).HasColumnName("old_vip2");
			 this.Property(entity => entity.new_vip2).HasColumnName("new_vip2");
			 this.Property(entity => entity.old_vip3).HasColumnName("old_vip3");
			 this.Property(entity => entity.new_vip3).HasColumnName("new_vip3");
			 this.Property(entity => entity.old_vip4).HasColumnName("old_vip4");
			 this.Property(entity => entity.new_vip4).HasColumnName("new_vip4");
			 this.Property(entity => entity.old_vip5).HasColumnName("old_vip5");
			 this.Property(entity => entity.new_vip5).HasColumnName("new_vip5");
			 this.Property(entity => entity.buy_qty).HasColumnName("buy_qty");
			 this.Property(entity => entity.limited_qty).HasColumnName("limited_qty");
			 this.Property(entity => entity.stock_qty).HasColumnName("stock_qty");
			 this.Property(entity => entity.old_base1).HasColumnName("old_base1");
			 this.Property(entity => entity.new_base1).HasColumnName("new_base1");
			 this.Property(entity => entity.old_base2).HasColumnName("old_base2");
			 this.Property(entity => entity.new_base2).HasColumnName("new_base2");
			 this.Property(entity => entity.old_base3).HasColumnName("old_base3");
			 this.Property(entity => entity.new_base3).HasColumnName("new_base3");
			 this.Property(entity => entity.old_base4).HasColumnName("old_base4");
			 this.Property(entity => entity.new_base4).HasColumnName("new_base4");
			 this.Property(entity => entity.old_base5).HasColumnName("old_base5");
			 this.Property(entity => entity.new_base5).HasColumnName("new_base5");
			 this.Property(entity => entity.old_base6).HasColumnName("old_base6");
			 this.Property(entity => entity.new_base6).HasColumnName("new_base6");
			 this.Property(entity => entity.old_base7).HasColumnName("old_base7");
			 this.Property(entity => entity.new_base7).HasColumnName("new_base7");
			 this.Property(entity => entity.old_base8).HasColumnName("old_base8");
			 this.Property(entity => entity.new_base8).HasColumnName("new_base8");
			 // Because IsNew stays out of the model, changing it never marks the entity modified
			 // and never appears in generated SQL.
			 this.Ignore(entity => entity.IsNew);
        }
    }
}
