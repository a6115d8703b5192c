/*
 * Maps the pay-in header entity to t_rm_payin_master for Entity Framework 6, keyed by sheet_no.
 * The constructor only records configuration: explicit column names, maximum lengths for the
 * string columns and the excluded IsNew property. It takes effect once registered with a model
 * builder, and then EF validation at SaveChanges and any generated schema follow these limits.
 * Each column name is given as a string equal to the property name, so renaming a property leaves
 * its database column unchanged.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using EVMETOR.Renbenor.Model;

namespace EVMETOR.Renbenor.DAL.EF.Mapping
{
    public class t_rm_payin_masterMap : EntityTypeConfiguration<t_rm_payin_master>
    {
        public t_rm_payin_masterMap()
        {
            this.ToTable("t_rm_payin_master");
            // sheet_no is the only key, so a context tracks at most one header per sheet number;
            // unlike sheet_no in t_rm_payin_detail, it has no length limit here.
            this.HasKey(entity => entity.sheet_no);
            // Attributes
            this.Property(entity => entity.trans_no)
                .HasColumnName("trans_no")
                .HasMaxLength(2);
            this.Property(entity => entity.branch_no)
                .HasColumnName("branch_no")
                .HasMaxLength(6);
            // Date columns here get only a name; their nullability follows the property types.
            this.Property(entity => entity.selldate)
                .HasColumnName("selldate");
            // approve_flag holds a single character.
            this.Property(entity => entity.approve_flag)
                .HasColumnName("approve_flag")
                .HasMaxLength(1);
            this.Property(entity => entity.oper_date)
                .HasColumnName("oper_date");
            this.Property(entity => entity.payin_date)
                .HasColumnName("payin_date");
            // oper_id, casher_id and confirm_man share a four-character limit, the same as
            // casher_id in t_rm_payin_detail.
            this.Property(entity => entity.oper_id)
                .HasColumnName("oper_id")
                .HasMaxLength(4);
            this.Property(entity => entity.casher_id)
                .HasColumnName("casher_id")
                .HasMaxLength(4);
            // cashier_name allows ten characters, so a longer name fails validation rather than
            // being cut short.
            this.Property(entity => entity.cashier_name)
                .HasColumnName("cashier_name")
                .HasMaxLength(10);
            this.Property(entity => entity.confirm_man)
                .HasColumnName("confirm_man")
                .HasMaxLength(4);
            this.Property(entity => entity.work_date)
                .HasColumnName("work_date");
            this.Property(entity => entity.posid)
                .HasColumnName("posid")
                .HasMaxLength(4);
            // other1 to other3 each allow twenty characters.
            this.Property(entity => entity.other1)
                .HasColumnName("other1")
                .HasMaxLength(20);
            this.Property(entity => entity.other2)
                .HasColumnName("other2")
                .HasMaxLength(20);
            this.Property(entity => entity.other3)
                .HasColumnName("other3")
                .HasMaxLength(20);
            // memo allows 255 characters here, against 40 for memo in t_rm_payin_detail.
            this.Property(entity => entity.memo)
                .HasColumnName("memo")
                .HasMaxLength(255);
            this.Property(entity => entity.branch_flag)
                .HasColumnName("branch_flag")
                .HasMaxLength(6);
            // The amount columns from sheet_amt to num2 get no precision or nullability here; both
            // come from the property types.
            this.Property(entity => entity.sheet_amt)
                .HasColumnName("sheet_amt");
            this.Property(entity => entity.cheque)
                .HasColumnName("cheque");
            this.Property(entity => entity.ccard)
                .HasColumnName("ccard");
            this.Property(entity => entity.fcard)
                .HasColumnName("fcard");
            this.Property(entity => entity.gcert)
                .HasColumnName("gcert");
            this.Property(entity => entity.oncd)
                .HasColumnName("oncd");
            this.Property(entity => entity.opay)
                .HasColumnName("opay");
            this.Property(entity => entity.num1)
                .HasColumnName("num1");
            this.Property(entity => entity.num2)
                .HasColumnName("num2");
            // com_flag holds one character.
            this.Property(entity => entity.com_flag)
                .HasColumnName("com_flag")
                .HasMaxLength(1);
            // IsNew is excluded from the model, so EF never reads or writes it.
            this.Ignore(entity => entity.IsNew);
        }
    }
}
