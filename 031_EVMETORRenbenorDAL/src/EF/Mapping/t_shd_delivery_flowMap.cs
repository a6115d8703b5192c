/*
 * Maps delivery flow records to t_shd_delivery_flow for Entity Framework 6, keyed by flow_id. The
 * constructor names each column, caps string lengths, requires oper_id and excludes IsNew, so EF
 * validation at SaveChanges and any generated schema follow these limits. No relations are
 * configured, so item_no, branch_no and supcust_no are plain columns with no link to other tables
 * here.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_shd_delivery_flowMap : EntityTypeConfiguration<t_shd_delivery_flow>
    {
        public t_shd_delivery_flowMap()
        {
            this.ToTable("t_shd_delivery_flow");
            // flow_id alone identifies a row, so a context tracks one entity per flow_id.
            this.HasKey(entity => entity.flow_id);

            // Attributes
            this.Property(entity => entity.voucher_no)
                .HasColumnName("voucher_no")
                .HasMaxLength(18);
            this.Property(entity => entity.supcust_no)
                .HasColumnName("supcust_no")
                .HasMaxLength(18);
            // branch_no allows ten characters, as in t_pc_branch_data, but six in the pay-in and
            // display tables.
            this.Property(entity => entity.branch_no)
                .HasColumnName("branch_no")
                .HasMaxLength(10);
            this.Property(entity => entity.delivery_man)
                .HasColumnName("delivery_man")
                .HasMaxLength(10);
            this.Property(entity => entity.delivery_date)
                .HasColumnName("delivery_date");
            // item_no allows twenty characters.
            this.Property(entity => entity.item_no)
                .HasColumnName("item_no")
                .HasMaxLength(20);
            // del_subno_flag holds two characters and del_subno up to twenty.
            this.Property(entity => entity.del_subno_flag)
                .HasColumnName("del_subno_flag")
                .HasMaxLength(2);
            this.Property(entity => entity.del_subno)
                .HasColumnName("del_subno")
                .HasMaxLength(20);
            // del_day_num has no range check here; any value of its property type is saved.
            this.Property(entity => entity.del_day_num)
                .HasColumnName("del_day_num");
            // oper_id is the only required column in this mapping: null fails validation, and so
            // does a five-character value such as ABCDE, since the limit is four.
            this.Property(entity => entity.oper_id)
                .HasColumnName("oper_id")
                .IsRequired()
                .HasMaxLength(4);
            this.Property(entity => entity.oper_date)
                .HasColumnName("oper_date");
            this.Property(entity => entity.delivery_flag)
                .HasColumnName("delivery_flag")
                .HasMaxLength(1);
            // del_time allows two characters.
            this.Property(entity => entity.del_time)
                .HasColumnName("del_time")
                .HasMaxLength(2);
            // The two price columns get only a name; precision follows the property types.
            this.Property(entity => entity.valid_price)
                .HasColumnName("valid_price");
            this.Property(entity => entity.cost_price)
                .HasColumnName("cost_price");
            // sale_oper and tp_oper each allow ten characters, paired with sale_date and tp_date.
            this.Property(entity => entity.sale_oper)
                .HasColumnName("sale_oper")
                .HasMaxLength(10);
            this.Property(entity => entity.sale_date)
                .HasColumnName("sale_date");
            this.Property(entity => entity.tp_oper)
                .HasColumnName("tp_oper")
                .HasMaxLength(10);
            this.Property(entity => entity.tp_date)
                .HasColumnName("tp_date");
            // sale_flag, tp_flag and com_flag each hold one character.
            this.Property(entity => entity.sale_flag)
                .HasColumnName("sale_flag")
                .HasMaxLength(1);
            this.Property(entity => entity.tp_flag)
                .HasColumnName("tp_flag")
                .HasMaxLength(1);
            this.Property(entity => entity.com_flag)
                .HasColumnName("com_flag")
                .HasMaxLength(1);

            // Ignores
            this.Ignore(entity => entity.IsNew);
        }
    }
}
