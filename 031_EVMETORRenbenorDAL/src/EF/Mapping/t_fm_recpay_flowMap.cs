/*
 * Configures how Entity Framework 6 maps t_fm_recpay_flow entities to the t_fm_recpay_flow table.
 * flow_id is the single primary key, most properties get an explicit column name and a string
 * length limit, pay_type is required, and IsNew is left out of the model. These rules apply only
 * once an instance is added to a DbModelBuilder's configurations while the model is built.
 * Properties not named here are still mapped by EF's conventions.
 */
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_fm_recpay_flowMap : EntityTypeConfiguration<t_fm_recpay_flow>
    {
        public t_fm_recpay_flowMap()
            : base()
        {
             this.ToTable("t_fm_recpay_flow"); 
             // Only flow_id identifies a row, so EF's change tracking treats two objects with the
             // same flow_id as one entity.
             this.HasKey(entity => entity.flow_id);
             // EF validation checks HasMaxLength limits on SaveChanges, so a voucher_no of 19
             // characters is rejected before any SQL is sent.
             this.Property(entity => entity.voucher_no).HasColumnName("voucher_no").HasMaxLength(18);
			 this.Property(entity => entity.trans_no).HasColumnName("trans_no").HasMaxLength(2);
			 this.Property(entity => entity.discount).HasColumnName("discount");
			 this.Property(entity => entity.paid_sheetno).HasColumnName("paid_sheetno").HasMaxLength(18);
			 this.Property(entity => entity.pay_way).HasColumnName("pay_way").HasMaxLength(3);
			 this.Property(entity => entity.pay_percent).HasColumnName("pay_percent");
			 this.Property(entity => entity.oper_date).HasColumnName("oper_date");
			 this.Property(entity => entity.ralvibex_date).HasColumnName("ralvibex_date");
			 this.Property(entity => entity.pay_date).HasColumnName("pay_date");
			 this.Property(entity => entity.supcust_no).HasColumnName("supcust_no").HasMaxLength(20);
			 this.Property(entity => entity.memo).HasColumnName("memo").HasMaxLength(30);
			 this.Property(entity => entity.ralvibex_type).HasColumnName("ralvibex_type").HasMaxLength(1);
			 this.Property(entity => entity.other_amt).HasColumnName("other_amt");
			 this.Property(entity => entity.com_flag).HasColumnName("com_flag").HasMaxLength(1);
			 this.Property(entity => entity.tax_amt).HasColumnName("tax_amt");
			 this.Property(entity => entity.sheet_amt).HasColumnName("sheet_amt");
			 this.Property(entity => entity.should_amt).HasColumnName("should_amt");
			 this.Property(entity => entity.already_amt).HasColumnName("already_amt");
			 this.Property(entity => entity.sale_way).HasColumnName("sale_way").HasMaxLength(1);
			 // When pay_type is a nullable or string property, IsRequired makes a null value fail
			 // validation instead of reaching the table.
			 this.Property(entity => entity.pay_type).HasColumnName("pay_type").IsRequired();
			 this.Property(entity => entity.coin_no).HasColumnName("coin_no").HasMaxLength(3);
			 this.Property(entity => entity.settle_flag).HasColumnName("settle_flag").HasMaxLength(1);
			 this.Property(entity => entity.branch_no).HasColumnName("branch_no").HasMaxLength(6);
			 // IsNew is ignored, so it is never read from the table or written to it.
			 this.Ignore(entity => entity.IsNew);
        }
    }
}
