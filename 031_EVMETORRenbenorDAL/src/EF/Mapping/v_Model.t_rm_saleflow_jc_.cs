/*
 * Describes to Entity Framework how the t_rm_saleflow_jc model class is stored. The constructor
 * binds the class to the table of the same name and makes com_no its primary key. It maps each
 * listed property to the column of the same name and sets required and length facets. The settings
 * take effect only after a context's model builder registers this map.
 */
using EVMETOR.Renbenor.Model;
using System.Data.Entity.ModelConfiguration;


namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_saleflow_jcMap : EntityTypeConfiguration<t_rm_saleflow_jc>
    {
        public t_rm_saleflow_jcMap()
        {
            this.ToTable("t_rm_saleflow_jc");
            // com_no is the single key even though it gets no column call of its own; by
            // convention it maps to a column named com_no. Two tracked entities with the same
            // com_no make the context throw.
            this.HasKey(entity => entity.com_no);

            // IsRequired makes flow_id non-nullable in the model. On string properties below, such
            // as flow_no and oper_id, it also makes a null value fail validation on save.
            this.Property(entity => entity.flow_id).HasColumnName("flow_id").IsRequired();
            // HasMaxLength(18) caps flow_no at 18 characters, so a 19-character value fails
            // validation when SaveChanges runs.
            this.Property(entity => entity.flow_no).HasColumnName("flow_no").IsRequired().HasMaxLength(18);
            this.Property(entity => entity.branch_no).HasColumnName("branch_no").IsRequired().HasMaxLength(6);
            this.Property(entity => entity.item_no).HasColumnName("item_no").HasMaxLength(20);
            this.Property(entity => entity.oper_id).HasColumnName("oper_id").IsRequired().HasMaxLength(6);
            this.Property(entity => entity.sale_man).HasColumnName("sale_man").HasMaxLength(6);
            this.Property(entity => entity.oper_date).HasColumnName("oper_date");
            this.Property(entity => entity.shift_no).HasColumnName("shift_no").HasMaxLength(9);
            this.Property(entity => entity.ralvibex_num).HasColumnName("ralvibex_num");
            this.Property(entity => entity.dec_rate).HasColumnName("dec_rate");
            this.Property(entity => entity.card_id).HasColumnName("card_id").HasMaxLength(20);
            this.Property(entity => entity.card_no).HasColumnName("card_no").HasMaxLength(20);
            this.Property(entity => entity.pro_id).HasColumnName("pro_id");
            this.Property(entity => entity.jc_flag).HasColumnName("jc_flag").HasMaxLength(1);
            this.Property(entity => entity.jc_qty).HasColumnName("jc_qty");
            this.Property(entity => entity.cost_price).HasColumnName("cost_price");
            this.Property(entity => entity.source_price).HasColumnName("source_price");
            this.Property(entity => entity.sale_price).HasColumnName("sale_price");
            this.Property(entity => entity.sale_qnty).HasColumnName("sale_qnty");
            this.Property(entity => entity.sale_money).HasColumnName("sale_money");
            this.Property(entity => entity.sell_way).HasColumnName("sell_way").HasMaxLength(1);
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            this.Property(entity => entity.spec_flag).HasColumnName("spec_flag").HasMaxLength(10);
            this.Property(entity => entity.pref_amt).HasColumnName("pref_amt");
            this.Property(entity => entity.in_price).HasColumnName("in_price");
            // IsNew gets no column, so EF neither writes it to the table nor reads it back.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
