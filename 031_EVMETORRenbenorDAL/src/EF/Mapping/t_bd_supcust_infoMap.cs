/*
 * Configures how Entity Framework maps the t_bd_supcust_info entity onto the table of the same
 * name. supcust_no is the key, each listed property gets an explicit column name, some columns are
 * made non-nullable, and string columns get maximum lengths. IsNew is excluded so it never becomes
 * a column. The model builder applies these settings when it builds the model, so a change here
 * alters the schema the code expects rather than any query logic.
 */
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_bd_supcust_infoMap  : EntityTypeConfiguration<t_bd_supcust_info>
    {
        /// <summary>
        /// Each Property call returns that column's configuration, so the chained settings apply
        /// only to that column; an entity property not listed here still maps by convention under
        /// its own name.
        /// </summary>
        public t_bd_supcust_infoMap()
        {
            // Table & Column Mappings
            this.ToTable("t_bd_supcust_info");
            // supcust_no alone identifies a row; no column name or length is set for it, so its
            // column takes the property's name by convention.
            this.HasKey(entity => entity.supcust_no);

            // IsRequired makes the column non-nullable and HasMaxLength(1) limits the value to one
            // character; when the context validates on save, a missing or longer value is
            // rejected.
            this.Property(entity => entity.supcust_flag).HasColumnName("supcust_flag").IsRequired().HasMaxLength(1);
            this.Property(entity => entity.sup_name).HasColumnName("sup_name").IsRequired().HasMaxLength(60);
            this.Property(entity => entity.region_no).HasColumnName("region_no").HasMaxLength(8);
            this.Property(entity => entity.sup_type).HasColumnName("sup_type").HasMaxLength(4);
            this.Property(entity => entity.sup_man).HasColumnName("sup_man").HasMaxLength(18);
            this.Property(entity => entity.sup_addr).HasColumnName("sup_addr").HasMaxLength(80);
            this.Property(entity => entity.zip).HasColumnName("zip").HasMaxLength(10);
            this.Property(entity => entity.sup_email).HasColumnName("sup_email").HasMaxLength(30);
            this.Property(entity => entity.sup_tel).HasColumnName("sup_tel").HasMaxLength(18);
            this.Property(entity => entity.sup_fax).HasColumnName("sup_fax").HasMaxLength(18);
            this.Property(entity => entity.sup_acct_back).HasColumnName("sup_acct_back").HasMaxLength(60);
            this.Property(entity => entity.sup_acct_no).HasColumnName("sup_acct_no").HasMaxLength(30);
            this.Property(entity => entity.sup_tax_no).HasColumnName("sup_tax_no").HasMaxLength(30);
            // Properties mapped without HasMaxLength, such as this one, take their column type
            // from the property's type.
            this.Property(entity => entity.check_out_date).HasColumnName("check_out_date");
            this.Property(entity => entity.sub_no).HasColumnName("sub_no").HasMaxLength(20);
            this.Property(entity => entity.shopcard).HasColumnName("shopcard").HasMaxLength(30);
            this.Property(entity => entity.modify_date).HasColumnName("modify_date");
            this.Property(entity => entity.oper_id).HasColumnName("oper_id").HasMaxLength(4);
            this.Property(entity => entity.mobile).HasColumnName("mobile").HasMaxLength(20);
            this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);
            this.Property(entity => entity.display_flag).HasColumnName("display_flag").HasMaxLength(1);
            // supcust_flag, check_out_flag and trans_flag are the only one-character columns
            // marked required; the other one-character columns here may be left empty.
            this.Property(entity => entity.check_out_flag).HasColumnName("check_out_flag").IsRequired().HasMaxLength(1);
            this.Property(entity => entity.check_out_day).HasColumnName("check_out_day");
            this.Property(entity => entity.pay_flag).HasColumnName("pay_flag").HasMaxLength(1);
            this.Property(entity => entity.order_flag).HasColumnName("order_flag").HasMaxLength(1);
            this.Property(entity => entity.purchase_day).HasColumnName("purchase_day");
            this.Property(entity => entity.po_cycle).HasColumnName("po_cycle");
            this.Property(entity => entity.ralvibex_level).HasColumnName("ralvibex_level").HasMaxLength(1);
            this.Property(entity => entity.reg_type).HasColumnName("reg_type").HasMaxLength(1);
            this.Property(entity => entity.purchase_week).HasColumnName("purchase_week").HasMaxLength(7);
            this.Property(entity => entity.sale_way).HasColumnName("sale_way").HasMaxLength(1);
            this.Property(entity => entity.settle_branch).HasColumnName("settle_branch").HasMaxLength(1);
            // discount is the only required column without a length, so IsRequired here changes
            // the mapping only if the property's type can hold null.
            this.Property(entity => entity.discount).HasColumnName("discount").IsRequired();
            this.Property(entity => entity.trans_flag).HasColumnName("trans_flag").IsRequired().HasMaxLength(1);
            this.Property(entity => entity.receive_management).HasColumnName("receive_management").HasMaxLength(1);
            this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
            this.Property(entity => entity.credit_amt).HasColumnName("credit_amt");
            this.Property(entity => entity.cust_type).HasColumnName("cust_type").HasMaxLength(10);
            this.Property(entity => entity.price_type).HasColumnName("price_type").HasMaxLength(1);

            // Ignored properties
            this.Ignore(entity => entity.IsNew);

        }
    }
}
